// Stand-in for the EPLAN API's ApplicationFramework namespace (EPLAN is a CAD system, not rebuilt
// here): the add-in and action interfaces, and events fired by name.
using System.Collections.Generic;

namespace Eplan.EplApi.ApplicationFramework
{
    public interface IEplAddIn
    {
        bool OnRegister(ref bool bLoadOnStart);
        bool OnUnregister();
        bool OnInit();
        bool OnInitGui();
        bool OnExit();
    }

    public interface IEplAction
    {
        bool Execute(ActionCallingContext ctx);
        bool OnRegister(ref string Name, ref int Ordinal);
        void GetActionProperties(ref ActionProperties actionProperties);
    }

    public interface IEplActionEnable
    {
        bool Enabled(string strActionName, ActionCallingContext actionContext);
    }

    public class ActionCallingContext
    {
    }

    public class ActionProperties
    {
    }

    public interface IEventParameter
    {
    }

    public delegate void EventHandlerFunction(IEventParameter iEventParameter);

    /// <summary>
    /// Listens to the EPLAN event of its name; Fire raises an event on every listener of that name.
    /// </summary>
    public class EventHandler
    {
        private static readonly List<EventHandler> Listeners = new List<EventHandler>();
        private readonly string _name;

        public event EventHandlerFunction EplanEvent;

        public EventHandler(string name)
        {
            _name = name;
            Listeners.Add(this);
        }

        public static void Fire(string name, IEventParameter parameter)
        {
            foreach (var listener in Listeners.FindAll(l => l._name == name))
            {
                listener.EplanEvent?.Invoke(parameter);
            }
        }
    }
}
