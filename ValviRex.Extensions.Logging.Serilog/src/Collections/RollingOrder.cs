/*
 * Chooses whether rolling entries are listed newest-first or oldest-first.
 */
namespace ValviRex.Core.Collections
{
	public enum RollingOrder
	{
		NewestFirst,
		OldestFirst
	}
}
