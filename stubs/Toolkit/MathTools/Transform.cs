// Stand-in for the toolkit's coordinate transform: a frame with its origin at a centre and +Z along a vector.
using System;

namespace CytaVik.Toolkit.MathTools
{
    public class Transform : ITransform
    {
        public enum TransformOptions
        {
            Position,
            Orientation,
            Vector,
            TRANSFORM_POINT,
            TRANSFORM_VECTOR,
            OFFSET_SCALE,
            OFFSET_SCALE_VECTOR
        }

        public enum WorkPlanes
        {
            None,
            PLANE_EITHER,
            NONE
        }

        // Rows are the frame's X, Y and Z axes in outer coordinates.
        private readonly double[,] m_Axes = new double[3, 3];
        private readonly double[] m_Origin = new double[3];

        public Transform()
        {
            Reset();
        }

        /// <summary>
        /// The frame's origin is i_Center and its +Z is i_Vector; a null centre or vector leaves
        /// that part as in the identity.
        /// </summary>
        public Transform(Point3 i_Vector, Point3 i_Center, WorkPlanes i_WorkPlane)
        {
            Reset();
            if (i_Center != null)
            {
                m_Origin[0] = i_Center.X;
                m_Origin[1] = i_Center.Y;
                m_Origin[2] = i_Center.Z;
            }
            double len = (i_Vector != null) ? Math.Sqrt(i_Vector.X * i_Vector.X + i_Vector.Y * i_Vector.Y + i_Vector.Z * i_Vector.Z) : 0.0;
            if (len > 0.0)
            {
                double[] z = { i_Vector.X / len, i_Vector.Y / len, i_Vector.Z / len };
                // X starts from the outer axis least aligned with Z.
                int k = 0;
                for (int i = 1; i < 3; i++)
                {
                    if (Math.Abs(z[i]) < Math.Abs(z[k]))
                        k = i;
                }
                double[] x = { 0.0, 0.0, 0.0 };
                x[k] = 1.0;
                double d = x[0] * z[0] + x[1] * z[1] + x[2] * z[2];
                for (int i = 0; i < 3; i++)
                    x[i] -= d * z[i];
                double xl = Math.Sqrt(x[0] * x[0] + x[1] * x[1] + x[2] * x[2]);
                for (int i = 0; i < 3; i++)
                    x[i] /= xl;
                double[] y = { z[1] * x[2] - z[2] * x[1], z[2] * x[0] - z[0] * x[2], z[0] * x[1] - z[1] * x[0] };
                for (int i = 0; i < 3; i++)
                {
                    m_Axes[0, i] = x[i];
                    m_Axes[1, i] = y[i];
                    m_Axes[2, i] = z[i];
                }
            }
        }

        public void Reset()
        {
            for (int r = 0; r < 3; r++)
            {
                m_Origin[r] = 0.0;
                for (int c = 0; c < 3; c++)
                    m_Axes[r, c] = (r == c) ? 1.0 : 0.0;
            }
        }

        private static bool IsVector(TransformOptions i_Option)
        {
            return i_Option == TransformOptions.Orientation || i_Option == TransformOptions.Vector
                || i_Option == TransformOptions.TRANSFORM_VECTOR || i_Option == TransformOptions.OFFSET_SCALE_VECTOR;
        }

        /// <summary>
        /// Outer coordinates into the frame; a vector is only rotated.
        /// </summary>
        public Point3 TransformPointForward(TransformOptions i_Option, Point3 i_Point)
        {
            if (i_Point == null)
                return null;
            bool bVector = IsVector(i_Option);
            double[] p = { i_Point.X, i_Point.Y, i_Point.Z };
            if (!bVector)
            {
                for (int i = 0; i < 3; i++)
                    p[i] -= m_Origin[i];
            }
            Point3 result = new Point3();
            for (int r = 0; r < 3; r++)
                result[r] = m_Axes[r, 0] * p[0] + m_Axes[r, 1] * p[1] + m_Axes[r, 2] * p[2];
            return result;
        }

        /// <summary>
        /// Frame coordinates back to outer ones; a vector is only rotated.
        /// </summary>
        public Point3 TransformPointBack(TransformOptions i_Option, Point3 i_Point)
        {
            if (i_Point == null)
                return null;
            bool bVector = IsVector(i_Option);
            Point3 result = new Point3();
            for (int c = 0; c < 3; c++)
            {
                result[c] = m_Axes[0, c] * i_Point.X + m_Axes[1, c] * i_Point.Y + m_Axes[2, c] * i_Point.Z;
                if (!bVector)
                    result[c] += m_Origin[c];
            }
            return result;
        }
    }
}
