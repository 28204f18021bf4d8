/*
 * Lazily created singleton holding one EPLAN Progress named "EnhancedProgress". DeInit disposes
 * that progress and drops the instance, so the next access to Instance builds a new one.
 */
using Eplan.EplApi.Base;

namespace Eplan.EplAddin.RenroDex
{
    public sealed class ProgressHelper
    {
        private static ProgressHelper _ProgressHelper = null;
        private static Progress _Progress = null;
        ProgressHelper()
        {
            // The progress is created only here, so GetProgress returns a live object only when it
            // is reached through Instance after DeInit.
            _Progress = new Progress("EnhancedProgress");
        }

        public static ProgressHelper Instance
        {
            get
            {
                if (_ProgressHelper == null)
                {
                    _ProgressHelper = new ProgressHelper();
                }
                return _ProgressHelper;
            }
        }

        public Progress GetProgress { get => _Progress; }

        public static void DeInit()
        {
            if (_ProgressHelper != null)
            {
                if (_Progress != null)
                {
                    _Progress.Dispose();
                }
                _ProgressHelper = null;
            }
        }
    }
}
