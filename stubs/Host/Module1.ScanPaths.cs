// Stand-in for the host's scan paths (GetSimulatedCircleScanPath, GetSimulatedDefinedScanPath, GetCircleScanAngle) that PCDMISExecutionManager calls.
using System;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

/// <summary>
/// Simulated scan paths for the execution manager.
/// </summary>
static internal partial class Module1
{
   /// <summary>
   /// The simulated path of a circle scan: points and vectors, allocated here. The path runs from
   /// the start to the end angle about the circle's normal, rising by i_Pitch along it per turn,
   /// with i_PointDensity points per unit of arc (at least the two ends). Vectors point away from
   /// the material: to the centre for a hole, outwards for a boss. The part and machine frames of
   /// a simulated path are one.
   /// </summary>
   internal static unsafe void GetSimulatedCircleScanPath(CPCDpart_program* i_pPartProgram, ICircle i_Circle, CPoint3** o_pPnts, CPoint3** o_pVecs, Int32* o_nPnts, Double i_Pitch, Double i_PointDensity, Int32 part_or_machine)
   {
      Transform frame = new Transform(i_Circle.TheoVector, i_Circle.TheoCenter, Transform.WorkPlanes.PLANE_EITHER);
      Double sweep = GetCircleScanAngle(i_Circle);
      Double radius = i_Circle.TheoDiameter / 2.0;
      Double side = i_Circle.Inner ? -1.0 : 1.0;
      Int32 n = Math.Max(2, (Int32)Math.Ceiling(radius * sweep * Math.PI / 180.0 * i_PointDensity) + 1);
      *o_pPnts = (CPoint3*)@new((ulong)(n * sizeof(CPoint3)));
      *o_pVecs = (CPoint3*)@new((ulong)(n * sizeof(CPoint3)));
      *o_nPnts = n;
      for (Int32 i = 0; i < n; i ++)
      {
         Double turned = sweep * i / (n - 1);
         Double a = (i_Circle.StartAngle + turned) * Math.PI / 180.0;
         Point3 radial = new Point3(Math.Cos(a), Math.Sin(a), 0.0);
         FromPoint3(&(*o_pPnts)[i], frame.TransformPointBack(Transform.TransformOptions.Position,
            new Point3(radius * radial.X, radius * radial.Y, i_Pitch * turned / 360.0)));
         FromPoint3(&(*o_pVecs)[i], frame.TransformPointBack(Transform.TransformOptions.Vector,
            new Point3(side * radial.X, side * radial.Y, 0.0)));
      }
   }
   
   /// <summary>
   /// The simulated path of a defined scan: points and vectors, allocated here; one per path point
   /// (a contact point: its ball centre and vector). The part and machine frames of a simulated
   /// path are one.
   /// </summary>
   internal static unsafe void GetSimulatedDefinedScanPath(CPCDpart_program* i_pPartProgram, SerializableList<IPoint> i_Path, CPoint3** o_pPnts, CPoint3** o_pVecs, Int32* o_nPnts, Int32 part_or_machine)
   {
      Int32 n = i_Path.Count;
      *o_pPnts = (CPoint3*)@new((ulong)(n * sizeof(CPoint3)));
      *o_pVecs = (CPoint3*)@new((ulong)(n * sizeof(CPoint3)));
      *o_nPnts = n;
      for (Int32 i = 0; i < n; i ++)
      {
         FromPoint3(&(*o_pPnts)[i], ((IContactPoint)i_Path[i]).MeasBallCenter);
         FromPoint3(&(*o_pVecs)[i], i_Path[i].MeasVector);
      }
   }
   
   /// <summary>
   /// The angle that a circle scan sweeps, in degrees: from the start to the end angle, going
   /// round once more when the end does not lie past the start (so equal angles give a full turn).
   /// </summary>
   internal static double GetCircleScanAngle(ICircle i_Circle)
   {
      Double sweep = i_Circle.EndAngle - i_Circle.StartAngle;
      return sweep > 0.0 ? sweep : sweep + 360.0;
   }
   
   /// <summary>
   /// Writes a toolkit Point3 into a native CPoint3 (x, y and z as doubles at +0, +8 and +16).
   /// </summary>
   internal static unsafe void FromPoint3(CPoint3* o_pPoint, Point3 i_Point)
   {
      double* xyz = (double*)o_pPoint;
      xyz[0] = i_Point.X;
      xyz[1] = i_Point.Y;
      xyz[2] = i_Point.Z;
   }
}
