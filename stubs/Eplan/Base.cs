// Stand-in for the EPLAN API's Base namespace (EPLAN is a CAD system, not rebuilt here): the
// settings store, path variables and the message window, in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Eplan.EplApi.Base
{
    public enum MessageLevel
    {
        Message,
        Warning,
        Error,
        FatalError
    }

    /// <summary>
    /// A message for EPLAN's message window; FixMessage writes it to standard error.
    /// </summary>
    public class BaseException : Exception, IDisposable
    {
        public MessageLevel Level { get; }

        public BaseException(string message, MessageLevel level) : base(message)
        {
            Level = level;
        }

        public void FixMessage()
        {
            Console.Error.WriteLine("{0}: {1}", Level, Message);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Settings held by dotted names (CAT.MOD.LEV1...Setting), each a list of values.
    /// </summary>
    public class SettingsStore
    {
        private static readonly string[] Levels = { "CAT", "MOD", "LEV1", "LEV2", "LEV3", "LEV4" };

        public readonly Dictionary<string, List<string>> Values = new Dictionary<string, List<string>>();

        /// <summary>
        /// The schemes (LEV2 names) read in under each node "MOD.LEV1", and the last used one.
        /// </summary>
        public readonly Dictionary<string, List<string>> Schemes = new Dictionary<string, List<string>>();
        public readonly Dictionary<string, string> LastUsed = new Dictionary<string, string>();

        /// <summary>
        /// Loads an EPLAN settings file (Settings/CAT/MOD/LEV1/LEV2/LEV3/LEV4/Setting/Val): every
        /// Setting is named by the names of its levels and its own, its values are its Val elements.
        /// </summary>
        public void Read(string file)
        {
            XDocument document;
            using (var stream = File.OpenRead(file))
            {
                document = XDocument.Load(stream);
            }
            foreach (var setting in document.Descendants("Setting"))
            {
                var names = setting.AncestorsAndSelf().Reverse().Select(e => (string)e.Attribute("name")).Where(n => n != null);
                Values[string.Join(".", names)] = setting.Elements("Val").Select(v => v.Value).ToList();
            }
            foreach (var scheme in document.Descendants("LEV2"))
            {
                var node = (string)scheme.Parent.Parent.Attribute("name") + "." + (string)scheme.Parent.Attribute("name");
                if (!Schemes.ContainsKey(node))
                    Schemes[node] = new List<string>();
                if (!Schemes[node].Contains((string)scheme.Attribute("name")))
                    Schemes[node].Add((string)scheme.Attribute("name"));
            }
        }

        public bool HasScheme(string scheme)
        {
            return Schemes.Values.Any(names => names.Contains(scheme));
        }

        /// <summary>
        /// Writes the settings of one scheme of a node back as a settings file.
        /// </summary>
        public void WriteScheme(string node, string scheme, string file)
        {
            var root = new XElement("Settings");
            foreach (var setting in Values.Where(v => v.Key.Split('.').Skip(1).Take(3).SequenceEqual((node + "." + scheme).Split('.'))))
            {
                var names = setting.Key.Split('.');
                var parent = root;
                for (var level = 0; level < names.Length - 1; level++)
                {
                    var element = parent.Elements(Levels[level]).FirstOrDefault(e => (string)e.Attribute("name") == names[level]);
                    if (element == null)
                    {
                        element = new XElement(Levels[level], new XAttribute("name", names[level]));
                        parent.Add(element);
                    }
                    parent = element;
                }
                parent.Add(new XElement("Setting", new XAttribute("name", names.Last()), setting.Value.Select(v => new XElement("Val", v))));
            }
            root.Save(file);
        }

        public bool Exists(string name)
        {
            return Values.ContainsKey(name);
        }

        public int Count(string name)
        {
            return Exists(name) ? Values[name].Count : 0;
        }

        public string Get(string name, int index)
        {
            if (!Exists(name) || index >= Values[name].Count)
            {
                throw new ArgumentException("No such setting: " + name);
            }
            return Values[name][index];
        }
    }

    /// <summary>
    /// The station and user settings: one store, loaded on first use from the file that the
    /// environment variable EPLAN_SETTINGS names.
    /// </summary>
    public class Settings : IDisposable
    {
        private static SettingsStore _store;

        internal static SettingsStore Store
        {
            get
            {
                if (_store == null)
                {
                    _store = new SettingsStore();
                    var file = Environment.GetEnvironmentVariable("EPLAN_SETTINGS");
                    if (!string.IsNullOrEmpty(file))
                    {
                        _store.Read(file);
                    }
                }
                return _store;
            }
        }

        public void ReadSettings(string file)
        {
            Store.Read(file);
        }

        public bool ExistSetting(string name)
        {
            return Store.Exists(name);
        }

        public int GetCountOfDefaultValues(string name)
        {
            return Store.Count(name);
        }

        public string GetStringSetting(string name, int index)
        {
            return Store.Get(name, index);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Path variables $(NAME), their values the settings USER.PathMap.Variables.NAME.
    /// </summary>
    public static class PathMap
    {
        private const string Prefix = "USER.PathMap.Variables.";

        private static IEnumerable<KeyValuePair<string, string>> Variables()
        {
            return Settings.Store.Values
                .Where(v => v.Key.StartsWith(Prefix) && v.Value.Count > 0 && v.Value[0].Length > 0)
                .Select(v => new KeyValuePair<string, string>("$(" + v.Key.Substring(Prefix.Length) + ")", v.Value[0]));
        }

        public static string SubstitutePath(string path)
        {
            return Variables().Aggregate(path, (result, variable) => result.Replace(variable.Key, variable.Value));
        }

        /// <summary>
        /// A path under a variable's folder starts with that variable instead, the longest first.
        /// </summary>
        public static string ReSubstitutePathForDisplay(string path)
        {
            var variable = Variables().Where(v => path.StartsWith(v.Value)).OrderByDescending(v => v.Value.Length).FirstOrDefault();
            return variable.Key == null ? path : variable.Key + path.Substring(variable.Value.Length);
        }
    }
}

namespace Eplan.EplApi.Base
{
    /// <summary>
    /// EPLAN's progress window: none here; the calls are kept in Calls.
    /// </summary>
    public class Progress : IDisposable
    {
        public static readonly List<string> Calls = new List<string>();

        public Progress(string kind)
        {
            Calls.Add("new " + kind);
        }

        public void SetAllowCancel(bool allow) => Calls.Add("SetAllowCancel " + allow);
        public void ShowImmediately() => Calls.Add("ShowImmediately");
        public void BeginPart(double part, string text) => Calls.Add("BeginPart " + part);
        public void SetActionText(string text) => Calls.Add("SetActionText " + text);
        public void SetTitle(string text) => Calls.Add("SetTitle " + text);
        public void SetNeededSteps(int steps) => Calls.Add("SetNeededSteps " + steps);
        public void Step(int steps) => Calls.Add("Step " + steps);
        public void EndPart() => Calls.Add("EndPart");
        public void Dispose() => Calls.Add("Dispose");
    }

    public class ISOCode
    {
        public enum Language
        {
            L___,
            L_en_US,
            L_de_DE
        }
    }

    /// <summary>
    /// A text in several languages, as one string "language@text;" per language.
    /// </summary>
    public class MultiLangString
    {
        private readonly List<string> _texts = new List<string>();

        public void AddString(ISOCode.Language language, string text)
        {
            _texts.Add(language.ToString().Substring(2) + "@" + text + ";");
        }

        public string GetAsString()
        {
            return string.Concat(_texts);
        }
    }
}
