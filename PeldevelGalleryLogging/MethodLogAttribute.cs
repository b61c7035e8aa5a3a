/*
 * Describes messages logged around a method call. The before, after and error templates contain
 * {name} placeholders, which are filled from the call's arguments, plus "return" after a normal
 * return and "errorType" and "errorMessage" after an exception. A template left null gives a null
 * message. processString stores the lookup table in a field so that matchEval reads the values of
 * the call being formatted.
 */
using System;
using System.Collections;
using Peldevel.Gallery.Logging;
using System.Runtime.Remoting.Messaging;
using System.Text.RegularExpressions;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for MethodLogAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class MethodLogAttribute:Attribute
	{
		string before;
		string after;
		string error;
		LoggingLevel level;
		IDictionary env;
		
		public LoggingLevel Level
		{
			get
			{
				return level;
			}
		}
		
		public MethodLogAttribute(LoggingLevel level)
		{
			this.level = level;
		}
		
		public MethodLogAttribute(LoggingLevel level, string after)
		{
			this.level = level;
			this.after = after;
		}
		
		public MethodLogAttribute(LoggingLevel level, string before, string after)
		{
			this.level = level;
			this.after = after;
			this.before = before;
		}
		public MethodLogAttribute(LoggingLevel level, string before, string after, string error)
		{
			this.level = level;
			this.after = after;
			this.before = before;
			this.error = error;
		}
		
		public string BeforeString(IMethodCallMessage call)
		{
			if(before == null)
				return null;
			IDictionary env = getEnv(call);
			return processString(before, env);
		}
		
		public string AfterString(IMethodReturnMessage call)
		{
			if(after == null)
				return null;
			IDictionary env = getEnv(call);
			env.Add("return", call.ReturnValue);
			return processString(after, env);
		}
		
		public string ErrorString(IMethodReturnMessage call)
		{
			if(error == null)
				return null;
			IDictionary env = getEnv(call);
			if(call.Exception != null)
			{
				env.Add("errorType", call.Exception.GetType());
				env.Add("errorMessage", call.Exception.Message);
				return processString(error, env);
			}
			else
				throw new ApplicationException("Tried to log nonexistent exception");
		}
		
		private IDictionary getEnv(IMethodMessage meth)
		{
			// Keys are parameter names, mapped to the values passed in the call message.
			Hashtable ht = new Hashtable();
			for(int count = 0; count < meth.ArgCount; count++)
			{
				ht.Add(meth.GetArgName(count), meth.GetArg(count));
			}
			return ht;
		}
			
		private string processString(string s, IDictionary env)
		{
			this.env = env;
			// [A-z] spans the ASCII range from A to z, so underscores and a few bracket characters
			// also match; an empty "{}" matches too.
			string PATTERN = @"{([A-z]|[0-9])*}";
			return Regex.Replace(s, PATTERN, new MatchEvaluator(matchEval));
		}
		
		private string matchEval(Match m)
		{
			string ret;
			// Strips the braces, so "{id}" gives "id". Example: the template "Saving {id}" with
			// argument id = 7 yields "Saving 7", and "{x}" with no such argument yields "Not
			// found: {x}".
			string name = m.ToString().Substring(1, m.ToString().Length - 2);
			if(env.Contains(name))
			{
				// A null value (argument or return) gives an empty text.
				ret = Convert.ToString(env[name]);
			}
			else
			{
				ret = "Not found: " + m.ToString();
			}
			return ret;
		}
	}
}
