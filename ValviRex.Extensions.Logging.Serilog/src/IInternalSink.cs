/*
 * Serilog sink contract that also raises EntryAdded and lets callers read or clear its entries.
 */
using System;
using System.Collections.Generic;
using Serilog.Core;

namespace ValviRex.Extensions.Logging.Serilog.Sinks.Internal
{
	public interface IInternalSink : ILogEventSink
	{
		event EventHandler<InternalLogEventArgs> EntryAdded;

		void Clear();

		IEnumerable<InternalLogEvent> GetEntries();
	}
}
