// Stand-in for the toolkit's group of entries that a summary viewer shows for a command.
using System.Collections.Generic;

namespace CytaVik.PCDMIS
{
    public class PCDMISSummaryGroup
    {
        /// <summary>The entries of the group, in the order shown.</summary>
        public List<PCDMISSummaryEntry> Entries { get; } = new List<PCDMISSummaryEntry>();
    }

    /// <summary>One entry of a summary group: a host data type and its type index.</summary>
    public class PCDMISSummaryEntry
    {
        public int DataType { get; set; }
        public int TypeIndex { get; set; }
    }
}
