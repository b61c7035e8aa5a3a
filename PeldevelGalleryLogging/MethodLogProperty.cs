/*
 * Context property added by LogAttribute. When the runtime builds the server context chain, it
 * places a MethodLoggingSink in front of the next sink. Every new context is accepted, and nothing
 * happens at freeze.
 */
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for MethodLogProperty.
	/// </summary>
	public class MethodLogProperty:IContextProperty, IContributeServerContextSink
	{
		public MethodLogProperty()
		{
		}
		
		public string Name{
			get{ return "MethodLogProperty";}
		}
		
		public bool IsNewContextOK(Context newCtx){
			return true;
		}
		
		public void Freeze(Context newContext){}
		
		public IMessageSink GetServerContextSink(IMessageSink nextSink){
			return new MethodLoggingSink(nextSink);
		}
	}
}
