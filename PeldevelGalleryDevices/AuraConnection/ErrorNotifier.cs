/*
 * Reports a failed connection attempt by calling auraConnectFailed from a new thread, so notify
 * returns immediately.
 */
using System.Threading;

namespace Peldevel.Gallery.Devices.AuraConnection
{
	public class ErrorNotifier
	{
		private IAcceptAuraConnection target;
        private Port p;
		public ErrorNotifier(IAcceptAuraConnection _target, Port _p)
		{
            target = _target;
            p = _p;
		}
        /// <summary>
        /// Shared by all instances and read before it is incremented, so the first thread is named
        /// "Connection Error thread 0".
        /// </summary>
        static int notificationsSent = 0;
        public void notify()
        {
            Thread notify = new Thread(new ThreadStart(notifyWork));
            notify.Name = "Connection Error thread " + notificationsSent++;
            notify.Start();

        }

        private void notifyWork()
        {
            target.auraConnectFailed(p);
        }
	}
}
