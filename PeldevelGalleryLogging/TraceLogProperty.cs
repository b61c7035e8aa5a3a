/*
 * Context property added by TraceLogAttribute. It accepts any new context, does nothing at freeze,
 * and puts a TraceLoggingSink in front of the next server context sink.
 */
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for TraceLogProperty.
	/// </summary>
	public class TraceLogProperty:IContextProperty, IContributeServerContextSink
	{
		public TraceLogProperty()
		{
		}
		
		public string Name{
			get{ return "TraceLogProperty";}
		}
		
		public bool IsNewContextOK(Context newCtx){
			return true;
		}
		
		public void Freeze(Context newContext){}
		
		public IMessageSink GetServerContextSink(IMessageSink nextSink){
			return new TraceLoggingSink(nextSink);
		}
	}
}
