/*
 * Tracks which serial ports of the matched USB devices are present and tells registered targets
 * when ports appear or vanish. A WMI event watcher fires on plug, unplug or change of a matching
 * device, and a one-second timer also polls. Both lead into newUsb, which rescans through
 * AuraPorts.enumPorts and compares the result with the last known list. Only while Active is set
 * does it send disconnection notices, then connection notices, then a device-received or error
 * notice to each registered target. Scans, target-list changes and GetInstance all lock the same
 * static LockObject, so only one of them runs at a time.
 */
using System;
using System.Collections;
using System.Timers;
using System.Management;
using System.Windows.Forms;
using Peldevel.Gallery.Devices;
using log4net;
using System.Reflection;

namespace Peldevel.Gallery.Devices.AuraConnection
{
	public class AuraConnectionHandler : IDisposable
	{
		/// <summary>
		/// Set for the length of a scan so that a poll tick arriving during it is dropped rather
		/// than left waiting on the lock.
		/// </summary>
		private bool locked = false;
		System.Timers.Timer pollTimer;
		const Double pollInterval = 1000.0;
		/// <summary>
		/// Ports found by the last scan. Each scan replaces the whole list instead of editing it,
		/// which is why ConnectedPorts hands out a shallow copy.
		/// </summary>
		private ArrayList connectedPorts;
		private ArrayList targets;
		
		private static readonly ILog log =
			LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		private static AuraConnectionHandler instance = null;
		private static Object LockObject = new object();
		private bool active;
		ManagementEventWatcher watcher;
		
		public bool Active
		{
			get { return active; }
			set { active = value; }
		}
		
		public ArrayList ConnectedPorts
		{
			get { return (ArrayList)connectedPorts.Clone(); }
		}
		
		/// <summary>
		/// Creates the one handler on the first call. The lock stops two first callers from each
		/// building a handler, which would start two watchers and two timers.
		/// </summary>
		public static AuraConnectionHandler GetInstance()
		{
			lock (LockObject)
			{
				if (instance == null)
					instance = new AuraConnectionHandler();
				
				return instance;
			}
		}
		
		private AuraConnectionHandler()
		{
				try
			{
				log.Info("Arua Connection Handler");
				connectedPorts = new ArrayList();
				active = false;
				targets = new ArrayList();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error = " + ex.Message, "");
			}
			
			ManagementScope scope = new ManagementScope(@"root\CIMV2");
			scope.Options.EnablePrivileges = true;
			try
			{
				// Asks WMI, checking every second, for creation, deletion or modification of PnP
				// entities whose device ID starts with USB and whose service matches the query.
				// Any such event triggers a full rescan, not a per-device update.
				WqlEventQuery query = new WqlEventQuery("__InstanceOperationEvent",
				                                        new TimeSpan(0, 0, 0, 1),
				                                        "TargetInstance ISA 'Win32_PnPEntity' AND TargetInstance.DeviceID LIKE 'USB%' AND TargetInstance.Service = 'FTDIBUS'");
				watcher = new ManagementEventWatcher(scope, query);
				watcher.EventArrived += new EventArrivedEventHandler(newUsb);
				watcher.Start();
				
				// set up the poll timer
				pollTimer = new System.Timers.Timer(pollInterval);
				// Elapsed is raised on a thread-pool thread every 1000 ms and repeats, because
				// AutoReset defaults to true.
				pollTimer.Elapsed += new ElapsedEventHandler(pollPorts);
				pollTimer.Start();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error = " + ex.Message , "USB Error");
			}
		}
		
		/// <summary>
		/// Runs only if the object is collected without these being stopped. A failure to stop the
		/// watcher is written to the console and otherwise ignored.
		/// </summary>
		~AuraConnectionHandler()
		{
			if (pollTimer != null)
				pollTimer.Stop();
			
			try
			{
				watcher.Stop();
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error: " + ex.Message);
			}
			
		}
		
