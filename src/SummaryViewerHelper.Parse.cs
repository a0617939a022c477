using System;
using CytaVik.PCDMIS;

// The other half of the summary viewer helper: adding a group's entries to a type-info list
internal partial class SummaryViewerHelper
{
   private unsafe void ParseSummaryGroup(PCDMISSummaryGroup i_Group, DTypeInfoObjectList* io_List)
   {
      throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
   }
}
