/*
 * Lazily creates one shared Wrapper under a lock, so concurrent first calls still produce a single
 * instance for every caller.
 */
using FTCOMM_Wrapper;

namespace Peldevel.Gallery.Devices
{
	class WrapperFactory
	{
		private WrapperFactory() { }
		private static Wrapper wrapper = null;
		private static object LockObject = new object();

		public static Wrapper GetWrapper()
		{
			lock (LockObject)
			{
				if (wrapper == null) wrapper = new Wrapper();
				return wrapper;
			}

		}
	}
}
