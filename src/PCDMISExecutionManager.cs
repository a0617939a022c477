/*
 * Drives measurement execution for a part program held by a raw pointer, keeping per-file state in
 * four slots chosen by the active file index minus one. ResetStepExecution, run from the
 * constructor, builds those slots: a callback and its data for when all objects have executed, and
 * a queue of ReceiveQueueObject entries. ExecuteDone removes the head of the active file's queue
 * once the data store reports that entry's execution count. Several members only forward to
 * Module1 or to overloads with default arguments filled in. Hit recording uses the two point lists
 * and their flags, which Record resets.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit;

using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Command.CommandData;
using System.Runtime.InteropServices;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Alignment.AlignCommand;
using CytaVik.Toolkit.CartesianAlignment;
using CytaVik.Toolkit.Kinematics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Sensors;
using CytaVik.Toolkit.Command.Optional;

#pragma warning disable 0168

internal partial class PCDMISExecutionManager : ToolkitManager, IExecutionManager, IGoManualMode,
   IGoDCCMode, IMoveMachineAll, IMoveMachineCircular, IMoveMachine, IMoveMachineRotaryTable,
   IManualMeasurePoints, IDCCMeasurePoint, IReadMachinePosition, ICircleScan,
   IClosedLoopCircleScan, ISpecifiedAxesMultiAxisScan, IManualPathScan, IDefinedScan,
   IDefinedScanWithOffset, ILinearOpenScan, ILinearClosedScan, IDefinedRotaryTableScan,
   IExecuteCustomCommand, IExecuteCustomCommandWithParameters, ICreatePathLines, IRotaryScan,
   ILeitzScanparameters, ICenteringThreadScan, ISetActiveTip, IExecutePassthruToController,
   ISearchMove, IProbeStiffness, IProbeType, IExecuteDialog, IMessageBox, IRecordHits, IPointCloudOper_CrossSection,
   IDisposable
{
   /// <summary>
   /// Passed to most Module1 calls; ReleasePartProgram only sets it to null and frees nothing.
   /// </summary>
   private unsafe CPCDpart_program* m_pPartProgram;
   private Boolean m_bInExecuteAll;
   private Boolean m_bExecutionPaused;
   /// <summary>
   /// One queue per file slot, four in all; ExecuteDone dequeues the head entry only when its
   /// ExecutionCount matches the finished data store.
   /// </summary>
   private Queue<ReceiveQueueObject>[] m_ReceiveQueueArray;
   private SerializableList<Point3> m_PathPoints;
   private Int32 m_ExecutionCount;
   private ISensor m_ActiveSensor;
   private IExecute m_IExecuteActive;
   private String m_DriverVersion;
   /// <summary>
   /// Parallel to m_ExecutionCallbackData: both hold four entries that stay null until
   /// CallbackWhenAllObjectsExecuted fills the active file's slot.
   /// </summary>
   private List<ExecutionCallbackDelegate> m_ExecutionCallbackDelegate;
   private List<object> m_ExecutionCallbackData;
   private MissedPart m_eMissedPart;
   private IToolkitCommand toolkitCommand;
   /// <summary>
   /// Public field that also backs ScanPointsPerSecond; the constructor starts it at 10.
   /// </summary>
   public Int32 m_PointsPerSecond;
   /// <summary>
   /// Recorded hit positions, with their vectors in m_list_ijk; Record empties both lists.
   /// </summary>
   private List<Point3> m_list_xyz;
   private List<Point3> m_list_ijk;
   private Int32 m_list_current;
   private Boolean m_bHitsRecord;
   private Boolean m_bHitsRecall;
   
   public unsafe PCDMISExecutionManager(CPCDpart_program* i_PartProg)
   {
      IToolkitFactory IPCDMISFactory;
      m_pPartProgram = i_PartProg;
      IPCDMISFactory = Module1.GetIToolkitFactory();
      m_PathPoints = new SerializableList<Point3>();
      m_ExecutionCount = 0;
      m_PointsPerSecond = 10;
      // Must run before any callback registration or ExecuteDone, since it creates the lists and
      // queues those index into.
      ResetStepExecution();
      m_bHitsRecall = false;
      m_bHitsRecord = false;
      m_list_xyz = new List<Point3>();
      m_list_ijk = new List<Point3>();
   }
   
   /// <summary>
   /// EXECUTIONDONE is 0 and each later member counts up in declaration order, so inserting a
   /// member shifts every value after it.
   /// </summary>
   internal enum ExecutionTypeEnum
   {
      EXECUTIONDONE = 0,
      GOMANUALMODE,
      MOVEMACHINEALL,
      MOVEMACHINECIRCULAR,
      MOVEMACHINE,
      MOVEMACHINEROTARYTABLE,
      DCCMEASUREPOINT,
      MANUALMEASUREPOINTS,
      MANUALPATHSCAN,
      READMACHINEPOSITION,
      CIRCLESCAN,
      CONESPIRALSCAN,
      CYLINDERSPIRALSCAN,
      DEFINEDMULTIAXISSCAN,
      DEFINEDPATHSCAN,
      LINEAROPENSCAN,
      EXECUTECUSTOMCOMMAND,
      SETACTIVETIP,
      EXECUTEPASSTHRUTOCONTROLLER,
      LINEARCLOSEDSCAN,
   }
   
   /// <summary>
   /// UNDEF is 0, so a field that was never assigned reads as UNDEF.
   /// </summary>
   private enum MissedPart
   {
      UNDEF = 0,
      NO,
      YES,
   }
   
   unsafe private void ReleasePartProgram()
   {
      m_pPartProgram = null;
   }
   
   public void PrepareForDeletion()
   {
   }
   
   /// <summary>
   /// Stores the callback and its data in the active file's slot, replacing any earlier pair; with
   /// active file 2 both go to index 1. An index outside 1 to 4 makes the list indexer throw.
   /// Always returns true, marshalled as a one-byte boolean.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   public virtual unsafe Boolean CallbackWhenAllObjectsExecuted(ExecutionCallbackDelegate i_ExecutionCallbackDelegate, Object i_ExecutionData)
   {
      Int32 lActiveFileIndex;
      lActiveFileIndex = Module1.GetActiveFileIndex(m_pPartProgram);
      m_ExecutionCallbackDelegate[lActiveFileIndex - 1] = i_ExecutionCallbackDelegate;
      m_ExecutionCallbackData[lActiveFileIndex - 1] = i_ExecutionData;
      return true;
   }
   
   /// <summary>
   /// Always reads 0 and discards assignments; scans such as DefinedRotaryTableScan take their
   /// density as a parameter instead.
   /// </summary>
   public virtual Double PointDensity
   {
      get
      {
         return 0;
      }
      set
      {
      }
   }
   
   public virtual ISensor ActiveSensor
   {
      get
      {
         return m_ActiveSensor;
      }
   }
   
   /// <summary>
   /// Passes 0 for the two middle arguments of the five-argument overload.
   /// </summary>
   unsafe private void AddContactPoint(CPoint3* i_xyz0, CPoint3* i_ijk0, ExecutionAddIContactPointDelegate i_AddIContactPoint)
   {
      AddContactPoint(i_xyz0, i_ijk0, 0, 0, i_AddIContactPoint);
   }
   
   /// <summary>
   /// Both shorter overloads pass null for the arguments they omit.
   /// </summary>
   unsafe private DataStore* Enqueue(ExecutionTypeEnum i_ExecutionType, List<object> i_Objects)
   {
      return Enqueue(i_ExecutionType, i_Objects, null);
   }
   
   unsafe private DataStore* Enqueue(ExecutionTypeEnum i_ExecutionType)
   {
      return Enqueue(i_ExecutionType, null, null);
   }
   
   /// <summary>
   /// One pending request: its type, the execution count that ExecuteDone matches, its argument
   /// objects, and callbacks for points, strings, completion and custom command results. Every
   /// callback starts null and is attached through the setters.
   /// </summary>
   internal class ReceiveQueueObject
   {
      private ExecutionTypeEnum m_ExecutionType;
      private List<object> m_Objects;
      private ExecutionAddIContactPointDelegate m_AddIContactPointDelegate;
      private ExecutionAddStringDelegate m_AddStringDelegate;
      private ExecutionDoneEvent m_ExecutionDoneDelegate;
      private IUpdateAlignments m_UpdateAlignmentsHere;
      private ExecutionCustomCommandReturnDelegate m_CustomCommandDelegate;
      private Boolean m_AlignmentsUpdated;
      private Int32 m_ExecutionCount;
      unsafe private CPCDcommand* m_BaseCommand;
      
      unsafe public ReceiveQueueObject(ExecutionTypeEnum i_ExecutionType, Int32 i_ExecutionCount, List<object> i_Objects)
      {
         m_ExecutionType = i_ExecutionType;
         m_ExecutionCount = i_ExecutionCount;
         m_Objects = i_Objects;
         m_AddIContactPointDelegate = null;
         m_AddStringDelegate = null;
         m_UpdateAlignmentsHere = null;
         m_AlignmentsUpdated = false;
         m_CustomCommandDelegate = null;
         m_BaseCommand = null;
      }
      
      public ExecutionTypeEnum ExecutionType
      {
         get
         {
            return m_ExecutionType;
         }
      }
      
      public List<object> Objects
      {
         get
         {
            return m_Objects;
         }
      }
      
      public ExecutionAddIContactPointDelegate CallbackIContactPoint
      {
         get
         {
            return m_AddIContactPointDelegate;
         }
         set
         {
            m_AddIContactPointDelegate = value;
         }
      }
      
      public ExecutionAddStringDelegate CallbackString
      {
         get
         {
            return m_AddStringDelegate;
         }
         set
         {
            m_AddStringDelegate = value;
         }
      }
      
      public ExecutionDoneEvent ExecutionDone
      {
         get
         {
            return m_ExecutionDoneDelegate;
         }
         set
         {
            m_ExecutionDoneDelegate = value;
         }
      }
      
      /// <summary>
      /// Write-only, because the class has no getter for it.
      /// </summary>
      public IUpdateAlignments UpdateAlignmentsHere
      {
         set
         {
            m_UpdateAlignmentsHere = value;
         }
      }
      
      public ExecutionCustomCommandReturnDelegate CallbackCustomCommand
      {
         get
         {
            return m_CustomCommandDelegate;
         }
         set
         {
            m_CustomCommandDelegate = value;
         }
      }
      
      public Int32 ExecutionCount
      {
         get
         {
            return m_ExecutionCount;
         }
      }
      
      /// <summary>
      /// Stores the pointer as given; this class never frees it.
      /// </summary>
      unsafe public void SetBaseCommand(CPCDcommand* i_BaseCommand)
      {
         m_BaseCommand = i_BaseCommand;
      }
   }
   
   /// <summary>
   /// Module1 writes the point array, the vector array and the count through the three out
   /// pointers, and part_or_machine is passed on unchanged.
   /// </summary>
   unsafe private void GetSimulatedCircleScanPath(ICircle i_Circle, CPoint3** o_pPnts, CPoint3** o_pVecs, Int32* o_nPnts, Double i_Pitch, Double i_PointDensity, Int32 part_or_machine)
   {
      Module1.GetSimulatedCircleScanPath(m_pPartProgram, i_Circle, o_pPnts, o_pVecs, o_nPnts, i_Pitch, i_PointDensity, part_or_machine);
   }
   
   unsafe private void GetSimulatedDefinedScanPath(SerializableList<IPoint> i_Path, CPoint3** o_pPnts, CPoint3** o_pVecs, Int32* o_nPnts, Int32 part_or_machine)
   {
      Module1.GetSimulatedDefinedScanPath(m_pPartProgram, i_Path, o_pPnts, o_pVecs, o_nPnts, part_or_machine);
   }
   
   private double GetCircleScanAngle(ICircle i_Circle)
   {
      return Module1.GetCircleScanAngle(i_Circle);
   }
   
   /// <summary>
   /// The queue shrinks only when the active file's queue is non-empty and its head has the same
   /// execution count as i_DataStore, so a completion for any other entry leaves it unchanged. Here
   /// the file index comes from the part program's machine.
   /// </summary>
   public virtual unsafe void ExecuteDone(DataStore* i_DataStore)
   {
      if ((m_ReceiveQueueArray[Module1.GetActiveFileIndex(Module1.GetMachine(m_pPartProgram)) - 1].Count > 0) && 
         (m_ReceiveQueueArray[Module1.GetActiveFileIndex(Module1.GetMachine(m_pPartProgram)) - 1].Peek().ExecutionCount == Module1.GetExecutionCount(i_DataStore)))
         Dequeue();
   }
   
   /// <summary>
   /// Replaces all four slots with fresh empty queues and null callbacks, discarding pending
   /// entries and registered callbacks.
   /// </summary>
   public virtual void ResetStepExecution()
   {
      Int32 iIndex;
      m_ExecutionCallbackDelegate = new List<ExecutionCallbackDelegate>();
      m_ExecutionCallbackData = new List<object>();
      m_ReceiveQueueArray = new Queue<ReceiveQueueObject>[4];
      for(iIndex = 0; iIndex < 4; iIndex ++)
      {
         m_ExecutionCallbackDelegate.Add(null);
         m_ExecutionCallbackData.Add(null);
         m_ReceiveQueueArray[iIndex] = new Queue<ReceiveQueueObject>();
      }
   }
   
   public virtual SerializableList<Point3> PathPoints
   {
      get
      {
         return m_PathPoints;
      }
      set
      {
         m_PathPoints = value;
      }
   }
   
   /// <summary>
   /// Passes 0 as the manual-mode value for the part program's machine.
   /// </summary>
   public virtual unsafe void GoDCCMode()
   {
      Module1.SetManualMode(Module1.GetMachine(m_pPartProgram), 0);
   }
   
   /// <summary>
   /// Passes false for both trailing flags of the six-argument overload.
   /// </summary>
   public virtual void DCCMeasurePoint(IPoint i_Target, Double i_MoveSpeed,
      ExecutionAddIContactPointDelegate i_AddPoint, IUpdateAlignments i_UpdateAlignmentsHere)
   {
      DCCMeasurePoint(i_Target, i_MoveSpeed, i_AddPoint, i_UpdateAlignmentsHere, false, false);
   }
   
   /// <summary>
   /// Wraps each angle in a MachineAxes with only WV[0] set, one per path point, then hands the
   /// list to SpecifiedAxesMultiAxisScan. A three-point path with angles 0, 90 and 180 gives three
   /// entries with WV[0] equal to 0, 90 and 180. Fewer angles than points throws on indexing, and
   /// extra angles are ignored.
   /// </summary>
   public virtual void DefinedRotaryTableScan(SerializableList<IPoint> i_Path,
      SerializableList<Double> i_RotaryTableAngles, Double i_MoveSpeed, Double i_ScanSpeed, Double i_PointDensity,
      ExecutionAddIContactPointDelegate i_AddPoint, IUpdateAlignments i_UpdateAlignmentsHere)
   {
      Int32 i;
      IMachineAxes lMachineAxes = null;
      List<IMachineAxes> lMachineAxesList = null;
      lMachineAxes = null;
      lMachineAxesList = new List<IMachineAxes>();
      for(i = 0; i < i_Path.Count; i ++)
      {
         lMachineAxes = new MachineAxes();
         lMachineAxes.WV[0] = i_RotaryTableAngles[i];
         lMachineAxesList.Add(lMachineAxes);
      }
      SpecifiedAxesMultiAxisScan(i_Path, lMachineAxesList, i_MoveSpeed, i_ScanSpeed, i_PointDensity, i_AddPoint, i_UpdateAlignmentsHere);
   }
   
   public virtual Int32 ScanPointsPerSecond
   {
      get
      {
         return m_PointsPerSecond;
      }
      set
      {
         m_PointsPerSecond = value;
      }
   }
   
   /// <summary>
   /// Turns recall off and empties both lists, leaving m_list_current as it was.
   /// </summary>
   public virtual void Record()
   {
      m_bHitsRecord = true;
      m_bHitsRecall = false;
      m_list_xyz.Clear();
      m_list_ijk.Clear();
   }
   
   /// <summary>
   /// Only the disposing path releases anything, and that release just nulls the part program
   /// pointer.
   /// </summary>
   virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
   {
      if (disposing)
      {
         ReleasePartProgram();
      }
   }
   
   /// <summary>
   /// Runs the disposing path, then stops finalization of this object.
   /// </summary>
   public sealed override void Dispose()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
   }
}
