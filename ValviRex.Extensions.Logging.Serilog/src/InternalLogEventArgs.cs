/*
 * Event arguments that carry one converted log entry to EntryAdded handlers.
 */
using System;

namespace ValviRex.Extensions.Logging.Serilog.Sinks.Internal
{
	public class InternalLogEventArgs : EventArgs
	{
		public InternalLogEvent InternalLogEvent { get; }
		
		public InternalLogEventArgs(InternalLogEvent internalLogEvent)
		{
			this.InternalLogEvent = internalLogEvent;
		}
	}
}
