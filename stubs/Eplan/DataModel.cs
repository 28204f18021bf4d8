// Stand-in for the EPLAN API's DataModel namespaces (EPLAN is a CAD system, not rebuilt here):
// projects and their objects as the host opened them, held in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Eplan.EplApi.Base;
using Eplan.EplApi.EServices;
using Eplan.EplApi.HEServices;

namespace Eplan.EplApi.DataModel
{
    public class StorableObject
    {
        public string Name { get; set; }

        /// <summary>
        /// The text a labelling line gives for this object.
        /// </summary>
        internal virtual string LabelText => Name;
    }

    /// <summary>
    /// A project: its objects, its own settings store and its messages.
    /// </summary>
    public class Project : StorableObject
    {
        public readonly List<StorableObject> Objects = new List<StorableObject>();
        public readonly SettingsStore Settings = new SettingsStore();
        public readonly List<ProjectMessage> Messages = new List<ProjectMessage>();

        public Project(string name)
        {
            Name = name;
        }

        public string ProjectName => Name;
    }

    public class Article
    {
        public string PartNr { get; set; }
        public string VariantNr { get; set; }
    }

    public class ArticleReference
    {
        public Article Article { get; set; }
    }

    public class ProjectManager : IDisposable
    {
        /// <summary>
        /// The projects the host opened.
        /// </summary>
        public static readonly List<Project> Opened = new List<Project>();

        public bool LockProjectByDefault { get; set; }

        public Project[] OpenProjects => Opened.ToArray();

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The settings of one project.
    /// </summary>
    public class ProjectSettings : IDisposable
    {
        private readonly Project _project;

        public ProjectSettings(Project project)
        {
            _project = project;
        }

        public void ReadSettings(string file)
        {
            _project.Settings.Read(file);
        }

        public string GetStringSetting(string name, int index)
        {
            return _project.Settings.Get(name, index);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The schemes of a settings node (such as XEsInspectionGui.Scheme_Verifications) in a project:
    /// those read into its settings, and the last used one.
    /// </summary>
    public class ProjectSchemeSetting : IDisposable
    {
        private string _node;
        private SettingsStore _store;

        public void Init(string node, Project project)
        {
            _node = node;
            _store = project.Settings;
        }

        /// <summary>
        /// Without a project: the project in use.
        /// </summary>
        public void Init(string node)
        {
            Init(node, new SelectionSet().GetCurrentProject(false));
        }

        public bool CheckIfSchemeExists(string scheme)
        {
            return _store.Schemes.ContainsKey(_node) && _store.Schemes[_node].Contains(scheme);
        }

        public void SetLastUsed(string scheme)
        {
            _store.LastUsed[_node] = scheme;
        }

        public string GetLastUsed()
        {
            return _store.LastUsed.TryGetValue(_node, out var scheme) ? scheme : string.Empty;
        }

        public void ExportScheme(string scheme, string file)
        {
            if (!CheckIfSchemeExists(scheme))
                throw new ArgumentException("No such scheme: " + scheme);
            _store.WriteScheme(_node, scheme, file);
        }

        public void Dispose()
        {
        }
    }
}

namespace Eplan.EplApi.DataModel.EObjects
{
    public class Terminal : StorableObject
    {
        public bool CanHaveArticleData { get; set; } = true;

        public ArticleReference[] ArticleReferences { get; set; } = new ArticleReference[0];

        internal override string LabelText =>
            Name + ";" + string.Join(",", ArticleReferences.Where(r => r.Article != null).Select(r => r.Article.PartNr));
    }
}
