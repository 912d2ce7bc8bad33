using System;
using System.IO;

/// <summary>
/// Placeholder for the decoder of EmbeddedStrings' hidden resource. The owner wants the hidden
/// strings left undecoded, so this decodes nothing and the resource is not shipped.
/// </summary>
internal static class ichjt
{
    public static MemoryStream netpz(Stream stream)
    {
        throw new NotSupportedException("The hidden string table is not decoded in this build.");
    }
}
