/*
 * A Serilog configuration extension that registers an IInternalSink, with a minimum level and an
 * optional level switch.
 */
using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace ValviRex.Extensions.Logging.Serilog.Sinks.Internal
{
	public static class InternalSinkExtensions
	{
		private const string DefaultLogEntryTemplate = "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}";

		/// <summary>
		/// Throws ArgumentNullException when sinkConfiguration or outputTemplate is null. When
		/// minimumLevel is left out, Verbose is used, so every level is passed through.
		/// </summary>
		public static LoggerConfiguration InternalSink(this LoggerSinkConfiguration sinkConfiguration, IInternalSink internalSink, LogEventLevel minimumLevel = LogEventLevel.Verbose, string outputTemplate = DefaultLogEntryTemplate, LoggingLevelSwitch levelSwitch = null)
		{
			if (sinkConfiguration == null)
			{
				throw new System.ArgumentNullException(nameof(sinkConfiguration));
			}
			if (outputTemplate == null)
			{
				throw new System.ArgumentNullException(nameof(outputTemplate));
			}
			// Only the sink, minimumLevel and levelSwitch are handed to Serilog. When a
			// levelSwitch is supplied, Serilog uses it in place of minimumLevel.
			return sinkConfiguration.Sink(internalSink, minimumLevel, levelSwitch);
		}
		
	}
}
