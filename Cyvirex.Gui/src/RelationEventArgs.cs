using System;
using Cyvirex.Model;

namespace Cyvirex.Gui
{
  /// <summary>
  /// Class for Custom EventArg for RelationView. 
  /// Note: RelationEventArgs implements interface IRelationItem
  /// </summary>
  public class RelationEventArgs : EventArgs, IRelationItem
  {
    /// <summary>
    /// Constructor for Custom Relation EventArg
    /// </summary>
    /// <param name="relationName">Name of Relation</param>
    /// <param name="eplanScheme">Eplan-Scheme relateted to Relation</param>
    /// <param name="importScript">Input-Script relateted to Relation</param>
    /// <param name="language">Language of the Relation Item</param>
    /// <param name="isChecked">State of Checkbox</param>
    public RelationEventArgs(string relationName, string eplanScheme, string importScript, string language, bool isChecked)
    {
      // All five values are stored as given; none is validated, so nulls pass through to
      // IRelationItem consumers.
      RelationName = relationName;
      EplanScheme = eplanScheme;
      ImportScript = importScript;
      Language = language;
      // IsChecked mirrors the checkbox state of the relation at the time the event was created and
      // can be changed later through its setter.
      IsChecked = isChecked;
    }

    /// <summary>
    /// Get and set RelationName form RelationEventArgs
    /// </summary>
    public string RelationName { get; set; }

    /// <summary>
    /// Get and set EplanScheme form RelationEventArgs
    /// </summary>
    public string EplanScheme { get; set; }

    /// <summary>
    /// Get and set ImportScript form RelationEventArgs
    /// </summary>
    public string ImportScript { get; set; }

    /// <summary>
    /// Get and set IsChecked form RelationEventArgs
    /// </summary>
    public bool IsChecked { get; set; }

    /// <summary>
    /// Language of the Relation Item
    /// </summary>
    public string Language { get; set; }
  }
}
