/*
 * Keeps an in-memory list of relation items and links it to the configuration manager. The global
 * configuration is read once at construction and cached; Save replaces its relations, writes it
 * back and reports failures through the notifier. Items is null until UpdateRelations runs, so
 * call that before Create or Delete.
 */
using Cyvirex.Application.Localization;
using Cyvirex.Configuration;
using Cyvirex.Configuration.XmlTreeStructure;
using Cyvirex.Application.Framework;
using Cyvirex.Common.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Cyvirex.Model
{
  public class RelationsModel : IRelationsModel
  {
    public BindingList<IRelationItem> Items { get; private set; }
    private readonly IConfigManager _configManager = ServiceProvider.GetService<IConfigManager>();
    private IGlobalConfig _globalConfig;

    public RelationsModel()
    {
      _globalConfig = _configManager.ReadGlobalConfig();
    }

    public bool Save(ListOfRelations listOfRelations)
    {
      var notifier = ServiceProvider.GetService<INotifier>();
      if (listOfRelations != null)
      {
        // The cached config is changed before the write, so if the write fails it still holds the
        // new items while the stored configuration does not.
        _globalConfig.ListOfRelations.Items.Clear();
        _globalConfig.ListOfRelations.Items.AddRange(listOfRelations.Items);
        if (_configManager.WriteGlobalConfig(_globalConfig))
        {
          notifier.LogInfo(string.Format(StringDefinitions.LogGlobalConfigurationSaved, _globalConfig.ListOfRelations.Items.Count));
          return true;
        }
      }
      // Reached both for a null list and for a failed write; the user sees a message naming the
      // log file.
      notifier.LogError(StringDefinitions.LogCannotSaveGlobalConfiguration);
      notifier.LogConfigurationValidataionMessages(_configManager.GetConfigurationErrors);
      notifier.ShowError(string.Format(StringDefinitions.GuiConfigurationCannotSaveMessage, notifier.GetLogFilePath()),
        StringDefinitions.GuiConfigurationCannotSaveMessageTitle);
      return false;
    }

    public bool Delete(IRelationItem item)
    {
      if (item != null)
      {
        // Null when nothing matches. Matching is case-sensitive, as names are unique in Create.
        var relation = Items.FirstOrDefault(el => el.RelationName.Equals(item.RelationName, StringComparison.Ordinal));
        if (relation != null)
        {
          Items.Remove(relation);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Picks the first unused name from the template base, trying suffix 1 then counting up.
    /// Comparison is case-sensitive, as in Delete.
    /// </summary>
    public IRelationItem Create(string lang)
    {
      var relationBaseName = StringDefinitions.ModelNewRelationTemplateName;
      var tempName = relationBaseName + 1;

      var i = 1;
      // With base1 and base2 already taken, the loop ends on base3.
      while (Items.Any(r => string.Compare(r.RelationName, tempName, StringComparison.Ordinal) == 0))
      {
        tempName = relationBaseName + i;
        i++;
      }
      var item = new RelationItem(tempName, StringDefinitions.ModelEplanSchemeTemplateName,
        StringDefinitions.ModelImportScriptTemplateName, lang, false);
      Items.Add(item);
      return item;
    }

    public void UpdateRelations()
    {
      // Replaces the list with a new empty one rather than clearing it, so anything bound to the
      // old instance keeps the old items.
      Items = new BindingList<IRelationItem>();
    }

    public bool IsConfigurationChanged()
    {
      return _configManager.IsGlobalConfigChanged;
    }

    public void SaveAttribiutesOfDialog(Point location, Size size)
    {
      // Only position and size are overwritten; the rest of the local config is written back as it
      // was read.
      var localConfig = _configManager.ReadLocalConfig();
      localConfig.PositionOfDialog.X = location.X;
      localConfig.PositionOfDialog.Y = location.Y;
      localConfig.HeightOfDialog = size.Height;
      localConfig.WidthOfDialog = size.Width;
      _configManager.WriteLocalConfig(localConfig);
    }
  }
}
