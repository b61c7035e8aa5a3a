/*
 * Adds the user name and password held in UpdateClientContext to the properties of every outgoing
 * message before handing it on. It works as an IMessageSink. SyncProcessMessage is the entry point
 * and requires the next sink to be an IMessageSink as well. The stream-based ProcessMessage
 * throws, and the async members do nothing.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.IO;

namespace Peldevel.Gallery.RemoteUpdate.Client
{
	public class ObjectSecurityClientChannelSink : BaseChannelSinkWithProperties, IClientChannelSink, IMessageSink
	{
		public ObjectSecurityClientChannelSink(IClientChannelSink next)
		{
			this._nextSink = next;
		}

		#region IMessageSink Members

		public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
		{
		}

		public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			throw new Exception("Should not call this method, this object is a message sink, call SyncProcessMessage");
		}
		public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream)
		{
		}
		
		#endregion

		public Stream GetRequestStream(IMessage msg, ITransportHeaders headers)
		{
			return null;
		}

		IClientChannelSink _nextSink;

		public IClientChannelSink NextChannelSink
		{
			get {return this._nextSink;}
		}

		#region IMessageSink Members

		public IMessage SyncProcessMessage(IMessage msg)
		{
			IMessageSink nextMsgSink = this._nextSink as IMessageSink;

			if(nextMsgSink == null)
				throw new Exception("Expecting the next sink in the chain to be an IMessageSink");
				
			// The values are read from the static fields at call time, so a change to
			// UpdateClientContext applies to the next call made through any sink.
			msg.Properties["ObjSec_UserName"] = UpdateClientContext.UserName;
			msg.Properties["ObjSec_Password"] = UpdateClientContext.Password;

			return nextMsgSink.SyncProcessMessage(msg);
		}

		public IMessageSink NextSink
		{
			// The cast throws InvalidCastException when the next channel sink is not also a
			// message sink.
			get {return (IMessageSink)this._nextSink;}
		}

		public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
		{
			return null;
		}

		#endregion
	}
}
