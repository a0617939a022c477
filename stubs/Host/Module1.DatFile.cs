// Stand-in for the host's fixture .dat reader functions: a plain text file, one entry a line.
using System.IO;

static internal unsafe partial class Module1
{
    /// <summary>A reader of the fixture files in the directory: the system file fixture.dat and the user file userfixture.dat.</summary>
    internal static ReadWriteDatFile* NewReadWriteDatFile(string i_Directory)
    {
        ReadWriteDatFile* datFile = (ReadWriteDatFile*)@new((ulong)sizeof(ReadWriteDatFile));
        DatFileEntries.Add(datFile, Path.Combine(i_Directory ?? "", "fixture.dat"), Path.Combine(i_Directory ?? "", "userfixture.dat"));
        return datFile;
    }

    /// <summary>Forgets the entries read so far.</summary>
    internal static void InitializeDatFile(ReadWriteDatFile* i_pDatFile)
    {
        DatFileEntries entries = DatFileEntries.Find(i_pDatFile);
        if (entries != null)
        {
            entries.Entries.Clear();
        }
    }

    /// <summary>Adds the system file's entries; false when the reader or the file is missing.</summary>
    internal static bool ParseSystemDatFile(ReadWriteDatFile* i_pDatFile)
    {
        DatFileEntries entries = DatFileEntries.Find(i_pDatFile);
        return entries != null && ReadDatFileEntries(entries.SystemDatFile, entries);
    }

    /// <summary>Adds the user file's entries; a missing user file adds none.</summary>
    internal static void ParseUserDatFile(ReadWriteDatFile* i_pDatFile)
    {
        DatFileEntries entries = DatFileEntries.Find(i_pDatFile);
        if (entries != null)
        {
            ReadDatFileEntries(entries.UserDatFile, entries);
        }
    }

    /// <summary>The index of the entry after index (the first one for a negative index), or -1 past the last.</summary>
    internal static int GetNextDatFileEntry(ReadWriteDatFile* i_pDatFile, int index)
    {
        DatFileEntries entries = DatFileEntries.Find(i_pDatFile);
        int next = index < 0 ? 0 : index + 1;
        return entries != null && next < entries.Entries.Count ? next : -1;
    }

    private static bool ReadDatFileEntries(string i_Path, DatFileEntries o_Entries)
    {
        if (string.IsNullOrEmpty(i_Path) || !File.Exists(i_Path))
        {
            return false;
        }
        foreach (string line in File.ReadAllLines(i_Path))
        {
            if (line.Trim().Length != 0)
            {
                o_Entries.Entries.Add(line.Trim());
            }
        }
        return true;
    }
}
