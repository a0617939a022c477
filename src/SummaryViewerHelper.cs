/*
 * Tracks the command type and the type-information list used to parse summary groups for a part
 * program. SetCurrentCmdType records the type and refills the list, and AddSummaryGroup parses
 * each group against whichever list is current, even a null one. Disposing deletes the list and
 * drops the held pointers.
 */
using System;
using System.Runtime.InteropServices;
using CytaVik.PCDMIS;

#pragma warning disable 0169

internal partial class SummaryViewerHelper : IPCDMISSummaryViewerHelper, IDisposable
{
   /// <summary>
   /// Released in ReleaseResources and then set to null, so readers must handle null.
   /// </summary>
   private unsafe DTypeInfoObjectList* m_CurrentCmdDTypeInfoList;
   private Int32 m_CurrentCmdType;
   private unsafe CPCDpart_program* m_pPartProgram;
   private unsafe CPCDcommand* m_CurrentCommand;
   
   private bool m_WasRegistered;
   
   public unsafe SummaryViewerHelper(CPCDpart_program* i_PartProg)
   {
      m_pPartProgram = i_PartProg;
      m_CurrentCommand = null;
      m_WasRegistered = false;
   }
   
   unsafe private void ReleaseResources()
   {
      // Module1.DeleteDTypeInfoObjectList is called only for a non-null list. The field is nulled afterwards either way,
      // so a second call does nothing.
      if (m_CurrentCmdDTypeInfoList != null)
      {
         Module1.DeleteDTypeInfoObjectList(m_CurrentCmdDTypeInfoList, 1);
      }
      m_CurrentCmdDTypeInfoList = null;
      m_pPartProgram = null;
      m_CurrentCommand = null;
   }
   
   public virtual unsafe void AddSummaryGroup(PCDMISSummaryGroup i_Group)
   {
      ParseSummaryGroup(i_Group, m_CurrentCmdDTypeInfoList);
   }
   
   /// <summary>
   /// Must come before AddSummaryGroup for groups to be parsed against this type's list.
   /// </summary>
   public void SetCurrentCmdType(Int32 i_Type)
   {
      m_CurrentCmdType = i_Type;
      FillCurrentCmdDTypeInfoList(i_Type);
   }
   
   public unsafe DTypeInfoObjectList* GetCurrentCmdDTypeInfoList()
   {
      return m_CurrentCmdDTypeInfoList;
   }
   
   /// <summary>
   /// Sets m_WasRegistered and returns it, so the result is always true.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   public Boolean AddCurrentCmdDTypeInfoListLocal()
   {
      m_WasRegistered = true;
      return m_WasRegistered;
   }
   
   /// <summary>
   /// Only the disposing path calls ReleaseResources.
   /// </summary>
   protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
   {
      if (disposing)
      {
         ReleaseResources();
      }
   }
   
   public void Dispose()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
   }
}
