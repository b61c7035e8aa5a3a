/*
 * Calls auraConnect on an IAcceptAuraConnection from a new named thread, so notify returns without
 * waiting for the receiver.
 */
using System.Threading;

namespace Peldevel.Gallery.Devices.AuraConnection
{
	public class ConnectionNotifier
	{
        private IAcceptAuraConnection target;
        private Port p;
		public ConnectionNotifier(IAcceptAuraConnection _target,Port _p)
		{
            target = _target;
            p = _p;
		}
        /// <summary>
        /// The lock is static, so it covers every instance, but it only serialises starting
        /// threads. The auraConnect calls can still overlap.
        /// </summary>
        private static object lockObject = new object();
        public void notify()
        {
            lock (lockObject)
            {

                Thread notify = new Thread(new ThreadStart(notifyWork));
                notify.Name = "Aura connect notify";
                notify.Start();
            }

        }

        private void notifyWork()
        {
            target.auraConnect(p);
        }
	}
}
