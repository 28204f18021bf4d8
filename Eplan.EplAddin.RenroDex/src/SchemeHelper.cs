#region Usings
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Eplan.EplApi.Base;
using Eplan.EplApi.DataModel;
using Eplan.EplApi.EServices;
using Cyvirex.Configuration;
using Cyvirex.Application.Framework;
using Cyvirex.Common.Tools;
using Cyvirex.Application.Localization;
#endregion
namespace Eplan.EplAddin.RenroDex
{
  /// <summary>
  /// Wraps one ProjectSchemeSetting that is shared by the import, last-used and dispose paths, so
  /// an instance must be disposed once it is no longer needed.
  /// </summary>
  internal class SchemeHelper:IDisposable
  {
    public bool ImportAndSetQualityCheckScheme(Project proj, string pathToSchemeFile)
    {
      string strSchemeName;

      // First import the unique scheme for all checks that fail
      if (!ImportProjectScheme(proj, pathToSchemeFile, out strSchemeName))
        return false;

      try
      {
        // Check if the scheme is correctly imported into the project settings
        projectSchemeSetting.Init("XEsInspectionGui.Scheme_Verifications", proj);
        // Success needs both checks: the name read from the file's LEV2 node must equal
        // Var.QualityCheckSchemeName, and the project must now hold a scheme with that name. A
        // file that imports correctly but carries any other scheme name still returns false, and
        // last-used is then left unchanged.
        if (strSchemeName == Var.QualityCheckSchemeName && projectSchemeSetting.CheckIfSchemeExists(Var.QualityCheckSchemeName))
          projectSchemeSetting.SetLastUsed(Var.QualityCheckSchemeName);
        else
          return false;
      }
      catch(Exception oException)
      {
        // Only the EPLAN message is raised here. No dialog or log entry is written, unlike the
        // failures inside ImportScheme.
        GenerateMessage(oException.Message, MessageLevel.Error);
        return false;
      }      
      return true;
    }

    public static string CleanFileName(string fileName)
    {
      char[] invalidChars = Path.GetInvalidFileNameChars();
      // Invalid characters are removed, not replaced. For example "A:B?.xml" becomes "AB.xml", and
      // a name made only of invalid characters becomes empty.
      return new string(fileName.Where(x => !invalidChars.Contains(x)).ToArray());
    }

    public static bool CheckIfFileCanBeCreated(string fileName)
    {
      // https://stackoverflow.com/questions/8038110/does-file-move-throw-an-exception-if-the-destination-file-is-locked
      // the best practice would be to try to precatch the exception is something bad happens
      try
      {
        // An existing file is opened for writing without truncation and kept; only a file that
        // the probe created is deleted again.
        var fileExisted = File.Exists(fileName);
        using (new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write))
        {

        }

        // If the create succeeds but the delete throws, the method still returns false and leaves
        // the empty file in place.
        if (!fileExisted)
          File.Delete(fileName); // Delete the previously created file
      }
      catch (Exception)
      {
        return false;
      }

      return true;
    }

    // Imports the xml file with checks definition into the open project
    public bool ImportProjectScheme(Project proj, string pathToSchemeFile, out string schemeName)
    {
      string outputFileName = "";
      return ImportScheme(proj, pathToSchemeFile, out schemeName, out outputFileName, true);
    }

    // Imports the xml file with checks definition into the system
    public bool ImportSystemScheme(Project proj, string pathToSchemeFile, out string schemeName, out string outputFileName)
    {
      return ImportScheme(proj, pathToSchemeFile, out schemeName, out outputFileName, false);
    }

