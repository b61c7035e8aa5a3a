/*
 * Sink that prints one console line per synchronous method call before forwarding it, in the form
 * "[TRACE] Type.Method (start time)". Non-call messages are forwarded without a line, and replies
 * pass back unchanged.
 */
using System;
using System.Runtime.Remoting.Messaging;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for TraceLoggingSink.
	/// </summary>
	public class TraceLoggingSink:IMessageSink
	{
		IMessageSink next;
		
		public TraceLoggingSink(IMessageSink next)
		{
			this.next = next;
		}
		
		public IMessage SyncProcessMessage(IMessage msg){
			DateTime start = DateTime.Now;
			if(msg is IMethodCallMessage){
				IMethodCallMessage call = (IMethodCallMessage)msg;
				Console.WriteLine("[TRACE] " + call.MethodBase.DeclaringType + "." + call.MethodName + " (" + start.ToString() + ")");
			}
			return next.SyncProcessMessage(msg);
		}


		
		public IMessageSink NextSink{
			get{return next;}
		}
		
		/// <summary>
		/// Asynchronous messages are not forwarded; null is returned.
		/// </summary>
		public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink){
			return null;
		}
	}
}
