/*
 * Calls auraDisconnect for a port from a new thread, and notify returns at once. Unlike the
 * connect notifier, it takes no lock.
 */
using System.Threading;

namespace Peldevel.Gallery.Devices.AuraConnection
{
	public class DisconnectionNotifier
	{
		private IAcceptAuraConnection target;
        private Port p;
		public DisconnectionNotifier(IAcceptAuraConnection _target,Port _p)
		{
            target = _target;
            p = _p;
		}
        public void notify()
        {
            Thread notify = new Thread(new ThreadStart(notifyWork));
            notify.Name = "Aura disconnect notify";
            notify.Start();

        }

        private void notifyWork()
        {
            target.auraDisconnect(p);
        }

	}
}