    // Imports the xml file with checks definition into the system or the project, based on the parameter
    private bool ImportScheme(Project proj, string pathToSchemeFile, out string schemeName, out string outputFileName, bool importToProjectSettings)
    {
      schemeName = "";
      outputFileName = "";
      var notifier = ServiceProvider.GetService<INotifier>();

      bool success = false;

      // The suffix test ignores case and has no dot, so "a.XML" is accepted and "aXml.myxml"
      // passes too. The same test is repeated in both name readers.
      if (!File.Exists(pathToSchemeFile) || !pathToSchemeFile.EndsWith("xml", StringComparison.OrdinalIgnoreCase))
      {
        GenerateMessage(string.Format(StringDefinitions.EplanAddinSchemeFileNotFoundErrorMessage, pathToSchemeFile), MessageLevel.Error);
        notifier.ShowError(string.Format(StringDefinitions.EplanAddinSchemeFileNotFoundErrorMessage, pathToSchemeFile), StringDefinitions.EplanAddinDefaultMessageTitle);
        notifier.LogError(string.Format(StringDefinitions.EplanAddinSchemeFileNotFoundErrorMessage, pathToSchemeFile));
        return false;
      }

      try
      {
        // Project import writes into the settings of the given project. System import ignores proj
        // and also reads the output file name from the scheme.
        if (importToProjectSettings)
        {

          using (ProjectSettings scheme = new ProjectSettings(proj))
          {
            scheme.ReadSettings(pathToSchemeFile);
          }

        }
        else
        {
          using (Settings scheme = new Settings())
          {
            scheme.ReadSettings(pathToSchemeFile);
            outputFileName = GetOutputFileNameFromScheme(pathToSchemeFile);
          }
        }

        // The name is read only after ReadSettings succeeded. If it cannot be read, it stays empty
        // while success is still true, and ImportAndSetQualityCheckScheme then fails on the name
        // comparison.
        schemeName = GetNameFromScheme(pathToSchemeFile);
        success = true;
      }
      catch (Exception oException)
      {
        GenerateMessage(oException.Message, MessageLevel.Error);
        notifier.ShowError(oException.Message, StringDefinitions.EplanAddinDefaultMessageTitle);
        notifier.LogError(oException.Message);
        return false;
      }

      return success;
    }


    /// <summary>
    /// Gets output file name from scheme file.
    /// </summary>
    /// <returns>Returns "OutputFile.csv" if it cannot read a file name, "" if the file does not exist</returns>
    private string GetOutputFileNameFromScheme(string pathToSchemeFile)
    {
      string result = "";
      if (File.Exists(pathToSchemeFile) && pathToSchemeFile.EndsWith("xml", StringComparison.OrdinalIgnoreCase))
      {
        try
        {
          XmlDocument document = new XmlDocument();
          document.Load(pathToSchemeFile);

          // First find the node with File section
          XmlNode node = document.SelectSingleNode("//LEV4[@name='File']" + "/Setting[@name='Destination']" + "/Val");

          // If the Destination node is missing, node is null and the exception is caught, and the
          // finally block below supplies the default name.
          result = Path.GetFileName(node.InnerText);
        }
        catch (Exception exception)
        {
          var notifier = ServiceProvider.GetService<INotifier>();
          notifier.LogError(string.Format("File extension could not be read from file {0}, \".csv\" wil be used as default", pathToSchemeFile) + exception.Message);
        }
        finally
        {
          // This runs on both the success and the exception path, so an existing xml file never
          // yields an empty name. A Destination whose value is "C:\out\" also gives an empty
          // GetFileName and falls back to this default.
          if (result.Length == 0)
            result = "OutputFile.csv";
        }
      }

      return result;
    }

    /// <summary>
    /// Retrives the LEV2 level Name of a verification scheme.
    /// </summary>
    internal string GetNameFromScheme(string pathToSchemeFile)
    {
      string result = "";
      if (File.Exists(pathToSchemeFile) && pathToSchemeFile.EndsWith("xml", StringComparison.OrdinalIgnoreCase))
      {
        try
        {
          XmlDocument document = new XmlDocument();
          document.Load(pathToSchemeFile);

          // Find the scheme level node
          XmlNode node = document.SelectSingleNode("//LEV2");

          // The name is taken from the position of the attribute, not from its key. This relies on
          // the name being the first attribute of the first LEV2 in document order.
          result = node.Attributes[0].Value; // 1st attribute should be name

        }
        catch (Exception exception)
        {
          var notifier = ServiceProvider.GetService<INotifier>();
          notifier.LogError(string.Format("Scheme name could not be read from file {0} ", pathToSchemeFile) + " GetNameFromScheme function thrown an exception: " + exception.Message);            
        }
      }

      return result;
    }

