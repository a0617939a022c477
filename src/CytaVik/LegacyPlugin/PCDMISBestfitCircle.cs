using System;
using System.Runtime.InteropServices;

using NLog;

using CytaVik.Toolkit;
using CytaVik.Toolkit.File;
using CytaVik.Toolkit.MathTools;

using Logger = CytaVik.Toolkit.Log.Logger;
using Plugin = CytaVik.LinkDLL.PCDMIS.PCDLRN_Plugin;

namespace CytaVik.LegacyPlugin
{
	/// <summary>
	/// Represents one type of best-fit feature method used by PC-DMIS, wherein you probe a
	/// series of points, then PC-DMIS computes the best-fit circle under the points.  This
	/// one is for circle features.
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[Guid( "8E16452C-04F0-4350-AA84-3235BB3C55B1" )]
	[ComponentManager.Component( ComponentName = "PCDMIS Best-Fit Circle" )]
	internal partial class PCDMISBestfitCircle : PCDMISBestfit, IBestfitCircle
	{
		#region ** Constructors and Destructor **

		/// <summary>
		/// Initializes a new instance of the PCDMISBestfitCircle class that represents one
		/// type of best-fit feature method used by PC-DMIS, wherein you probe a series of
		/// points, then PC-DMIS computes the best-fit circle under the points.  This
		/// one is for circle features.
		/// </summary>
		/// <param name="i_PartProgram">The part program associated with the actual
		/// measured feature.</param>
		unsafe public PCDMISBestfitCircle( CPCDpart_program* i_PartProgram )
			: base( i_PartProgram )
		{
			// bInit is set only after both fields are assigned. If an assignment throws, the
			// finally block disposes the base while the exception propagates.
			bool bInit = false;
			try
			{
				m_pPartProgram = i_PartProgram;
				// The fit pointer starts null. Every native call below checks it first, so until
				// it is set the getters return defaults and the native-backed setters do nothing.
				m_pBestfit = (CPCDbest_fit*)(CPCDbest_fit_circle*)0;
				bInit = true;
			}
			finally
			{
				if( !bInit )
					base.Dispose( true ); // Release unmanaged resources
			}
		}

		void ReleaseManagedResources( )
		{
			// Managed disposal also releases the native resources, so both Dispose paths call
			// ReleaseNativeResources.
			ReleaseNativeResources();
		}

		#endregion

		#region ** Public IBestfit Interface Methods - Start **

		/// <summary>
		/// Fits the circle to the measured hits through the native fit, starting from the centre and
		/// vector given (either may be null); the cutoff is not used. 0 when there is no native fit.
		/// </summary>
		override public unsafe int DoMath(Point3 i_dCtr, Point3 i_dVec, double i_dCutoff)
		{
			int nError = 0;
			if( m_pBestfit != (CPCDbest_fit_circle*)0 )
			{
				// The native buffers are freed once the native fit has returned.
				double* dPt = Point3ToArray( i_dCtr );
				double* dVec = Point3ToArray( i_dVec );
				nError = Module1.CPCDbest_fit_circle_dot_DoMath( (CPCDbest_fit_circle*)m_pBestfit, dPt, dVec );
				Delete( dPt );
				Delete( dVec );
			}
			return nError;
		}

		#endregion // Public IBestfit Interface Methods - End

		#region ** Public IBestfitCircle Interface Methods - Start **

