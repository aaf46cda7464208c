// Stand-in for Topshelf (not served here): only the members the project calls. HostFactory.Run
// runs the configured service in the console: Start, then wait for Ctrl+C or the end of standard
// input, then Stop. A Start or Stop that answers false is reported and sets a non-zero exit code.
using System;
using System.Threading;

namespace Topshelf
{
	public interface HostControl
	{
	}

	public interface ServiceControl
	{
		bool Start(HostControl hostControl);
		bool Stop(HostControl hostControl);
	}

	public class ServiceRecoveryConfigurator
	{
		// Recovery applies to an installed Windows service; a console run has nothing to restart.
		public void RestartService(int delayInMinutes)
		{
		}

		public void OnCrashOnly()
		{
		}
	}

	public class HostConfigurator
	{
		internal string ServiceName, DisplayName, Description;
		internal Func<ServiceControl> Factory;

		public void SetServiceName(string name) { ServiceName = name; }
		public void SetDisplayName(string name) { DisplayName = name; }
		public void SetDescription(string description) { Description = description; }

		// The account, start mode and recovery apply to an installed Windows service, which this
		// stand-in does not install.
		public void RunAsLocalSystem() { }
		public void StartAutomatically() { }
		public void EnableServiceRecovery(Action<ServiceRecoveryConfigurator> configure) { configure(new ServiceRecoveryConfigurator()); }

		public void Service<T>() where T : class, ServiceControl, new()
		{
			Factory = () => new T();
		}
	}

	public static class HostFactory
	{
		class ConsoleHost : HostControl
		{
		}

		public static void Run(Action<HostConfigurator> configure)
		{
			HostConfigurator config = new HostConfigurator();
			configure(config);
			ServiceControl service = config.Factory();
			HostControl host = new ConsoleHost();

			if (!service.Start(host))
			{
				Console.Error.WriteLine("The {0} service did not start successfully (Start returned false).", config.ServiceName);
				Environment.ExitCode = 1;
				return;
			}

			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
			Thread input = new Thread(() => { Console.In.ReadToEnd(); stop.Set(); });
			input.IsBackground = true;
			input.Start();
			Console.WriteLine("{0} ({1}) is now running, press Control+C to exit.", config.DisplayName, config.Description);
			stop.WaitOne();

			if (!service.Stop(host))
			{
				Console.Error.WriteLine("The {0} service did not stop successfully (Stop returned false).", config.ServiceName);
				Environment.ExitCode = 1;
			}
		}
	}
}
