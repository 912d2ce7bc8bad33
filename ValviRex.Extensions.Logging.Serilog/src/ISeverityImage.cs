namespace ValviRex.Extensions.Logging.Serilog.Sinks.Internal
{
	/// <summary>
	/// The image a view shows for a severity; the sink itself sets none.
	/// </summary>
	public interface ISeverityImage
	{
	}
}
