// Stand-in for the state of the host's fixture .dat reader: its system and user file paths and the entries read, per reader address.
using System.Collections.Generic;

internal sealed unsafe class DatFileEntries
{
    private static readonly Dictionary<long, DatFileEntries> s_Readers = new Dictionary<long, DatFileEntries>();

    internal string SystemDatFile;
    internal string UserDatFile;
    /// <summary>The entries read so far: one a line, system file first.</summary>
    internal readonly List<string> Entries = new List<string>();

    /// <summary>The state of the reader, or null for a reader the stand-in does not know.</summary>
    internal static DatFileEntries Find(ReadWriteDatFile* i_pDatFile)
    {
        lock (s_Readers)
        {
            DatFileEntries entries;
            s_Readers.TryGetValue((long)i_pDatFile, out entries);
            return entries;
        }
    }

    internal static void Add(ReadWriteDatFile* i_pDatFile, string i_SystemDatFile, string i_UserDatFile)
    {
        lock (s_Readers)
        {
            s_Readers[(long)i_pDatFile] = new DatFileEntries { SystemDatFile = i_SystemDatFile, UserDatFile = i_UserDatFile };
        }
    }

    internal static void Remove(ReadWriteDatFile* i_pDatFile)
    {
        lock (s_Readers)
        {
            s_Readers.Remove((long)i_pDatFile);
        }
    }
}
