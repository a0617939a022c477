/*
 * Exposes one native tip-data object through the contact-tip, ring-gage filter and TPS parameter
 * interfaces. Each vector getter reads a machine-frame value from the native object and passes it
 * through RotateMachineToPart, using the alignment given to the constructor. Angles, diameters and
 * gage values are forwarded unchanged, and the angle and measured-diameter setters write straight
 * to the native object. The class never frees the native tip data.
 */
using System;
using CytaVik.Toolkit;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Sensors;
using CytaVik.Toolkit.Command.Alignments;
using static CytaVik.Toolkit.MathTools.Transform;

namespace PCDLRN
{
    class ToolkitContactTipData : IContactTip, IRingGageFilter, ITPSTipParams, System.IDisposable
    {
        private unsafe CPCDtip_data* m_pTipData;
        /// <summary>
        /// This may be null, in which case vectors are returned in machine coordinates unchanged.
        /// </summary>
        private IAlignment m_Alignment;

        public unsafe ToolkitContactTipData(CPCDtip_data* i_PCDMISTipDataCmd, IAlignment i_Alignment)
        {
            m_pTipData = i_PCDMISTipDataCmd;
            m_Alignment = i_Alignment;
        }

		private void ReleaseResources()
		{
		}

		public virtual unsafe string ID
		{
			get
			{
				// Builds a managed string from the pointer the native call returns.
				return new string(Module1.GetTipId(m_pTipData, 0u));
			}
			// The setter discards the value.
			set
			{
			}
		}

		public virtual unsafe Point3 TipOffset
		{
			get
			{
				Point3 val = null;
				val = Module1.ToPoint3(Module1.GetTipOffset(m_pTipData));
				// Offsets go through the same vector-only rotation as the orientations.
				return RotateMachineToPart(val);
			}
		}

		public virtual unsafe Point3 TipOrientation
		{
			get
			{
				Point3 val = null;
				val = Module1.ToPoint3(Module1.GetTipOrientation(m_pTipData, 1));
				return RotateMachineToPart(val);
			}
		}

		public virtual unsafe Point3 MeasTipOffset
		{
			get
			{
				Point3 val = null;
				val = Module1.ToPoint3(Module1.GetMeasTipOffset(m_pTipData, 1u, 0u));
				return RotateMachineToPart(val);
			}
		}

		public virtual unsafe Point3 WristOffset
		{
			get
			{
				Point3 val = null;
				val = Module1.ToPoint3(Module1.GetWristOffset(m_pTipData));
				return RotateMachineToPart(val);
			}
		}

		public virtual unsafe Point3 WristOrientation
		{
			get
			{
				Point3 val = null;
				val = Module1.ToPoint3(Module1.GetWristOrientation(m_pTipData));
				return RotateMachineToPart(val);
			}
		}

		public virtual unsafe double AngleA
		{
			get
			{
				return Module1.GetAngleA(m_pTipData);
			}
			set
			{
				Module1.SetAngleA(m_pTipData, value);
			}
		}

		public virtual unsafe double AngleB
		{
			get
			{
				return Module1.GetAngleB(m_pTipData);
			}
			set
			{
				Module1.SetAngleB(m_pTipData, value);
			}
		}

		public virtual unsafe double AngleC
		{
			get
			{
				return Module1.GetAngleC(m_pTipData);
			}
			set
			{
				Module1.SetAngleC(m_pTipData, value);
			}
		}

		public virtual unsafe double Diameter
		{
			get
			{
				return Module1.GetTipDiameter(m_pTipData);
			}
		}

		public virtual unsafe double MeasDiameter
		{
			get
			{
				return Module1.GetMeasDiameter(m_pTipData, 0u, 0u);
			}
			set
			{
				Module1.SetMeasDiameter(m_pTipData, value);
			}
		}

		public virtual unsafe bool HasODFilter
		{
			get
			{
				// Selector 0 is used here and in GageOD, and selector 1 in HasIDFilter and GageID.
				return Module1.HasRingGageFilter(m_pTipData, 0);
			}
		}

		public virtual unsafe bool HasIDFilter
		{
			get
			{
				return Module1.HasRingGageFilter(m_pTipData, 1);
			}
		}

		public virtual unsafe double GageOD
		{
			get
			{
				return Module1.GetRingGageDiameter(m_pTipData, 0);
			}
		}

		public virtual unsafe double GageID
		{
			get
			{
				return Module1.GetRingGageDiameter(m_pTipData, 1);
			}
		}

		public virtual unsafe long TipType
		{
			get
			{
				// The high part moves into the top 32 bits and the low part is added. For example,
				// high 2 and low 5 give 2 * 4294967296 + 5 = 8589934597.
				long num7 = Module1.GetTipTypeHigh(m_pTipData);
				num7 <<= 32;
				num7 += Module1.GetTipTypeLow(m_pTipData, 0);
				return num7;
			}
		}

		/// <summary>
		/// Always returns a new point and leaves i_Point unchanged. An alignment only rotates the
		/// vector; with no alignment, the three components are copied as they are.
		/// </summary>
		private Point3 RotateMachineToPart(Point3 i_Point)
		{
			int i;
			Point3 point = null;
			// A fresh point serves as the output buffer passed by ref to the alignment.
			point = new Point3();
			if (m_Alignment != null)
			{
				m_Alignment.TransformMachineToPart(TransformOptions.TRANSFORM_VECTOR, i_Point, ref point, WorkPlanes.NONE);
			}
			else
			{
				i = 0;
				while (i < 3)
				{
					// Copies components 0 to 2, X to Z, through the Point3 indexer.
					point[i] = i_Point[i];
					i++;
				}
			}
			return point;
		}

		/// <summary>
		/// Does the reverse of RotateMachineToPart, from part to machine, with the same copy
		/// fallback when there is no alignment.
		/// </summary>
		private Point3 RotatePartToMachine(Point3 i_Point)
		{
			int i;
			Point3 point = null;
			point = new Point3();
			if (m_Alignment != null)
			{
				m_Alignment.TransformPartToMachine(TransformOptions.TRANSFORM_VECTOR, i_Point, ref point, WorkPlanes.NONE);
			}
			else
			{
				i = 0;
				while (i < 3)
				{
					point[i] = i_Point[i];
					i++;
				}
			}
			return point;
		}

		/// <summary>
		/// m_pTipData is not freed, because ReleaseResources is empty.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
