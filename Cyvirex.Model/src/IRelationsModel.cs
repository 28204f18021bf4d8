/*
 * Contract for a model that holds editable relation items: creating and deleting them, saving them
 * to the global configuration, and storing dialog bounds.
 */
using Cyvirex.Configuration.XmlTreeStructure;
using System.ComponentModel;
using System.Drawing;


namespace Cyvirex.Model
{
  public interface IRelationsModel
  {
    BindingList<IRelationItem> Items { get; }
    bool Save(ListOfRelations items);
    bool Delete(IRelationItem item);
    IRelationItem Create(string lang);
    void UpdateRelations();
    void SaveAttribiutesOfDialog(Point location, Size size);
    bool IsConfigurationChanged();
  }
}
