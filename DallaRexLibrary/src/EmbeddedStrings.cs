/*
 * Serves strings by integer id from an embedded resource, which is loaded into a dictionary once,
 * on the first Get.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class EmbeddedStrings
{
    private delegate string NameDecoder(int key);

    private sealed class Table
    {
        private static readonly NameDecoder ResourceNameDecoder;

        public static readonly Table Instance;

        private Dictionary<int, string> entries;

        static Table()
        {
            ResourceNameDecoder = DecodeResourceName;
            Instance = new Table();
        }

        private Table()
        {
            MemoryStream memoryStream = ichjt.netpz(typeof(Table).GetTypeInfo().Assembly.GetManifestResourceStream(ResourceNameDecoder(0)));
            long length = memoryStream.Length;
            BinaryReader binaryReader = new BinaryReader(memoryStream);
            entries = new Dictionary<int, string>();
            while (memoryStream.Position < length)
            {
                // Each id is the entry's byte offset plus 5, XORed with 4949; offset 0 gives 4944.
                // The position is read before ReadString advances it.
                entries.Add(((int)memoryStream.Position + 5) ^ 4949, binaryReader.ReadString());
            }
        }

        public string Lookup(int id)
        {
            // An unknown id throws KeyNotFoundException.
            return entries[id];
        }
    }

    public static string Get(int id)
    {
        return Table.Instance.Lookup(id);
    }

    public static string DecodeResourceName(int key)
    {
        char[] characters = ":\u0005\u0003&".ToCharArray();
        int index = characters.Length;
        while (--index >= 0)
        {
            characters[index] = (char)(characters[index] ^ 112 ^ key);
        }
        return new string(characters);
    }
}