		///////////////////////////////////////////////////////////////
		// Targets change under the scan's lock, so a scan never sees the list change while it
		// tells them.
		public void unregisterTarget(IAcceptAuraConnection t)
		{
			lock (LockObject)
			{
				if (targets.Contains(t))
					targets.Remove(t);
			}
		}
		
		public void registerTarget(IAcceptAuraConnection t)
		{
			lock (LockObject)
			{
				if (!targets.Contains(t))
					targets.Add(t);
			}
		}
		///////////////////////////////////////////////////////////////
		// Called when an application other than the Gallery makes a connection on one of the Gallery's ports
		public void checkPorts()
		{
			// newUsb locks the same object again on this thread, which works because Monitor locks
			// are reentrant. Emptying the known list first makes every port present now count as
			// newly connected, so targets hear about each one again.
			lock (LockObject)
			{
				clear();
				newUsb(null, null); // to perform necessary updates in the rest of the system
			}
		}
		
		private void clear()
		{
			connectedPorts = new ArrayList();
		}
		
		/// <summary>
		/// Worked case: known list {A, B} and a scan returning {B, C} report A as disconnected and
		/// C as connected, and leave B alone. Matching uses Port's Equals through
		/// ArrayList.Contains.
		/// </summary>
		private void newUsb(object sender, EventArrivedEventArgs e)
		{
			lock (LockObject)
			{
				try
				{
					locked = true;
					
					ArrayList ports = null;
					ArrayList disconnected = null;
					
					ArrayList newPorts = null;
					
						ports = AuraPorts.enumPorts();
					
					disconnected = new ArrayList();
					foreach (Port p in this.connectedPorts)
					{
						if (!ports.Contains(p))
							disconnected.Add(p);
					}
					
					// Note: This check must not ignore dubplicates, since we want to get
					//       new AURA devices if we lose communications with an existing one.
					newPorts = new ArrayList();
					
					foreach (Port p in ports)
					{
						if (!this.connectedPorts.Contains(p))
							newPorts.Add(p);
					}
					
					// The known list is updated even while Active is false, so ports that appear
					// during that time are never reported later.
					connectedPorts = ports;
					
					// If we don't notify anyone, don't spawn the other threads.
					if (Active)
					{
						foreach (Port p in disconnected)
						{
							// Each target is notified on its own. A target disposed in the
							// meantime is skipped without stopping the others.
							foreach (IAcceptAuraConnection target in targets)
							{
								try
							{
								if (target != null)
									new DisconnectionNotifier(target, p).notify();
							}
							catch (ObjectDisposedException )
							{
								//do nothing
							}
							}
						}
						
						foreach (Port p in newPorts)
						{
							foreach (IAcceptAuraConnection target in targets)
							{
								try
							{
								if (target != null)
									new ConnectionNotifier(target, p).notify();
							}
							catch (ObjectDisposedException )
							{
								//do nothing
							}
							}
							
							try
							{
								// A device object is built for each new port. If that fails with
								// AuraDeviceException, the targets get an error notice for the
								// port instead of a device.
								AuraDeviceD aura = AuraFactory.makeAura(p);
								foreach (IAcceptAuraConnection target in targets)
								{
									try
								{
									if (target != null)
										new ReceiveNotifier(target, aura).notify();
								}
								catch (ObjectDisposedException )
								{
									//do nothing
								}
								}
							}
							catch (AuraDeviceException)
							{
								foreach (IAcceptAuraConnection target in targets)
								{
									try
								{
									if (target != null)
										new ErrorNotifier(target, p).notify();
								}
								catch (ObjectDisposedException )
								{
									//do nothing
								}
								}
							}
						}
					}
				}
				finally
				{
					locked = false;
				}
			}
		} //end method
		
		private void pollPorts(Object o, ElapsedEventArgs e)
		{
			// A tick that comes while a scan runs is dropped. Otherwise it rescans exactly as a
			// watcher event would.
			if (!locked)
			{
				newUsb(null, null);
			}
		}
		
		public void Dispose()
		{
			// Disposing the timer stops further Elapsed callbacks.
			if (pollTimer != null)
				pollTimer.Dispose();
			if (watcher != null)
				watcher.Dispose();
		}
	}
}
