using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Alignment.AlignCommand;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Kinematics;

/// <summary>
/// The execution queue: steps handed to the host, and the hits and callbacks they bring back.
/// </summary>
internal partial class PCDMISExecutionManager
{
   unsafe private DataStore* Enqueue(ExecutionTypeEnum i_ExecutionType, List<object> i_Objects, CPCDcommand* i_BaseCommand)
   {
      throw new NotImplementedException("Execution manager, probes and sensors work");
   }
   
   private void Dequeue()
   {
      throw new NotImplementedException("Execution manager, probes and sensors work");
   }
   
   unsafe private void AddContactPoint(CPoint3* i_xyz0, CPoint3* i_ijk0, Byte i_Quality, Byte i_Tag, ExecutionAddIContactPointDelegate i_AddIContactPoint)
   {
      throw new NotImplementedException("Execution manager, probes and sensors work");
   }
   
   public virtual void DCCMeasurePoint(IPoint i_Target, Double i_MoveSpeed,
      ExecutionAddIContactPointDelegate i_AddPoint, IUpdateAlignments i_UpdateAlignmentsHere,
      Boolean i_bCheckMissedPart, Boolean i_bRecallHits)
   {
      throw new NotImplementedException("Execution manager, probes and sensors work");
   }
   
   public virtual void SpecifiedAxesMultiAxisScan(SerializableList<IPoint> i_Path, List<IMachineAxes> i_MachineAxes,
      Double i_MoveSpeed, Double i_ScanSpeed, Double i_PointDensity,
      ExecutionAddIContactPointDelegate i_AddPoint, IUpdateAlignments i_UpdateAlignmentsHere)
   {
      throw new NotImplementedException("Execution manager, probes and sensors work");
   }
}
