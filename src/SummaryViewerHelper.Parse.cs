using System;
using CytaVik.PCDMIS;

// The other half of the summary viewer helper: the current command's type-info list and adding a group's entries to it
internal partial class SummaryViewerHelper
{
   /// <summary>
   /// Adds each entry of the group (data type and type index) at the end of the list, in the
   /// group's order. A null list takes nothing.
   /// </summary>
   private unsafe void ParseSummaryGroup(PCDMISSummaryGroup i_Group, DTypeInfoObjectList* io_List)
   {
      if (io_List == null)
      {
         return;
      }
      foreach (PCDMISSummaryEntry entry in i_Group.Entries)
      {
         Module1.AddDTypeInfo(io_List, (D_TYPES.D_TYPE)entry.DataType, entry.TypeIndex);
      }
   }

   /// <summary>
   /// The current command's list becomes a copy of the host library's list for the command type,
   /// which this helper owns (ReleaseResources releases it); the list of the previous type is released first.
   /// </summary>
   private unsafe void FillCurrentCmdDTypeInfoList(Int32 i_Type)
   {
      if (m_CurrentCmdDTypeInfoList != null)
      {
         Module1.DeleteDTypeInfoObjectList(m_CurrentCmdDTypeInfoList, 1u);
      }
      m_CurrentCmdDTypeInfoList = Module1.CopyDTypeInfoObjectList(Module1.GetObjectInfoList(Module1.GetDTypeInformationLibrary(), i_Type));
   }
}
