/*
 * Context attribute that gives each new instance a fresh context holding TraceLogProperty, so
 * TraceLoggingSink traces every incoming call.
 */
using System;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Activation;

namespace Peldevel.Gallery.Logging
{
	[AttributeUsage(AttributeTargets.All)]
	public class TraceLogAttribute:Attribute, IContextAttribute
	{
		public TraceLogAttribute(){}
		
		public void GetPropertiesForNewContext(IConstructionCallMessage msg){
			TraceLogProperty prop = new TraceLogProperty();
			msg.ContextProperties.Add(prop);
		}
		
		public bool IsContextOK(Context ctx, IConstructionCallMessage msg){
			return false;
		}
	}
}
