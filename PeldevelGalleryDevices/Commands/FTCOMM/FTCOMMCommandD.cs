using System;
using System.Collections;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	/// <summary>
	/// Base class for serial commands. Each run opens the port, runs FTCOMMWork and closes the
	/// port, while holding a lock on the shared wrapper.
	/// </summary>
	public abstract class FTCOMMCommandD : LoggableCommandD
	{
		protected Wrapper deviceWrapper;
		protected bool commandResult;
		public FTCOMMCommandD(AuraDeviceD _device)
		{
			device = _device;
			logs = new ArrayList();
		}
		protected override object work()
		{
			deviceWrapper = WrapperFactory.GetWrapper();
			log("In a ftcomm work section of "+GetType());
			// Locks the single shared wrapper so that commands on different ports cannot
			// interleave.
			lock (deviceWrapper)
			{
				try
				{
					log("opening port "+device.Port.Name);
					deviceWrapper.OpenPort(device.Port.Name,device.BaudRate);
					return FTCOMMWork();
				}
				catch (Exception e)
				{
					Console.WriteLine("error = " + e.Source);
					// Any failure is reported as an error opening the port, including failures
					// inside FTCOMMWork. The original exception is kept as its inner exception.
					throw new AuraDeviceException("Error opening port " + device.Port.Name) { innerException = e };

				}
				finally
				{
					log("closing port");
					// Runs on both success and failure, so the port is never left open.
					deviceWrapper.ClosePort();
				}
			}
		}
		protected abstract object FTCOMMWork();
		/// <summary>
		/// The last firmware version that uses the older command forms.
		/// </summary>
		protected ulong ProtectedVersionCommands = 0x07FFFFFF;
	}
}
