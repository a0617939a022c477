// Stand-in for the toolkit's 3D point/vector class.
namespace CytaVik.Toolkit.MathTools
{
    public class Point3
    {
        public double X;
        public double Y;
        public double Z;

        public Point3()
        {
        }

        public Point3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point3(Point3 other)
            : this(other.X, other.Y, other.Z)
        {
        }

        public double this[int index]
        {
            get { return index == 0 ? X : index == 1 ? Y : Z; }
            set
            {
                if (index == 0) X = value;
                else if (index == 1) Y = value;
                else Z = value;
            }
        }

        public Point3 Copy()
        {
            return new Point3(this);
        }

        // Takes over the coordinates of i_Point.
        public void Copy(Point3 i_Point)
        {
            X = i_Point.X;
            Y = i_Point.Y;
            Z = i_Point.Z;
        }
    }
}
