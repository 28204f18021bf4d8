/*
 * Creates the add-in's ribbon when EPLAN raises its main start event, and also when
 * AddInModule.OnRegister calls the handler directly with null.
 */
using Eplan.EplApi.ApplicationFramework;

namespace Eplan.EplAddin.RenroDex.Ribbon
{
    public class MainStartHandler
    {
        /// <summary>
        /// Kept as a field so that the subscription stays referenced for as long as this handler
        /// object lives.
        /// </summary>
        private EventHandler mainStartEventHandler;

        public MainStartHandler()
        {
            mainStartEventHandler = new EventHandler("Eplan.EplApi.OnMainStart");
            mainStartEventHandler.EplanEvent += new EventHandlerFunction(mainStartEventHandler_EplanEvent);
        }

        public void mainStartEventHandler_EplanEvent(IEventParameter iEventParameter)
        {
            RibbonManager.CreateRibbon();
        }
    }
}
