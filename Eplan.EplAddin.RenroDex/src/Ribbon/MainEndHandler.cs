/*
 * Removes the add-in's ribbon commands when EPLAN raises its main end event, and also when
 * AddInModule.OnUnregister calls the handler directly with null.
 */
using Eplan.EplApi.ApplicationFramework;

namespace Eplan.EplAddin.RenroDex.Ribbon
{
    public class MainEndHandler
    {
        /// <summary>
        /// Kept as a field so that the subscription stays referenced for as long as this handler
        /// object lives.
        /// </summary>
        private EventHandler MainEndEventHandler;

        public MainEndHandler()
        {
            MainEndEventHandler = new EventHandler("Eplan.EplApi.OnMainEnd");
            MainEndEventHandler.EplanEvent += new EventHandlerFunction(mainEndEventHandler_EplanEvent);
        }

        public void mainEndEventHandler_EplanEvent(IEventParameter iEventParameter)
        {
            RibbonManager.RemoveRibbon();
        }
    }
}
