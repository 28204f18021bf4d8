// Stand-in for the EPLAN API's EServices namespace (EPLAN is a CAD system, not rebuilt here):
// checks (verifications) and the project messages they give.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Eplan.EplApi.DataModel;

namespace Eplan.EplApi.EServices
{
    /// <summary>
    /// The regions and classifications of messages.
    /// </summary>
    public interface IMessage
    {
        enum Region
        {
            Externals = 999
        }

        enum Classification
        {
            ERROR,
            WARNING,
            INFORMATION
        }
    }

    /// <summary>
    /// A check. Check.Register takes its names and message id from its OnRegister methods;
    /// DoErrorMessage adds a message of its classification to the project being checked.
    /// </summary>
    public abstract class Verification
    {
        internal static readonly List<Verification> Registered = new List<Verification>();
        internal IMessage.Region Region;
        internal int MessageId;
        internal IMessage.Classification Classification;
        internal Project Project;

        public abstract void Execute(StorableObject oStorable);
        public abstract void OnEndInspection();
        public abstract void OnRegister(ref string strName, ref int iOrdinal);
        public abstract void OnStartInspection(bool bOnline);
        public abstract string GetMessageText();
        public abstract void DoHelp();
        public abstract void OnRegister(ref string strCreator, ref IMessage.Region eRegion, ref int iMessageId,
            ref IMessage.Classification eClassification, ref int iOrdinal);

        /// <summary>
        /// The check's name in a check scheme: region and id, three digits each.
        /// </summary>
        internal string SchemeName => ((int)Region).ToString("000") + MessageId.ToString("000");

        protected void DoErrorMessage(StorableObject oStorable, string text)
        {
            Project.Messages.Add(new ProjectMessage(Classification, text, oStorable));
        }
    }

    public class ProjectMessage
    {
        private readonly IMessage.Classification _category;

        public string Text { get; }
        public StorableObject Object { get; }

        public ProjectMessage(IMessage.Classification category, string text, StorableObject storableObject)
        {
            _category = category;
            Text = text;
            Object = storableObject;
        }

        public IMessage.Classification GetCategory()
        {
            return _category;
        }
    }

    /// <summary>
    /// The messages of a project as they are when the collection is made; Clear empties the project's.
    /// </summary>
    public class PrjMessagesCollection : IEnumerable<ProjectMessage>
    {
        private readonly Project _project;
        private readonly List<ProjectMessage> _messages;

        public PrjMessagesCollection(Project project)
        {
            _project = project;
            _messages = project.Messages.ToList();
        }

        public int Count => _messages.Count;

        public void Clear()
        {
            _project.Messages.Clear();
            _messages.Clear();
        }

        public IEnumerator<ProjectMessage> GetEnumerator() => _messages.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ElectroMessage
    {
        private readonly IMessage.Region _region;
        private readonly int _id;

        public ElectroMessage(IMessage.Region region, int id)
        {
            _region = region;
            _id = id;
        }

        public IMessage.Region GetGroup() => _region;

        public int GetId() => _id;
    }

    /// <summary>
    /// One message (region, id) per registered check.
    /// </summary>
    public class PrjMessagesRegisteredCollection : IEnumerable<ElectroMessage>
    {
        public IEnumerator<ElectroMessage> GetEnumerator() =>
            Verification.Registered.Select(v => new ElectroMessage(v.Region, v.MessageId)).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
