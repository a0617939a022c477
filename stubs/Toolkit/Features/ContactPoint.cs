// Stand-in for the toolkit's contact point object that the factory makes.
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Features
{
    public class ContactPoint : IContactPoint
    {
        public Point3 MeasBallCenter { get; set; } = new Point3();
        public Point3 MeasVector { get; set; } = new Point3();
        public double ProbeRadius { get; set; }

        /// <summary>
        /// Copies the values of the given point into this one; the points share no Point3.
        /// </summary>
        public void Copy(IContactPoint i_Point)
        {
            MeasBallCenter = i_Point.MeasBallCenter == null ? null : i_Point.MeasBallCenter.Copy();
            MeasVector = i_Point.MeasVector == null ? null : i_Point.MeasVector.Copy();
            ProbeRadius = i_Point.ProbeRadius;
        }
    }
}
