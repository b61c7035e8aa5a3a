/*
 * Static slots where ensureSetup records the two most recent session IDs, alternating according to
 * _session.
 */
namespace Peldevel.Gallery.RemoteUpdate.Client
{
	public class mySessionIDs
	{
		public static bool _session = false;
		public static string mySessionID1=string.Empty;
		public static string mySessionID2=string.Empty;
	}

}
