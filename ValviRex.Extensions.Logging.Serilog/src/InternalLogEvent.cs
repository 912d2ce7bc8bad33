/*
 * Turns a Serilog LogEvent into a flat record of level, local and UTC time, category, message,
 * detail lines, exception lines, an optional GUID, extra properties and key-value pairs parsed
 * from a JSON string property. The constructor does all the work through private static helpers
 * that look up properties by reserved names beginning with "__". Missing or unreadable values
 * become empty strings or empty arrays, and the HasNo flags are set from those arrays once they
 * are filled. Label texts are static and shared by every instance, reached through instance
 * getters that JSON serialization skips. The parameterless constructor leaves every value null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Serilog.Events;

namespace ValviRex.Extensions.Logging.Serilog.Sinks.Internal
{
	public class InternalLogEvent
	{
		public static string SeverityLabelText { get; set; }

		[JsonIgnore]
		public string SeverityLabel => SeverityLabelText;
		
		public static string CategoryLabelText { get; set; }

		[JsonIgnore]
		public string CategoryLabel => CategoryLabelText;
		
		public static string TimeStampLabelText { get; set; }

		[JsonIgnore]
		public string TimeStampLabel => TimeStampLabelText;
		
		public static string MessageLabelText { get; set; }

		[JsonIgnore]
		public string MessageLabel => MessageLabelText;
		
		public static string DetailsLabelText { get; set; }

		[JsonIgnore]
		public string DetailsLabel => DetailsLabelText;
		
		public static string ExceptionLabelText { get; set; }

		[JsonIgnore]
		public string ExceptionLabel => ExceptionLabelText;
		
		public static string PropertiesLabelText { get; set; }

		[JsonIgnore]
		public string PropertiesLabel => PropertiesLabelText;
		
		[JsonIgnore]
		public LogEvent LogEvent { get; }

		public LogEventLevel? Severity { get; set; }
		
		[JsonIgnore]
		public ISeverityImage SeverityImage { get; set; }

		public DateTime? TimeStamp { get; set; }
		
		public DateTime? TimeStampUtc { get; set; }
		
		public string Category { get; set; }
		
		public string Message { get; set; }

		public Guid? Identifier { get; set; }

		public string[] Details { get; set; }

		public string[] Exception { get; set; }

		public KeyValuePair<string, object>[] RoyalObjectProperties { get; set; }

		public KeyValuePair<string, object>[] AdditionalProperties { get; set; }
		
		public bool? HasNoDetails { get; set; }
		
		public bool? HasNoException { get; set; }
		
		public bool? HasNoProperties { get; set; }
		
		public bool? HasNoRoyalObject { get; set; }
		
		public InternalLogEvent() {
		}

		public InternalLogEvent(LogEvent logEvent)
		{
			LogEvent = logEvent;
			Severity = logEvent.Level;
			TimeStamp = logEvent.Timestamp.LocalDateTime;
			TimeStampUtc = logEvent.Timestamp.UtcDateTime;

			Category = ParseCategory(logEvent) ?? string.Empty;

			var scopeText = string.Empty;
			if (logEvent.Properties.TryGetValue("Scope", out var scope))
			{
				// Uses the property's rendered text with the quotes removed and a trailing space
				// added, so a string scope "req" makes the message start with "req ".
				scopeText = scope.ToString().Replace("\"", "") + " ";
			}

			var messageText = scopeText + logEvent.RenderMessage();

			var messageTextLines = ConvertToLines(messageText);
			// A one-line message is kept whole. A multi-line message puts its first line in
			// Message and every line, the first included, in Details ahead of the "__Details"
			// lines. For example, "a\nb" gives Message "a" and Details ["a","b"].
			if (messageTextLines.Length < 2)
			{
				Message = messageText;
				Details = ConvertToLines(GetLogEventPropertyStringValue(GetPropertyValue(logEvent, "__Details")));
			}
			else
			{
				var firstLogEventLine = messageTextLines.FirstOrDefault();
				
				Message = string.IsNullOrWhiteSpace(firstLogEventLine) ? "[No Message]" : firstLogEventLine;
				Details = messageTextLines.Concat(ConvertToLines(GetLogEventPropertyStringValue(GetPropertyValue(logEvent, "__Details")))).ToArray();
			}

			Identifier = GetLogEventPropertyGuidValue(GetPropertyValue(logEvent, "__Identifier"));

			// Details is never null here, because ConvertToLines returns an empty array for null
			// or blank text.
			HasNoDetails = Details.Length == 0;

			Exception = ConvertToLines(logEvent.Exception?.ToString());
			// Based on the exception object itself, not on how many lines it rendered to.
			HasNoException = logEvent.Exception == null;

			AdditionalProperties = ParseProperties(logEvent);
			HasNoProperties = AdditionalProperties.Length == 0;

			RoyalObjectProperties = ParseRoyalObject(logEvent);
			HasNoRoyalObject = RoyalObjectProperties.Length == 0;
		}

		/// <summary>
		/// The alternation lists \r\n first, so a CRLF pair turns into one "\n" instead of two.
		/// </summary>
		private static readonly Regex NewLineNormalizerRegex = new Regex($"({string.Join("|", "\r\n", "\r", "\n")})", RegexOptions.Compiled);

		private static string[] ConvertToLines(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return Array.Empty<string>();
			}

			// Empty lines are kept: "a\r\n\r\nb" gives ["a","","b"], and a trailing newline adds a
			// final "".
			return NewLineNormalizerRegex.Replace(text, _ => "\n").Split('\n');
		}

		private static LogEventPropertyValue GetPropertyValue(LogEvent logEvent, string name)
		{
			return logEvent.Properties.TryGetValue(name, out var value) ? value : null;
		}

		private static string GetLogEventPropertyStringValue(LogEventPropertyValue logEventPropertyValue)
		{
			// String scalars come back raw, without the quotes that the Serilog rendering adds.
			// Other values use ToString, and null gives "".
			if (logEventPropertyValue is ScalarValue scalarValue && scalarValue.Value is string)
			{
				return scalarValue.Value as string;
			}

			return logEventPropertyValue?.ToString() ?? string.Empty;
		}

		private static Guid? GetLogEventPropertyGuidValue(LogEventPropertyValue logEventPropertyValue)
		{
			if (logEventPropertyValue is ScalarValue scalarValue && scalarValue.Value is Guid)
			{
				// Only a scalar that holds a Guid counts. A string that contains a GUID gives
				// null.
				return scalarValue.Value as Guid?;
			}

			return default;
		}

		private static string ParseCategory(LogEvent logEvent)
		{
			return GetLogEventPropertyStringValue(GetPropertyValue(logEvent, "__Category"));
		}

		private static KeyValuePair<string, object>[] ParseRoyalObject(LogEvent logEvent)
		{
			var royalObjectPropertyValue = GetPropertyValue(logEvent, "__RoyalObject");
			if (royalObjectPropertyValue == null)
			{
				return Array.Empty<KeyValuePair<string, object>>();
			}

			var royalObjectPropertyValueString = GetLogEventPropertyStringValue(royalObjectPropertyValue);
			
			if (string.IsNullOrWhiteSpace(royalObjectPropertyValueString))
			{
				return Array.Empty<KeyValuePair<string, object>>();
			}

			try
			{
				// Expects a JSON array of objects with Key and Value members; object-typed values
				// come back as JsonElement. JSON null and any parse error both give an empty
				// array.
				return System.Text.Json.JsonSerializer.Deserialize<KeyValuePair<string, object>[]>(royalObjectPropertyValueString) ?? Array.Empty<KeyValuePair<string, object>>();
			}
			catch
			{
				return Array.Empty<KeyValuePair<string, object>>();
			}
		}

		private static KeyValuePair<string, object>[] ParseProperties(LogEvent logEvent)
		{
			// Reserved keys are consumed elsewhere in this class. Scope and SourceContext are also
			// left out of the extra properties.
			var ignoredKeys = new[] { "__Details", "__RoyalObject", "__Category", "__Identifier", "Scope", "SourceContext" };

			// Leading underscores are trimmed, so "_UserId" is listed as "UserId", and each value
			// is reduced to its string form.
			return logEvent.Properties.Where(p => !ignoredKeys.Contains(p.Key)).Select(p => new KeyValuePair<string, object>(p.Key.TrimStart('_'), GetLogEventPropertyStringValue(p.Value))).ToArray();
		}
	}
}
