/*
 * Holds the process-wide credentials that ObjectSecurityClientChannelSink copies into each
 * outgoing message.
 */
namespace Peldevel.Gallery.RemoteUpdate.Client
{
	/// <summary>
	/// Summary description for UpdateClientContext.
	/// </summary>
	public class UpdateClientContext
	{
		public static string UserName = "";
		public static string Password = "";

		public UpdateClientContext()
		{
		}
	}
}
