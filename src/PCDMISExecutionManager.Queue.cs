using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Alignment.AlignCommand;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Kinematics;
using CytaVik.Toolkit.MathTools;

/// <summary>
/// The execution queue: steps handed to the host, and the hits and callbacks they bring back.
/// </summary>
internal partial class PCDMISExecutionManager
{
   /// <summary>
   /// Queues the step in the active slot under the next execution count and hands it to the
   /// machine. The delegates and the alignment object among i_Objects become the step's callbacks.
   /// </summary>
   unsafe private DataStore* Enqueue(ExecutionTypeEnum i_ExecutionType, List<object> i_Objects, CPCDcommand* i_BaseCommand)
   {
      ReceiveQueueObject queueObject;
      Int32 lActiveFileIndex;
      lActiveFileIndex = Module1.GetActiveFileIndex(Module1.GetMachine(m_pPartProgram));
      m_ExecutionCount ++;
      queueObject = new ReceiveQueueObject(i_ExecutionType, m_ExecutionCount, i_Objects);
      queueObject.SetBaseCommand(i_BaseCommand);
      if (i_Objects != null)
      {
         foreach (Object obj in i_Objects)
         {
            if (obj is ExecutionAddIContactPointDelegate)
               queueObject.CallbackIContactPoint = (ExecutionAddIContactPointDelegate)obj;
            else if (obj is ExecutionAddStringDelegate)
               queueObject.CallbackString = (ExecutionAddStringDelegate)obj;
            else if (obj is ExecutionDoneEvent)
               queueObject.ExecutionDone = (ExecutionDoneEvent)obj;
            else if (obj is ExecutionCustomCommandReturnDelegate)
               queueObject.CallbackCustomCommand = (ExecutionCustomCommandReturnDelegate)obj;
            else if (obj is IUpdateAlignments)
               queueObject.UpdateAlignmentsHere = (IUpdateAlignments)obj;
         }
      }
      m_ReceiveQueueArray[lActiveFileIndex - 1].Enqueue(queueObject);
      return Module1.QueueMachineStep(Module1.GetMachine(m_pPartProgram), m_ExecutionCount);
   }
   
   /// <summary>
   /// Takes the finished step off the active slot, hands its hits to the step's delegate and runs
   /// its done callback; once the slot is empty, the callback of CallbackWhenAllObjectsExecuted runs
   /// once.
   /// </summary>
   unsafe private void Dequeue()
   {
      Int32 lActiveFileIndex;
      Int32 nHits;
      CPoint3* pHits;
      ReceiveQueueObject queueObject;
      ExecutionCallbackDelegate callback;
      lActiveFileIndex = Module1.GetActiveFileIndex(Module1.GetMachine(m_pPartProgram));
      queueObject = m_ReceiveQueueArray[lActiveFileIndex - 1].Dequeue();
      pHits = Module1.GetStepHits(Module1.GetMachine(m_pPartProgram), &nHits);
      if (queueObject.CallbackIContactPoint != null)
      {
         for (Int32 i = 0; i < nHits; i ++)
            AddContactPoint(&pHits[2 * i], &pHits[2 * i + 1], queueObject.CallbackIContactPoint);
      }
      if (queueObject.ExecutionDone != null)
         queueObject.ExecutionDone();
      callback = m_ExecutionCallbackDelegate[lActiveFileIndex - 1];
      if ((m_ReceiveQueueArray[lActiveFileIndex - 1].Count == 0) && (callback != null))
      {
         m_ExecutionCallbackDelegate[lActiveFileIndex - 1] = null;
         callback(m_ExecutionCallbackData[lActiveFileIndex - 1]);
      }
   }
   
   /// <summary>
   /// Hands a hit to the delegate as a contact point from the toolkit factory, and keeps it while
   /// Record() is on.
   /// </summary>
   unsafe private void AddContactPoint(CPoint3* i_xyz0, CPoint3* i_ijk0, Byte i_Quality, Byte i_Tag, ExecutionAddIContactPointDelegate i_AddIContactPoint)
   {
      IContactPoint contactPoint;
      contactPoint = (IContactPoint)Module1.GetIToolkitFactory().CreateIPoint("Contact");
      contactPoint.MeasBallCenter.Copy(Module1.ToPoint3(i_xyz0));
      contactPoint.MeasVector.Copy(Module1.ToPoint3(i_ijk0));
      if (m_bHitsRecord)
      {
         m_list_xyz.Add(Module1.ToPoint3(i_xyz0));
         m_list_ijk.Add(Module1.ToPoint3(i_ijk0));
      }
      if (i_AddIContactPoint != null)
         i_AddIContactPoint(contactPoint);
   }
   
   /// <summary>
   /// Sends the machine to the target (a contact point: its ball centre and vector) to touch there.
   /// With i_bRecallHits the hits recorded since Record() come back instead, one per call, without
   /// moving the machine, until none is left.
   /// </summary>
   public virtual unsafe void DCCMeasurePoint(IPoint i_Target, Double i_MoveSpeed,
      ExecutionAddIContactPointDelegate i_AddPoint, IUpdateAlignments i_UpdateAlignmentsHere,
      Boolean i_bCheckMissedPart, Boolean i_bRecallHits)
   {
      CPoint3 xyz;
      CPoint3 ijk;
      DataStore* pDataStore;
      if (i_bRecallHits && !m_bHitsRecall)
      {
         m_bHitsRecall = true;
         m_bHitsRecord = false;
         m_list_current = 0;
      }
      if (i_bRecallHits && (m_list_current < m_list_xyz.Count))
      {
         Module1.FromPoint3(&xyz, m_list_xyz[m_list_current]);
         Module1.FromPoint3(&ijk, m_list_ijk[m_list_current]);
         m_list_current ++;
         AddContactPoint(&xyz, &ijk, i_AddPoint);
         return;
      }
      pDataStore = Enqueue(ExecutionTypeEnum.DCCMEASUREPOINT, new List<object> { i_Target, i_AddPoint, i_UpdateAlignmentsHere });
      Module1.FromPoint3(&xyz, ((IContactPoint)i_Target).MeasBallCenter);
      Module1.FromPoint3(&ijk, i_Target.MeasVector);
      Module1.AddMachineTarget(pDataStore, &xyz, &ijk, 0.0);
   }
   
   /// <summary>
   /// Scans the path point by point: one step per path point, with the table angle (WV[0]) of the
   /// point's machine axes.
   /// </summary>
   public virtual unsafe void SpecifiedAxesMultiAxisScan(SerializableList<IPoint> i_Path, List<IMachineAxes> i_MachineAxes,
      Double i_MoveSpeed, Double i_ScanSpeed, Double i_PointDensity,
      ExecutionAddIContactPointDelegate i_AddPoint, IUpdateAlignments i_UpdateAlignmentsHere)
   {
      CPoint3* pPnts;
      CPoint3* pVecs;
      Int32 nPnts;
      DataStore* pDataStore;
      GetSimulatedDefinedScanPath(i_Path, &pPnts, &pVecs, &nPnts, 0);
      for (Int32 i = 0; i < nPnts; i ++)
      {
         pDataStore = Enqueue(ExecutionTypeEnum.DEFINEDMULTIAXISSCAN, new List<object> { i_Path[i], i_MachineAxes[i], i_AddPoint, i_UpdateAlignmentsHere });
         Module1.AddMachineTarget(pDataStore, &pPnts[i], &pVecs[i], i_MachineAxes[i].WV[0]);
      }
      Module1.free(pPnts);
      Module1.free(pVecs);
   }
}
