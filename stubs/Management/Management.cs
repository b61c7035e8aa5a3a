// Stands in for the WMI classes of System.Management (device arrival watcher), which Mono does
// not implement: the watcher starts and stops but raises no events; the poll timer finds units.
using System;

namespace System.Management
{
	internal class ConnectionOptions
	{
		public bool EnablePrivileges;
	}

	internal class ManagementScope
	{
		private ConnectionOptions options = new ConnectionOptions();
		public ManagementScope(string path)
		{
		}
		public ConnectionOptions Options
		{
			get { return options; }
		}
	}

	internal class WqlEventQuery
	{
		public WqlEventQuery(string eventClassName, TimeSpan withinInterval, string condition)
		{
		}
	}

	internal class EventArrivedEventArgs : EventArgs
	{
	}

	internal delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

	internal class ManagementEventWatcher : IDisposable
	{
		public event EventArrivedEventHandler EventArrived;
		public ManagementEventWatcher(ManagementScope scope, WqlEventQuery query)
		{
		}
		public void Start()
		{
		}
		public void Stop()
		{
		}
		public void Dispose()
		{
		}
	}
}
