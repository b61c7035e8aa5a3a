/*
 * Context attribute for context-bound classes that routes calls on each new instance through
 * MethodLoggingSink.
 */
using System;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for LogAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class LogAttribute:Attribute, IContextAttribute
	{
		public LogAttribute()
		{
		}
		
		public void GetPropertiesForNewContext(IConstructionCallMessage msg)
		{
			MethodLogProperty log = new MethodLogProperty();
			// Adding the property makes the runtime ask it for a server context sink, which is a
			// MethodLoggingSink.
			msg.ContextProperties.Add(log);
		}
		
		public bool IsContextOK(Context ctx, IConstructionCallMessage msg)
		{
			// Returning false makes every construction get a fresh context that carries the
			// property.
			return false;
		}
	}
}
