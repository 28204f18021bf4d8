/*
 * Data holder for one relation: its name, scheme, import script, language and checked flag. The
 * constructor sets all of them, and the properties can still be changed afterwards.
 */
namespace Cyvirex.Model
{
  public class RelationItem : IRelationItem
  {
    public string RelationName
    {
      get; set;
    }
    public string EplanScheme
    {
      get; set;
    }
    public string ImportScript
    {
      get; set;
    }
    public bool IsChecked
    {
      get; set;
    }
    public string Language
    {
      get; set;
    }

    public RelationItem(string relationName, string eplanScheme, string importScript, string language, bool isChecked)
    {
      RelationName = relationName;
      EplanScheme = eplanScheme;
      ImportScript = importScript;
      Language = language;
      IsChecked = isChecked;
    }
  }
}
