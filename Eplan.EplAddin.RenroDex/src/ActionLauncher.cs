/*
 * Connects the Cyvirex application to EPLAN. It starts the Cyvirex GUI, exports labelling data for
 * the current selection to a temporary file through a labelling scheme, and runs a project check
 * through a quality check scheme. It also reads EPLAN settings and converts path variables. Export
 * wraps ProcessExport, which resolves the scheme path with ChangeVariableToPath before it imports
 * the scheme. VerifyProject swaps in a check scheme and restores the previously used scheme
 * afterwards. Progress drives one shared progress window held by ProgressHelper until a call with
 * dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Eplan.EplAddin.RenroDex;
using Eplan.EplApi.EServices;
using Eplan.EplApi.HEServices;
using Cyvirex.Application;
using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Cyvirex.Common.Tools;
using Cyvirex.Model;

namespace Eplan.EplAddin.RenroDex
{
	internal class ActionLauncher : IEplanCyvirexAddIn, IService
	{
		/// <summary>
		/// Passes this instance to Startup.Run as the EPLAN host and returns true once Startup.Run
		/// returns.
		/// </summary>
		public bool LaunchCyvirexGui()
		{
			Startup.Run(this);
			return true;
		}

		/// <summary>
		/// Returns the path of the written file. It returns an empty string when relationItem is
		/// null, when the export produces nothing, or when an exception is thrown; a thrown
		/// exception's message is logged as an error.
		/// </summary>
		public string Export(IRelationItem relationItem)
		{
			if (relationItem != null)
			{
				try
				{
					return ProcessExport(relationItem);
				}
				catch (Exception exception)
				{
					ServiceProvider.GetService<INotifier>().LogError(exception.Message);
				}
			}
			return string.Empty;
		}

		private string ProcessExport(IRelationItem relationItem)
		{
			var notifier = ServiceProvider.GetService<INotifier>();
			var eplanSelection = new SelectionSet();
			var selectedProject = eplanSelection.GetCurrentProject(false);
			// When the single selected object is the current project itself, the whole project is
			// labelled; in every other case the collected object list is labelled.
			var onlyOneObjectSelected = eplanSelection.IsOnlyOneObjectSelected;
			if (onlyOneObjectSelected)
			{
				onlyOneObjectSelected = eplanSelection.Selection.FirstOrDefault() == selectedProject;
			}
			// Recursively selected objects come first, then directly selected objects not already
			// in that list, so each object appears once.
			var storableObjects = eplanSelection.SelectionRecursive.ToList();
			storableObjects.AddRange(eplanSelection.Selection.Except(storableObjects));
			var scheme = "";
			var fileName = "";
			// EplanScheme may contain a path variable; a null or empty value becomes "" and is
			// then reported as a missing scheme.
			var relationSchemePath = ChangeVariableToPath(relationItem.EplanScheme);
			using (var helper = new SchemeHelper())
			{
				// If the scheme file is missing, an error dialog is shown and an info entry
				// logged, and the method returns "" without labelling anything.
				if (relationSchemePath.Length > 0 && System.IO.File.Exists(relationSchemePath))
				{
					helper.ImportSystemScheme(selectedProject, relationSchemePath, out scheme, out fileName);
				}
				else
				{
					notifier.ShowError(string.Format(StringDefinitions
						.EplanAddinLabellingSchemeDoesNotExist, relationItem.RelationName, relationSchemePath), StringDefinitions.EplanAddinDefaultMessageTitle);
					notifier.LogInfo(string.Format(StringDefinitions
						.EplanAddinLabellingSchemeDoesNotExist, relationItem.RelationName, relationSchemePath));
					return "";
				}
			}
			// ImportSystemScheme can leave fileName empty, in which case a fixed default name is
			// used.
			if (string.IsNullOrEmpty(fileName))
			{
				fileName = "_LabelingOutput.csv";
			}
			// Example: relation "Rail A" with fileName "out.csv" gives the temp folder plus the
			// cleaned form of "Rail A_out.csv".
			var filePath = System.IO.Path.GetTempPath() + SchemeHelper.CleanFileName(relationItem.RelationName + "_" + fileName);
			// The fallback name uses a new GUID in place of the relation name and does not pass
			// through CleanFileName.
			if (!SchemeHelper.CheckIfFileCanBeCreated(filePath))
			{
				filePath = System.IO.Path.GetTempPath() + Guid.NewGuid() + "_" + fileName;
			}
			using (var label = new Eplan.EplApi.HEServices.Label())
			{
				if (onlyOneObjectSelected)
				{
					label.DoLabel(selectedProject, scheme, relationItem.Language, filePath, 1, 1);
				}
				else
				{
					label.DoLabel(storableObjects.ToArray(), scheme, string.Empty, string.Empty, relationItem.Language, filePath, 1, 1, false);
				}
			}
			// Success is judged only by whether the output file exists after DoLabel.
			if (!System.IO.File.Exists(filePath))
			{
				notifier.LogWarning(string.Format(StringDefinitions
					.EplanAddinExportingToFileFailedUsingLabelingScheme, scheme));
				return "";
			}
			notifier.LogInfo(string.Format(StringDefinitions
				.EplanAddinExportingToFileUsingLabelingScheme, filePath, scheme));
			return filePath;
		}

		public bool VerifyProject()
		{
			// Stays false unless the check ran and either added no error messages or the user
			// chose Yes to continue.
			var verificationResult = false;
			using (var schemeHelper = new SchemeHelper())
			{
				var eplanSelection = new SelectionSet();
				Eplan.EplApi.DataModel.Project selectedProject = eplanSelection.GetCurrentProject(false);
				// Remembered so that the finally block can restore it after the quality check
				// scheme has replaced it.
				var lastUsedScheme = schemeHelper.GetLastUsedScheme(selectedProject);
				var notifier = ServiceProvider.GetService<INotifier>();
				using (var check = new Check())
				{
					try
					{
						var eplanCheckFileName = CheckConfigurationFolder.GetPathToQualityCheckSchemeFile();
						// Both steps must succeed; because of &&, the scheme is not imported if
						// disabling the other checks fails.
						var checksImported = schemeHelper.SetDisableAllOtherChecksInSchemeFile(eplanCheckFileName, Var.QualityCheckSchemeName)
							&& schemeHelper.ImportAndSetQualityCheckScheme(selectedProject, eplanCheckFileName);
						if (checksImported)
						{
							// Clearing first means the collection read next holds only messages
							// that survive clearing, so the later difference reflects this run.
							new PrjMessagesCollection(selectedProject).Clear();
							var oldVerificationProjectMessages = new PrjMessagesCollection(selectedProject);
							var countOfVerificationMessagesBefore = oldVerificationProjectMessages.Count;
							check.VerifyProject(selectedProject);
							var newVerificationProjectMessages = new PrjMessagesCollection(selectedProject);
							// No new messages counts as a pass; otherwise only new messages
							// classified as ERROR fail the check.
							if (newVerificationProjectMessages.Count > countOfVerificationMessagesBefore)
							{
								var foundVerificationErrors = newVerificationProjectMessages.Except(oldVerificationProjectMessages)
									.Cast<ProjectMessage>().Any(i => i.GetCategory() == IMessage.Classification.ERROR);

								if (foundVerificationErrors)
								{
									notifier.LogError(StringDefinitions.LogProjectVerificationFailed);

									// The dialog defaults to No; choosing Yes lets the caller
									// continue despite errors.
									if (notifier.ShowYesNo(StringDefinitions
											.EplanAddinVerificationFoundErrorsErrorMessage,
											StringDefinitions.EplanAddinDefaultMessageTitle, DialogResult.No) ==
									    DialogResult.Yes)
									{
										verificationResult = true;
									}
								}
								else
								{
									verificationResult = true;
								}
							}
							else
							{
								verificationResult = true;
							}
						}
						else
						{
							schemeHelper.GenerateMessage(StringDefinitions
								.EplanAddinVerificationCkecksNotImportedErrorMessage, Eplan.EplApi.Base.MessageLevel.Error);
							notifier.LogInfo(StringDefinitions
								.EplanAddinVerificationCkecksNotImportedErrorMessage);
						}
					}
					finally
					{
						// Runs even if the check throws, so the project always goes back to its
						// previous scheme.
						schemeHelper.SetLastUsedScheme(lastUsedScheme);
					}
				}
			}
			return verificationResult;
		}

		public string GetEplanUserGuiLanguage()
		{
			using (var settings = new Eplan.EplApi.Base.Settings())
			{
				return settings.GetStringSetting("USER.SYSTEM.GUI.LANGUAGE", 0);
			}
		}

		public string GetEplanProjectName()
		{
			var eplanSelection = new SelectionSet();
			Eplan.EplApi.DataModel.Project selectedProject = eplanSelection.GetCurrentProject(false);
			return selectedProject.ProjectName;
		}

		public string ChangePathToVariable(string path)
		{
			return Eplan.EplApi.Base.PathMap.ReSubstitutePathForDisplay(path);
		}
		/// <summary>
		/// Null or empty input returns "" without calling PathMap.
		/// </summary>
		public string ChangeVariableToPath(string path)
		{
			if (path != null && path.Length > 0)
			{
				return Eplan.EplApi.Base.PathMap.SubstitutePath(path);
			}
			return "";
		}
		/// <summary>
		/// Each step runs only when its argument differs from zero, empty or false. With no
		/// arguments, a part of 100 is begun and the title and action text become "Performing
		/// Project Check". Cancelling is always disabled.
		/// </summary>
		public void Progress(bool show = false, double beginPart = 100, string actionText = "Performing Project Check", int setNeededSteps = 0, int step = 0, bool endPart = false, bool dispose = false)
		{
			var helper = ProgressHelper.Instance;
			var progress = helper.GetProgress;
			progress.SetAllowCancel(false);
			if (show)
			{
				progress.ShowImmediately();
			}
			if (beginPart != 0)
			{
				progress.BeginPart(beginPart, "");
			}
			if (actionText != null && actionText.Length > 0)
			{
				progress.SetActionText(actionText);
				progress.SetTitle(actionText);
			}
			if (setNeededSteps != 0)
			{
				progress.SetNeededSteps(setNeededSteps);
			}

			if (step != 0)
			{
				progress.Step(step);
			}
			if (endPart)
			{
				progress.EndPart();
			}


			// DeInit disposes the progress; the next call gets a new one through
			// ProgressHelper.Instance.
			if (dispose)
			{
				ProgressHelper.DeInit();
			}
		}

		public string[] GetDisplayedLanguages()
		{
			// Splits the semicolon-separated setting and drops empty entries; for example
			// "de_DE;en_US;" gives two languages.
			return GetProjectDisplayedLanguages().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
		}

		public static string GetProjectDisplayedLanguages()
		{
			var eplanSelection = new SelectionSet();
			Eplan.EplApi.DataModel.Project selectedProject = eplanSelection.GetCurrentProject(false);
			using (var settings = new Eplan.EplApi.DataModel.ProjectSettings(selectedProject))
			{
				return settings.GetStringSetting("TRANSLATEGUI.TRANSLATE_LANGUAGES", 0);
			}
		}
	}
}