    /// <summary>
    /// Gets the last used quality check scheme.
    /// </summary>
    public string GetLastUsedScheme(Project proj)
    {
      try
      {
        projectSchemeSetting.Init("XEsInspectionGui.Scheme_Verifications", proj);
        return projectSchemeSetting.GetLastUsed();
      }
      catch
      {
        // the caller functions assume that the string will be empty if any of functions throws an exception
      }
      return string.Empty;
    }

    /// <summary>
    /// Set the last used check scheme
    /// </summary>
    public void SetLastUsedScheme(string strLastUsed)
    {
      try
      {
        // No project is passed here, unlike GetLastUsedScheme, so this call does not target a
        // specific project.
        projectSchemeSetting.Init("XEsInspectionGui.Scheme_Verifications");
        projectSchemeSetting.SetLastUsed(strLastUsed);
      }
      catch
      {
        // some problem occurred while setting the name, do not evaluate the function but that does not matter
      }

    }

    /// <summary>
    /// Generate an EPLAN message
    /// </summary>
    public void GenerateMessage(string message, MessageLevel level)
    {
      using (BaseException exception = new BaseException(message, level))
      {
        exception.FixMessage();
      }
    }

    /// <summary>
    /// dispose the project scheme
    /// </summary>
    public void Dispose()
    {
      projectSchemeSetting.Dispose();
    }

    #region private class objects

    private ProjectSchemeSetting projectSchemeSetting = new ProjectSchemeSetting();

    #endregion

