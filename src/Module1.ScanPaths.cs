using System;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;

/// <summary>
/// Simulated scan paths for the execution manager.
/// </summary>
static internal partial class Module1
{
   /// <summary>
   /// The simulated path of a circle scan: points and vectors, allocated here.
   /// </summary>
   internal static unsafe void nge(CPCDpart_program* i_pPartProgram, ICircle i_Circle, CPoint3** o_pPnts, CPoint3** o_pVecs, Int32* o_nPnts, Double i_Pitch, Double i_PointDensity, Int32 part_or_machine)
   {
      throw new NotImplementedException("Execution manager, probes and sensors work");
   }
   
   /// <summary>
   /// The simulated path of a defined scan: points and vectors, allocated here.
   /// </summary>
   internal static unsafe void ngf(CPCDpart_program* i_pPartProgram, SerializableList<IPoint> i_Path, CPoint3** o_pPnts, CPoint3** o_pVecs, Int32* o_nPnts, Int32 part_or_machine)
   {
      throw new NotImplementedException("Execution manager, probes and sensors work");
   }
   
   /// <summary>
   /// The angle that a circle scan sweeps.
   /// </summary>
   internal static double ngd(ICircle i_Circle)
   {
      throw new NotImplementedException("Execution manager, probes and sensors work");
   }
}
