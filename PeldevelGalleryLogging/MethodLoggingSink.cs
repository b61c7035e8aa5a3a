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
		System.DateTime start = DateTime.Now;
			if(msg is IMethodCallMessage){
				IMethodCallMessage m = (IMethodCallMessage)msg;
				MethodLogAttribute attribute = null;
				// When several attributes are present, all print their before text, but only the
				// last one is used for the after text.
				object[] atts = m.MethodBase.GetCustomAttributes(true);
				foreach(object o in m.MethodBase.GetCustomAttributes(true))
				{
					if(o is MethodLogAttribute)
					{
						attribute = (MethodLogAttribute)o;
						Console.WriteLine(m.MethodName + " called at " + DateTime.Now.ToString());
						Console.WriteLine(((MethodLogAttribute)o).BeforeString(m));
					}
				}
				// The call runs here; the time between start and the return is what gets reported.
				IMessage ret = next.SyncProcessMessage(msg);
				if(ret is IMethodReturnMessage && attribute != null)
				{
					IMethodReturnMessage t = (IMethodReturnMessage)ret;
					// Throws NullReferenceException if MessageLogger has not been set.
					logger.writeLine("Method " + t.MethodName + " executed in " + (DateTime.Now - start).ToString());
					Console.WriteLine(t.Exception != null ? attribute.ErrorString(t) : attribute.AfterString(t));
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
		/// Asynchronous calls are neither forwarded nor logged.
		/// </summary>
		public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink){
			return null;
		}

	}
}
