/*
 * Runs three demonstrations in turn. First, Serilog events go into an internal sink and are
 * printed back. Next, a VT100 decoder feeds text and control sequences to a printing client. Last,
 * WMI scope and searcher helpers run under a principal given the Maintainer role. Each part stands
 * alone, but the principal must be set before the WMI helpers are called, because the tests show
 * that they refuse any other role.
 */
using System;
using System.Drawing;
using System.Security.Principal;
using System.Text;
using System.Threading;
using CytaTro.Server.DraroTec;
using DraroTec.ManagementEndpoint.Module.Helper;
using Serilog;
using ValviRex.Ansi.Decoder.Implementations;
using ValviRex.Ansi.Decoder.Interfaces;
using ValviRex.Core.Collections;
using ValviRex.Extensions.Logging.Serilog.Sinks.Internal;

// ValviRex.Extensions.Logging.Serilog: a Serilog logger writes to the internal sink, which keeps the newest entries.
var sink = new InternalSink(10, RollingOrder.OldestFirst);
var logger = new LoggerConfiguration().WriteTo.InternalSink(sink).CreateLogger();
// Attaches two context properties to this one event before it reaches the sink.
logger.ForContext("Scope", "Startup").ForContext("__Category", "Example").Information("Loaded settings\nfrom the command line");
try
{
    // The exception is thrown and caught rather than just created, so it carries a stack trace
    // when it is logged.
    throw new InvalidOperationException("Disk not ready");
}
catch (Exception exception)
{
    logger.Error(exception, "Could not read the disk");
}
foreach (var entry in sink.GetEntries())
{
    Console.WriteLine($"[{entry.Severity}] {entry.Category} {entry.Message}");
    foreach (var line in entry.Details) Console.WriteLine($"    details: {line}");
    // Only the first exception element is printed. The length check skips entries that have none.
    if (entry.Exception.Length > 0) Console.WriteLine($"    exception: {entry.Exception[0]}");
}

// ValviRex.Ansi.Decoder.Implementations: a VT100 decoder hands text and sequences to a subscribed client.
var decoder = VT100Decoder.Create();
decoder.Subscribe(new PrintingClient());
// The input mixes plain text with control sequences: ESC[5n is the VT100 device status request,
// and ESC c is the full reset.
decoder.Input(Encoding.ASCII.GetBytes("login: \u001b[5n\u001b[3;24;80t\u001b[1;10;20tready\u001bc"));

// CytaTro.Server.DraroTec + DraroTec: the WMI helpers, for a caller holding the Maintainer role.
Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("operator"), new[] { SecurityLevel.Maintainer.ToString() });
var request = new DraroTecRequest { Computer = "SERVER01", Username = "CONTOSO\\admin", Credentials = "secret" };
// The tests show that {0} is filled with the request's Computer, giving \\SERVER01\root\cimv2
// here.
var scope = ManagementObjectFactory.CreateScope(request, "\\\\{0}\\root\\cimv2");
// As the tests check, CONTOSO\admin yields user admin, authority ntlmdomain:CONTOSO and a
// 20-second timeout.
Console.WriteLine($"scope {scope.Path}: user {scope.Options.Username}, authority {scope.Options.Authority}, timeout {scope.Options.Timeout}, {scope.Options.Authentication}, {scope.Options.Impersonation}");
var searcher = ManagementObjectFactory.CreateSearcher(request, "SELECT * FROM Win32_Service", "\\\\{0}\\root\\cimv2");
Console.WriteLine($"searcher: {searcher.Query.QueryString}");
// A reading of 12:00 at an offset of +60 minutes prints as 11:00 UTC.
Console.WriteLine($"CIM date 20231001120000.000000+060 is {WmiHelper.ParseCIM_DATETIME("20231001120000.000000+060"):u}");

class PrintingClient : IVT100DecoderClient
{
    public void Characters(char[] characters) => Console.WriteLine($"text: {new string(characters)}");
    /// <summary>
    /// Prints the first byte as the text ESC and decodes the rest, so it relies on every reply
    /// starting with the escape byte.
    /// </summary>
    public void SendData(byte[] data) => Console.WriteLine($"reply: ESC{Encoding.ASCII.GetString(data, 1, data.Length - 1)}");
    public void TerminalReset() => Console.WriteLine("reset");
    public string GetDeviceAttributes(IVT100Decoder decoder) => "";
    public DeviceStatus GetDeviceStatus(IVT100Decoder decoder) => DeviceStatus.Ok;
    public void OnTerminalSize(IVT100Decoder decoder, Size size) => Console.WriteLine($"size: {size.Width} x {size.Height}");
    public void OnTerminalSetPosition(IVT100Decoder decoder, Point position) => Console.WriteLine($"position: {position.X}, {position.Y}");
}
