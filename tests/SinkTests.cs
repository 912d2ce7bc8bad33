/*
 * Checks that InternalSink keeps a bounded list of log events in the chosen order and honours
 * minimum levels and level switches. It also checks that null arguments are refused and that each
 * Serilog event is turned into display fields: message, detail lines, category, identifier,
 * exception lines and property lists.
 */
using System;
using System.Linq;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using ValviRex.Core.Collections;
using ValviRex.Extensions.Logging.Serilog.Sinks.Internal;
using Xunit;

namespace Tests
{
    public class SinkTests
    {
        /// <summary>
        /// Logs through a fresh ten-entry sink and returns its one entry; Single throws if the call
        /// stored none or more than one.
        /// </summary>
        private static InternalLogEvent Logged(Action<ILogger> log)
        {
            var sink = new InternalSink(10, RollingOrder.OldestFirst);
            log(new LoggerConfiguration().WriteTo.InternalSink(sink).CreateLogger());
            return sink.GetEntries().Single();
        }

        [Fact]
        public void LoggerKeepsTheNewestEntriesInOrder()
        {
            var sink = new InternalSink(2, RollingOrder.NewestFirst);
            var stored = false;
            // The handler overwrites stored on every event, so the assert checks that the entry
            // for "c" is already in the list when EntryAdded runs.
            sink.EntryAdded += (_, e) => stored = sink.GetEntries().Contains(e.InternalLogEvent);
            var logger = new LoggerConfiguration().WriteTo.InternalSink(sink).CreateLogger();
            logger.Information("a");
            logger.Information("b");
            logger.Information("c");
            Assert.True(stored);
            // With room for two and newest first, adding c pushes a off the end, leaving c then b.
            Assert.Equal(new[] { "c", "b" }, sink.GetEntries().Select(e => e.Message));
            sink.Clear();
            Assert.Empty(sink.GetEntries());
        }

        [Fact]
        public void OldestFirstDropsTheOldest()
        {
            var sink = new InternalSink(2, RollingOrder.OldestFirst);
            var logger = new LoggerConfiguration().WriteTo.InternalSink(sink).CreateLogger();
            logger.Information("a");
            logger.Information("b");
            logger.Information("c");
            // Oldest first keeps arrival order, so c's arrival drops a from the front, leaving b
            // then c.
            Assert.Equal(new[] { "b", "c" }, sink.GetEntries().Select(e => e.Message));
        }

        [Fact]
        public void MinimumLevelAndSwitchHoldBackLowerEvents()
        {
            var sink = new InternalSink(10, RollingOrder.OldestFirst);
            var levelSwitch = new LoggingLevelSwitch(LogEventLevel.Error);
            // The same sink is written twice: the Information minimum lets warning and error
            // through, and the Error switch lets only error through. So error is stored twice and
            // debug not at all.
            var logger = new LoggerConfiguration().MinimumLevel.Verbose()
                .WriteTo.InternalSink(sink, LogEventLevel.Information)
                .WriteTo.InternalSink(sink, levelSwitch: levelSwitch).CreateLogger();
            logger.Debug("debug");
            logger.Warning("warning");
            logger.Error("error");
            Assert.Equal(new[] { "warning", "error", "error" }, sink.GetEntries().Select(e => e.Message));
        }

        [Fact]
        public void NullArgumentsAreRefused()
        {
            var sink = new InternalSink(1, RollingOrder.OldestFirst);
            Assert.Throws<ArgumentNullException>(() => InternalSinkExtensions.InternalSink(null, sink));
            Assert.Throws<ArgumentNullException>(() => new LoggerConfiguration().WriteTo.InternalSink(sink, outputTemplate: null));
        }

        [Fact]
        public void EventIsMadeReadyForDisplay()
        {
            var id = Guid.NewGuid();
            var entry = Logged(l => l.ForContext("Scope", "Init").ForContext("__Category", "Net")
                .ForContext("__Identifier", id).ForContext("__User", "bob").ForContext("SourceContext", "x")
                .ForContext("__Details", "d1\r\nd2").ForContext("__RoyalObject", "[{\"Key\":\"a\",\"Value\":1}]")
                .Error(new InvalidOperationException("boom"), "first\nsecond"));
            // Scope is prefixed to the first message line, and in Details that line is followed by
            // the second message line and the __Details lines split at CRLF.
            Assert.Equal("Init first", entry.Message);
            Assert.Equal(new[] { "Init first", "second", "d1", "d2" }, entry.Details);
            Assert.Equal("Net", entry.Category);
            Assert.Equal(id, entry.Identifier);
            Assert.Contains("boom", entry.Exception[0]);
            Assert.False(entry.HasNoException);
            // Only __User is expected among the extra properties, with its prefix stripped; Scope,
            // SourceContext and the other double-underscore keys are not listed.
            Assert.Equal(new[] { "User:bob" }, entry.AdditionalProperties.Select(p => p.Key + ":" + p.Value));
            Assert.Equal("a", entry.RoyalObjectProperties.Single().Key);
            Assert.Equal("1", entry.RoyalObjectProperties.Single().Value.ToString());
        }

        [Fact]
        public void MissingOrBadValuesGiveEmptyViews()
        {
            // An identifier given as a string rather than a Guid is expected to give null, and
            // text that is not JSON gives no properties instead of an error.
            var entry = Logged(l => l.ForContext("__Identifier", Guid.NewGuid().ToString())
                .ForContext("__RoyalObject", "not json").Information("\nsecond"));
            // The message starts with a newline, so its first line is empty and the placeholder is
            // shown.
            Assert.Equal("[No Message]", entry.Message);
            Assert.Null(entry.Identifier);
            Assert.Equal(string.Empty, entry.Category);
            Assert.Empty(entry.RoyalObjectProperties);
            Assert.True(entry.HasNoRoyalObject);
            Assert.True(entry.HasNoException);
            Assert.Empty(entry.Exception);

            var plain = Logged(l => l.Information("one line"));
            Assert.Equal("one line", plain.Message);
            Assert.True(plain.HasNoDetails);
            Assert.True(plain.HasNoProperties);
        }
    }
}
