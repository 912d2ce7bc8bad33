namespace DraroTec.ManagementEndpoint;

/// <summary>
/// Placeholder for this part's hidden string table. The owner wants the hidden strings left
/// undecoded, so it holds no texts and every lookup fails.
/// </summary>
internal static class cchcq
{
    internal static string okpem(int id)
    {
        throw new NotSupportedException("The hidden string table is not decoded in this build.");
    }
}
