/*
 * Builds ClientEncryptionChannelSink instances for a client channel's sink chain. CreateSink first
 * asks the next provider for its sink and then wraps it, so Next must be set before any sink is
 * created. The configuration properties and provider data passed to the constructor are ignored.
 */
using System.Collections;
using System.Runtime.Remoting.Channels;

namespace Peldevel.Gallery.RemoteUpdate.Client
{
	/// <summary>
	/// Summary description for ClientEncryptionChannelSinkProvider.
	/// </summary>
	public class ClientEncryptionChannelSinkProvider : IClientChannelSinkProvider
	{
		public ClientEncryptionChannelSinkProvider(IDictionary properties, ICollection providerData)
		{
		}

		#region IClientChannelSinkProvider Members

		public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
		{
			return new ClientEncryptionChannelSink(_nextProvider.CreateSink(channel, url, remoteChannelData));
		}

		IClientChannelSinkProvider _nextProvider;

		public IClientChannelSinkProvider Next
		{
			get
			{
				return _nextProvider;
			}
			set
			{
				_nextProvider = value;
			}
		}

		#endregion
	}
}