    internal bool ExportScheme(Project proj, string path)
    {
      try
      {
        // This is a separate instance, disposed here, so the shared field stays untouched.
        // Only the scheme named "Default" is exported.
        using (ProjectSchemeSetting oSchemeSetting = new ProjectSchemeSetting())
        {
          oSchemeSetting.Init("XEsInspectionGui.Scheme_Verifications", proj);
          oSchemeSetting.ExportScheme("Default", path);
        }
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    internal bool SetDisableAllOtherChecksInSchemeFile(string path, string schemeName)
    {
      // createNewScheme returns null for an empty name, and the next line then throws
      // NullReferenceException to the caller.
      SettingsType oXmlData = createNewScheme(schemeName);
      // Only the check whose built name is "999200" is enabled; every other registered check gets
      // VerificationType 0.
      oXmlData.CAT.MOD.LEV1.LEV2.LEV3.LEV4 = disableAllButOne("999200");
      return exportToFile(path, oXmlData);
    }

    //Creates the header for a new check-scheme
    private SettingsType createNewScheme(string strSchemeName)
    {
      if (string.IsNullOrEmpty(strSchemeName))
        return null;

      SettingsType oSetType = new SettingsType();
      CATType oCatType = new CATType();
      MODType oModType = new MODType();
      LEV1Type oLev1Type = new LEV1Type();
      LEV2Type oLev2Type = new LEV2Type();
      LEV3Type oLev3Type = new LEV3Type();
      MultiLangString oMLString = new MultiLangString();
      oMLString.AddString(ISOCode.Language.L___, strSchemeName);

      oLev3Type.name = "Data";
      oLev2Type.LEV3 = oLev3Type;
      oLev2Type.name = strSchemeName;
      // The Description and Name settings both carry the scheme name as a multi-language string.
      // ReadOnly is written as a single space rather than a boolean literal.
      oLev2Type.Setting = new SettingType[3];
      oLev2Type.Setting[0] = new SettingType();
      oLev2Type.Setting[0].name = "Description";
      oLev2Type.Setting[0].type = "mlstring";
      oLev2Type.Setting[0].ver = "1";
      oLev2Type.Setting[0].Val = oMLString.GetAsString();
      oLev2Type.Setting[1] = new SettingType();
      oLev2Type.Setting[1].name = "Name";
      oLev2Type.Setting[1].type = "mlstring";
      oLev2Type.Setting[1].ver = "1";
      oLev2Type.Setting[1].Val = oMLString.GetAsString();
      oLev2Type.Setting[2] = new SettingType();
      oLev2Type.Setting[2].name = "ReadOnly";
      oLev2Type.Setting[2].type = "bool";
      oLev2Type.Setting[2].ver = "1";
      oLev2Type.Setting[2].Val = " ";

      oLev1Type.LEV2 = oLev2Type;
      // Together with the MOD name this matches the "XEsInspectionGui.Scheme_Verifications" key
      // that Init uses, so the written file can be imported through ImportScheme.
      oLev1Type.name = "Scheme_Verifications";

      oModType.LEV1 = oLev1Type;
      oModType.name = "XEsInspectionGui";

      oCatType.MOD = oModType;
      // The CAT is PROJECT, so the file is meant for project settings.
      oCatType.name = "PROJECT";
      oSetType.CAT = oCatType;

      return oSetType;
    }
    //Creates all check-nodes for a new check-scheme
    //Enables only the check with the given CheckName
    private LEV4Type[] disableAllButOne(string strCheckName)
    {
      System.Collections.Generic.List<LEV4Type> oList = new System.Collections.Generic.List<LEV4Type>();
      PrjMessagesRegisteredCollection oRegisteredChecks = new PrjMessagesRegisteredCollection();
      // One node is written per registered check, so the enabled check is written only if it is
      // registered. If no registered check matches strCheckName, all checks come out disabled.
      foreach (ElectroMessage oMessage in oRegisteredChecks)
      {
        string strName = getCheckName(oMessage.GetGroup(), oMessage.GetId());
        bool bEnable = false;
        if (strCheckName.Equals(strName))
          bEnable = true;
        oList.Add(createCheckNode(strName, bEnable));
      }
      return oList.ToArray();
    }

    private string getCheckName(IMessage.Region nRegion, int iId)
    {
      // Region and id are each left-padded to three digits and then joined. For example region 9
      // and id 5 give "009005", and region 999 and id 200 give "999200". Values of 1000 or more
      // are not truncated and make the name longer.
      int iRegion = (int)nRegion;
      System.Text.StringBuilder sbName = new System.Text.StringBuilder();
      if (iRegion < 10)
        sbName.Append("0");
      if (iRegion < 100)
        sbName.Append("0");
      sbName.Append(iRegion.ToString());
      if (iId < 10)
        sbName.Append("0");
      if (iId < 100)
        sbName.Append("0");
      sbName.Append(iId.ToString());
      return sbName.ToString();
    }

    //Creates a single check-node
    private LEV4Type createCheckNode(string strName, bool bEnableCheck)
    {
      LEV4Type oData = new LEV4Type();
      oData.name = strName;

      System.Collections.Generic.List<SettingType> oSettings = new System.Collections.Generic.List<SettingType>();

      SettingType oSetType = new SettingType();
      oSetType.name = "VerificationType";
      oSetType.ver = "1";
      oSetType.type = "int";
      if (bEnableCheck)
        oSetType.Val = "1";
      else
        oSetType.Val = "0";
      oSettings.Add(oSetType);
      oData.Setting = oSettings.ToArray();
      return oData;
    }
    //Exports an xml to a path, used to write the new check-scheme
    public bool exportToFile(string strPath, SettingsType oData)
    {
      StreamWriter sw = null;
      XmlTextWriter tw = null;
      try
      {
        // This creates the standard quality-check scheme folder, which may differ from the
        // directory of strPath. If strPath points to a folder that does not exist, the
        // StreamWriter throws and the method returns false.
        if (!Directory.Exists(CheckConfigurationFolder.GetPathToQualityCheckSchemeDirectory()))
          Directory.CreateDirectory(CheckConfigurationFolder.GetPathToQualityCheckSchemeDirectory());
        // for time being, let stream writer create the file - if not existing
        sw = new StreamWriter(strPath);
        tw = new XmlTextWriter(sw);
        tw.Formatting = System.Xml.Formatting.Indented;
        tw.Indentation = 1;
        // Each indent level is one tab character.
        tw.IndentChar = '\t';
        XmlSerializer serializer = new XmlSerializer(typeof(SettingsType));
        serializer.Serialize(tw, oData);
        return true;
      }
      catch (Exception exception)
      {
        ServiceProvider.GetService<INotifier>().LogError(exception.Message);
      }
      finally
      {
        // The XmlTextWriter is closed first so that buffered XML is flushed before the stream is
        // closed. Any exception is logged, and the return value reports failure.
        if (tw != null)
          tw.Close();
        if (sw != null)
          sw.Close();
      }
      return false;
    }
  }
}
