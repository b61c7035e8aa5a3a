/*
 * Builds ObjectSecurityClientChannelSink instances by wrapping the sink returned by the next
 * provider, so Next must be assigned before CreateSink is called. The arguments given to the
 * constructor by remoting configuration are accepted and ignored.
 */
using System.Collections;
using System.Runtime.Remoting.Channels;
using Peldevel.Gallery.RemoteUpdate.Shared;

namespace Peldevel.Gallery.RemoteUpdate.Client
{
	/// <summary>
	/// Summary description for ObjectSecurityClientChannelSinkProvider.
	/// </summary>
	public class ObjectSecurityClientChannelSinkProvider : IClientChannelSinkProvider
	{
		public ObjectSecurityClientChannelSinkProvider(IDictionary properties, ICollection providerData)
		{
		}

		#region IClientChannelSinkProvider Members

		public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
		{	return new ObjectSecurityClientChannelSink(_nextProvider.CreateSink(channel, url, remoteChannelData)); }

		IClientChannelSinkProvider _nextProvider;

		public IClientChannelSinkProvider Next
		{
			get { return _nextProvider; }
			set { _nextProvider = value; }
		}
		#endregion
	}
}
