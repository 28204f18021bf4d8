// Stand-in for the EPLAN API's HEServices namespace (EPLAN is a CAD system, not rebuilt here):
// the selection, labelling and the project check.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Eplan.EplApi.Base;
using Eplan.EplApi.DataModel;
using Eplan.EplApi.EServices;

namespace Eplan.EplApi.HEServices
{
    /// <summary>
    /// What the host selected: the current project and the selected objects.
    /// </summary>
    public class SelectionSet
    {
        public static Project Current;
        public static readonly List<StorableObject> Selected = new List<StorableObject>();

        public Project GetCurrentProject(bool askUser)
        {
            return Current;
        }

        public bool IsOnlyOneObjectSelected => Selected.Count == 1;

        public StorableObject[] Selection => Selected.ToArray();

        /// <summary>
        /// The selected objects, a selected project standing for its objects.
        /// </summary>
        public StorableObject[] SelectionRecursive =>
            Selected.SelectMany(o => o is Project project ? project.Objects : new List<StorableObject> { o }).ToArray();

        public Project[] SelectedProjects => Selected.OfType<Project>().ToArray();
    }

    /// <summary>
    /// Labels objects with a labelling scheme read into the settings: one line per object in the
    /// output file. No file is written for a scheme that was never read in.
    /// </summary>
    public class Label : IDisposable
    {
        public void DoLabel(Project project, string scheme, string language, string file, int from, int to)
        {
            Write(project.Objects, scheme, file);
        }

        public void DoLabel(StorableObject[] objects, string scheme, string a, string b, string language, string file, int from, int to, bool c)
        {
            Write(objects, scheme, file);
        }

        private static void Write(IEnumerable<StorableObject> objects, string scheme, string file)
        {
            if (Settings.Store.HasScheme(scheme))
            {
                File.WriteAllLines(file, objects.Select(o => o.LabelText));
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Runs the registered checks on a project: when the project has a last used check scheme,
    /// only the checks that it enables (VerificationType 1).
    /// </summary>
    public class Check : IDisposable
    {
        private const string Node = "XEsInspectionGui.Scheme_Verifications";

        public static void Register(Verification verification)
        {
            string name = null, creator = null;
            int ordinal = 0;
            verification.OnRegister(ref name, ref ordinal);
            verification.OnRegister(ref creator, ref verification.Region, ref verification.MessageId, ref verification.Classification, ref ordinal);
            Verification.Registered.Add(verification);
        }

        public void VerifyProject(Project project)
        {
            foreach (var verification in Verification.Registered.Where(v => IsEnabled(project, v)).ToList())
            {
                verification.Project = project;
                verification.OnStartInspection(false);
                foreach (var storableObject in project.Objects)
                {
                    verification.Execute(storableObject);
                }
                verification.OnEndInspection();
            }
        }

        private static bool IsEnabled(Project project, Verification verification)
        {
            if (!project.Settings.LastUsed.TryGetValue(Node, out var scheme) || string.IsNullOrEmpty(scheme))
                return true;
            var suffix = "." + verification.SchemeName + ".VerificationType";
            return project.Settings.Values.Any(v => v.Key.Contains("." + Node + "." + scheme + ".") && v.Key.EndsWith(suffix) && v.Value.FirstOrDefault() == "1");
        }

        public void Dispose()
        {
        }
    }
}
