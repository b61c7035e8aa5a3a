/*
 * Tests of the logging library: Logger domains and write levels, LoggerChain, and the Log and
 * TraceLog attributes that intercept calls on context-bound objects. Every scenario runs through
 * Run, which captures both console output and the log file and then clears them, so each test sees
 * only its own lines. One test writes its own configuration file and reads loggers inside a
 * separate application domain.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Peldevel.Gallery.Logging;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Calls on this object can be intercepted because it derives from ContextBoundObject. Each
	/// MethodLog template names arguments in braces, uses {return} for the result, and uses
	/// {errorType} and {errorMessage} for a thrown exception.
	/// </summary>
	[Log]
	public class LoggedAdder:ContextBoundObject
	{
		[MethodLog(LoggingLevel.Normal, "adding {a} and {b}", "sum {return}")]
		public int Add(int a, int b)
		{
			return a + b;
		}

		[MethodLog(LoggingLevel.Normal, "finding [{name}]", "found [{return}]", "failed: {errorType} {errorMessage}")]
		public string Find(string name)
		{
			if(name == "")
				throw new ArgumentException("empty name");
			return null;
		}
	}

	/// <summary>
	/// Add carries no attribute of its own, yet the class-level TraceLog still traces its calls.
	/// </summary>
	[TraceLog]
	public class TracedAdder:ContextBoundObject
	{
		public int Add(int a, int b)
		{
			return a + b;
		}
	}

	// The domains come from the program's Logger section (its App.config, Tests.dll.config here).
	public class LoggingTests
	{
		static readonly string LogFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "RetailGalleryIII.log");

		/// <summary>
		/// Console text and file text are joined into one string. The console is restored and the
		/// file deleted even if the action throws, so the next run starts without old lines.
		/// </summary>
		static string Run(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
				return output + (File.Exists(LogFile) ? File.ReadAllText(LogFile) : "");
			}
			finally
			{
				Console.SetOut(console);
				File.Delete(LogFile);
			}
		}

		[Fact]
		public void LoggerWritesWithinItsDomainsLevel()
		{
			// Under this configuration, a domain name that is not configured falls back to the
			// File domain.
			Assert.Equal("File", Logger.DefaultLogger.DomainName);
			Assert.Equal("File", new Logger("NoSuchDomain").DomainName);
			string log = Run(() =>
			{
				new Logger("File").writeLine("normal line");
				// The File domain's write level is below Verbose, so only the first line reaches
				// the log. Changing DomainName after construction sends the third logger's text to
				// the console.
				new Logger("File", LoggingLevel.Verbose).writeLine("verbose line");
				Logger console = new Logger("File", LoggingCode.Error, LoggingLevel.Verbose);
				console.DomainName = "Console";
				console.write("console text");
			});
			Assert.Contains("<LE><TextLogEntry>[Message][", log);
			Assert.Contains("normal line", log);
			Assert.DoesNotContain("verbose line", log);
			Assert.Contains("console text", log);
		}

		[Fact]
		public void LoggerChainWritesToEachDomain()
		{
			// The chain writes once per domain, so splitting on the text gives three parts: two
			// occurrences.
			string log = Run(() => new LoggerChain("Console", new LoggerChain("File")).Write(LoggingLevel.Normal, "chained"));
			Assert.Equal(2, log.Split(new[] {"chained"}, StringSplitOptions.None).Length - 1);
		}

		[Fact]
		public void MethodLogWritesBeforeAndAfterTexts()
		{
			// MessageLogger is static, so it is saved and restored to leave other tests
			// unaffected.
			Logger previous = MethodLoggingSink.MessageLogger;
			MethodLoggingSink.MessageLogger = new Logger("File");
			try
			{
				LoggedAdder adder = new LoggedAdder();
				string log = Run(() => Assert.Equal(5, adder.Add(2, 3)));
				Assert.Contains("adding 2 and 3", log);
				Assert.Contains("sum 5", log);
				Assert.Contains("Method Add executed in", log);
				// A null argument and a null result both render as empty text in the templates.
				log = Run(() => Assert.Null(adder.Find(null)));
				Assert.Contains("finding []", log);
				Assert.Contains("found []", log);
				log = Run(() => Assert.Throws<ArgumentException>(() => adder.Find("")));
				// When the method throws, the failure template is written and the after-text is
				// not.
				Assert.Contains("failed: System.ArgumentException empty name", log);
				Assert.DoesNotContain("found", log);
			}
			finally
			{
				MethodLoggingSink.MessageLogger = previous;
			}
		}

		[Theory]
		[InlineData("")]
		[InlineData(" defaultDomain=\"Missing\"")]
		public void LoggersWorkWithoutAListedDefaultDomain(string attribute)
		{
			// The configuration lists only a Console domain. It gives either no defaultDomain at
			// all or one that names a domain that is not listed.
			string config = Path.GetTempFileName();
			File.WriteAllText(config, "<configuration><configSections><section name=\"Logger\" type=\"Peldevel.Gallery.Logging.Configuration.LogSettings, PeldevelGalleryLogging\" /></configSections>"
				+ "<Logger><LoggerSettings" + attribute + " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><LogDomains><LogDomain name=\"Console\">"
				+ "<StorageProvider xsi:type=\"ConsoleStorageProvider\" /><WriteLevel>Verbose</WriteLevel></LogDomain></LogDomains></LoggerSettings></Logger></configuration>");
			// Configuration is read per application domain, so a new domain is created with this
			// file for the loggers to see it.
			AppDomain domain = AppDomain.CreateDomain("Logging", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
			try
			{
				domain.DoCallBack(NameLoggers);
				// The listed domain keeps its name. The unlisted one falls back to Default when no
				// usable default domain is given.
				Assert.Equal("Console Default", domain.GetData("names"));
			}
			finally
			{
				// The domain is unloaded before its configuration file is deleted.
				AppDomain.Unload(domain);
				File.Delete(config);
			}
		}

		/// <summary>
		/// Runs inside the created domain. The two names go back to the test as one string through
		/// SetData and GetData.
		/// </summary>
		static void NameLoggers()
		{
			AppDomain.CurrentDomain.SetData("names", new Logger("Console").DomainName + " " + new Logger("Other").DomainName);
		}

		[Fact]
		public void TraceLogTracesEachCall()
		{
			TracedAdder adder = new TracedAdder();
			string log = Run(() => adder.Add(2, 3));
			// A trace line names the full type and method, followed by an opening parenthesis.
			Assert.Contains("[TRACE] Tests.TracedAdder.Add (", log);
		}
	}
}
