/*
 * Configures and runs the Topshelf host for MLAService under the LocalSystem account, set to start
 * automatically.
 */
using Topshelf;

namespace MLAService
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            HostFactory.Run(host =>
            {
                host.SetServiceName("MLAService");
                host.SetDisplayName("MLAService");
                host.SetDescription("MLAService using Topshelf.");
                host.RunAsLocalSystem();
                host.StartAutomatically();
                // Recovery restarts the service after one minute, but only after a crash, not a
                // normal stop.
                host.EnableServiceRecovery(r => { r.RestartService(1); r.OnCrashOnly(); });
                host.Service<MLAProcessorService>();
            });
        }

    }
}
