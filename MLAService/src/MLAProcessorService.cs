/*
 * Maps Topshelf's start and stop calls onto the component, turning any exception into a false
 * return so the host sees the call fail.
 */
using Topshelf;

namespace MLAService
{
    public class MLAProcessorService : ServiceControl
    {
        private static MLAProcessorComponent _component;

        public bool Start(HostControl hostControl)
        {
            try
            {
                _component = new MLAProcessorComponent();
                _component.Start();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Stop(HostControl hostControl)
        {
            try
            {
                // If Start never ran, _component is null, and the thrown exception also yields
                // false.
                _component.Stop();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