		/// <summary>
		/// Gets or sets the direction traversed while measuring the feature.
		/// </summary>
		virtual public unsafe bool Clockwise
		{
			get
			{
				bool bCW = false;
				// With no native fit, the direction reads as false.
				if( m_pBestfit != (CPCDbest_fit_circle*)0 )
					bCW = NativeMethods.IsClockwise( (CPCDbest_fit_circle*)m_pBestfit );
				return bCW;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets a value indicating the type of data used to compute the best-fit feature.
		/// </summary>
		virtual public unsafe MATHTYPE BFType
		{
			get
			{
				// MATH_CLSF is returned for a null fit and for any native type not listed below.
				MATHTYPE eType = MATHTYPE.MATH_CLSF;
				if( m_pBestfit != (CPCDbest_fit_circle*)0 )
				{
					int iPCDMISType = NativeMethods.GetBestfitMathType( m_pBestfit );
					// The native and toolkit types are paired by explicit comparison, not by
					// numeric value. Renumbering either enum leaves the mapping intact, but a new
					// native type falls back to MATH_CLSF.
					if( iPCDMISType == (int)NativeMethods.eBF_TYPE.MATH_BESTFIT_PT )
						eType = MATHTYPE.MATH_CLSF;
					else if( iPCDMISType == (int)NativeMethods.eBF_TYPE.MATH_BESTFIT_LINE )
						eType = MATHTYPE.MATH_BESTFIT;
					else if( iPCDMISType == (int)NativeMethods.eBF_TYPE.MATH_BESTFIT_TRINOMINAL )
						eType = MATHTYPE.MATH_TRI;
					else if( iPCDMISType == (int)NativeMethods.eBF_TYPE.MATH_BESTFIT_FOURNOMINAL )
						eType = MATHTYPE.MATH_FOUR;
					else if( iPCDMISType == (int)NativeMethods.eBF_TYPE.MATH_BESTFIT_GAUSSNOMINAL )
						eType = MATHTYPE.MATH_GAU;
				}
				return eType;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the measured circle centroid in the current coordinate system
		/// (XYZIJK = 0, 3).  Note that you must set this property when testing; you
		/// cannot rely on PC-DMIS to do that for you like it will do during normal
		/// operation.
		/// </summary>
		virtual public Point3 MeasCentroid
		{
			get
			{
				Point3 pt = null;
				// The first argument selects the item (0 centroid, 1 vector); the second selects
				// the measured (3) or theoretical (2) set. With no transform the value is returned
				// as the native data holds it.
				pt = gp_helper_point3( 0, 3 );
				// Bestfit coordinates are measured in the default coordinate system rather than the current
				if( m_Transform != null ) // null test
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the diameter of the measured feature.
		/// </summary>
		virtual public double MeasDiameter
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the measured circle vector in the current coordinate system
		/// (XYZIJK = 1, 3).  Note that you must set this property when testing; you
		/// cannot rely on PC-DMIS to do that for you like it will do during normal
		/// operation.
		/// </summary>
		virtual public Point3 MeasVector
		{
			get
			{
				Point3 pt = null;
				// Vectors are mapped back with Orientation and centroids with Position; keep that
				// pairing when adding properties.
				pt = gp_helper_point3( 1, 3 );
				// Bestfit coordinates are measured in the default coordinate system rather than the current
				if( m_Transform != null ) // null test
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Orientation, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the theoretical circle centroid in the current coordinate system
		/// (XYZIJK = 0, 2).
		/// </summary>
		virtual public Point3 TheoCentroid
		{
			get
			{
				Point3 pt = null;
				// The theoretical centroid is read from set 2 but mapped back exactly like the
				// measured one.
				pt = gp_helper_point3( 0, 2 );
				// Bestfit coordinates are measured in the default coordinate system rather than the current
				if( m_Transform != null ) // null test
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the diameter of the theoretical feature.
		/// </summary>
		virtual public double TheoDiameter
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the theoretical circle vector in the current coordinate system
		/// (XYZIJK = 1, 2).
		/// </summary>
		virtual public Point3 TheoVector
		{
			get
			{
				Point3 pt = null;
				pt = gp_helper_point3( 1, 2 );
				// Bestfit coordinates are measured in the default coordinate system rather than the current
				if( m_Transform != null ) // null test
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Orientation, pt);
				return pt;
			}
			set
			{
			}
		}

		virtual public double StartAngle
		{
			set
			{
			}
		}

		virtual public double EndAngle
		{
			set
			{
			}
		}

		virtual public Point3 ZeroAngleVector
		{
			// Callers always get (0,0,0), which has zero length; anything that normalizes this
			// vector must handle that case.
			get
			{
				// Not currently supported in PC-DMIS
				return new Point3( 0, 0, 0 );
			}
			set
			{
			}
		}

		virtual public unsafe bool CorrectHitVectors
		{
			set
			{
				// Without a native fit the assigned value is discarded.
				if (m_pBestfit != (CPCDbest_fit_circle*)0)
					NativeMethods.SetCorrectHitVectors((CPCDbest_fit_circle*)m_pBestfit, value);
			}
		}

		/// <summary>
		/// This reads the same native value as Clockwise, so the two always agree.
		/// </summary>
		virtual public unsafe bool IsCWDirection
		{
			get
			{
				bool bCW = false;
				if( m_pBestfit != (CPCDbest_fit_circle*)0 )
					bCW = NativeMethods.IsClockwise( (CPCDbest_fit_circle*)m_pBestfit );
				return bCW;
			}
		}

		virtual public unsafe int NumOutliersRemoved
		{
			get
			{
				// Zero is returned both when no fit exists and when no outliers were removed.
				int iRemoved = 0;
				if( m_pBestfit != (CPCDbest_fit_circle*)0 )
					iRemoved = NativeMethods.GetNumOutliersRemoved( (CPCDbest_fit_circle*)m_pBestfit );
				return iRemoved;
			}
		}

		virtual public unsafe void PreserveINOUT()
		{
			// This always passes true; nothing in this class clears the flag.
			if( m_pBestfit != (CPCDbest_fit_circle*)0 )
				NativeMethods.SetPreserveInOut((CPCDbest_fit_circle*)m_pBestfit, true );
		}

		virtual public unsafe void SetOutlierRemoval(bool i_bRemoveOutliers, double i_dStdDevMultiple)
		{
			if(m_pBestfit != (CPCDbest_fit_circle*)0)
			{
				// The native call takes the flag as 1 or 0, and the multiple is passed unchanged
				// with no range check. For example, SetOutlierRemoval(true, 2.5) passes (1, 2.5).
				int iRemoveOutliers = i_bRemoveOutliers ? 1 : 0;
				NativeMethods.SetOutlierRemoval( (CPCDbest_fit_circle*)m_pBestfit, iRemoveOutliers, i_dStdDevMultiple );
			}
		}

		#endregion // Public IBestfitCircle Interface Methods - End

		#region ** Public Overriden Methods - Start **

		/// <summary>
		/// All short overloads forward to the three-argument DoMath, passing null for any missing
		/// point or vector and 0.0 for the last argument.
		/// </summary>
		override public int DoMath()
		{
			return DoMath( null, null, 0.0 );
		}

		override public int DoMath(Point3 i_dCtr)
		{
			return DoMath( i_dCtr, null, 0.0 );
		}

		override public int DoMath(Point3 i_dCtr, Point3 i_dVec)
		{
			return DoMath( i_dCtr, i_dVec, 0.0 );
		}

		#endregion // Public Overriden Methods - End

		#region ** Protected Overriden Methods - Start **

		/// <summary>
		/// Performs necessary cleanup prior to garbage collection
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool bDisposing)
		{
			// The finally blocks make the base cleanup run even if releasing resources throws.
			// Both paths release native resources, the disposing path through
			// ReleaseManagedResources.
			if( bDisposing )
			{
				try
				{
					// Dispose of all managed resources.
					ReleaseManagedResources();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				try
				{
					// Release any unmanaged resources.
					ReleaseNativeResources();
				}
				finally
				{
					base.Dispose( false );
				}
			}
		}

		#endregion // Protected Overriden Methods - End
	}
}
