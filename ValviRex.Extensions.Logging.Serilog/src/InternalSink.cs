/*
 * A Serilog sink that converts each event to an InternalLogEvent, stores it in a RollingList built
 * from the constructor's size and order, then raises EntryAdded. GetEntries returns that list
 * itself, not a snapshot.
 */
using System;
using System.Collections.Generic;
using ValviRex.Core.Collections;
using Serilog.Core;
using Serilog.Events;

namespace ValviRex.Extensions.Logging.Serilog.Sinks.Internal
{
	public class InternalSink : IInternalSink, ILogEventSink
	{
		public event EventHandler<InternalLogEventArgs> EntryAdded;

		private readonly RollingList<InternalLogEvent> rollingList;

		public InternalSink(int size, RollingOrder order)
		{
			rollingList = new RollingList<InternalLogEvent>(size, order);
		}

		public void Clear()
		{
			rollingList.Clear();
		}

		public void Emit(LogEvent logEvent)
		{
			var internalLogEvent = new InternalLogEvent(logEvent);

			rollingList.Add(internalLogEvent);

			// Runs after the entry is stored, so a handler can already see it through GetEntries.
			// Handlers run on the thread that called Emit.
			EntryAdded?.Invoke(this, new InternalLogEventArgs(internalLogEvent));
		}

		public IEnumerable<InternalLogEvent> GetEntries()
		{
			return rollingList;
		}
	}
}
