/*
 * Passes a ready AuraDeviceD to auraReceive from a newly started thread, so the receiver's work
 * runs off the caller's thread.
 */
using System.Threading;
using log4net;
using System.Reflection;

namespace Peldevel.Gallery.Devices.AuraConnection
{
	public class ReceiveNotifier
	{
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		private IAcceptAuraConnection target;
        private AuraDeviceD device;
		public ReceiveNotifier(IAcceptAuraConnection _target, AuraDeviceD _device)
		{
            target = _target;
            device = _device;
		}
        /// <summary>
        /// Counts across all instances and only feeds thread names: the first is "Connection
        /// receive thread 0", the next ends in 1, and so on.
        /// </summary>
        static int notificationsSent = 0;
        public void notify()
        {
            Thread notify = new Thread(new ThreadStart(notifyWork));
            notify.Name = "Connection receive thread " + notificationsSent++;
            notify.Start();

        }

        private void notifyWork()
        {
            target.auraReceive(device);
        }

	}
}
