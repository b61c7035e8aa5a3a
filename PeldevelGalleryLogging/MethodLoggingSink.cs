/*
 * Message sink that logs synchronous method calls carrying MethodLogAttribute. Before forwarding,
 * it prints the call time and the before text to the console for each such attribute. Afterwards
 * it writes the elapsed time through the static MessageLogger and prints the after or error text
 * of the last attribute found. MessageLogger is shared by all sinks and has to be set before an
 * attributed call returns. Other calls and non-call messages pass straight through.
 */
using System;
using System.Runtime.Remoting.Messaging;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for MethodLogginSink.
	/// </summary>
	public class MethodLoggingSink:IMessageSink
	{
		private static Logger logger;
		public static Logger MessageLogger
		{
			get
			{
				return logger;
			}
			set
			{
				logger = value;
			}
		}
		
		
		IMessageSink next;
		
		public MethodLoggingSink(IMessageSink next)
		{
			this.next = next;
		}
		
		public IMessage SyncProcessMessage(IMessage msg){
		// Taken before the attribute scan, so the elapsed time includes that scan.
		System.DateTime start = DateTime.Now;
			if(msg is IMethodCallMessage){
				IMethodCallMessage call = (IMethodCallMessage)msg;
				MethodLogAttribute attribute = null;
				foreach(object o in call.MethodBase.GetCustomAttributes(true))
				{
					if(o is MethodLogAttribute)
					{
						attribute = (MethodLogAttribute)o;
						Console.WriteLine(call.MethodName + " called at " + DateTime.Now.ToString());
						// A null template prints an empty line.
						Console.WriteLine(attribute.BeforeString(call));
					}
				}
				IMessage ret = next.SyncProcessMessage(msg);
				if(ret is IMethodReturnMessage && attribute != null)
				{
					IMethodReturnMessage returnMessage = (IMethodReturnMessage)ret;
					logger.writeLine("Method " + returnMessage.MethodName + " executed in " + (DateTime.Now - start).ToString());
					Console.WriteLine(returnMessage.Exception != null ? attribute.ErrorString(returnMessage) : attribute.AfterString(returnMessage));
				}
				return ret;
			}
			
			else{
				return next.SyncProcessMessage(msg);
			} 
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
