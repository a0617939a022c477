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
	/// series of points, then PC-DMIS computes the best-fit feature under the points.  This
	/// one is for ellipse features.
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[Guid( "8E16452C-04F0-4350-AA84-3235BB3C55B1" )]
	[ComponentManager.Component( ComponentName = "PCDMIS Best-Fit Ellipse" )]
	internal partial class PCDMISBestfitEllipse : PCDMISBestfit, IBestfitEllipse
	{
		#region ** Constructors and Destructor **

		/// <summary>
		/// Initializes a new instance of the PCDMISBestfitEllipse class that represents
		/// one type of best-fit feature method used by PC-DMIS, wherein you probe a series
		/// of points, then PC-DMIS computes the best-fit feature under the points.  This
		/// one is for ellipse features.
		/// </summary>
		/// <param name="i_PartProgram">The part program associated with the actual
		/// measured feature.</param>
		unsafe public PCDMISBestfitEllipse(CPCDpart_program* i_PartProgram)
			: base(i_PartProgram)
		{
			// bInit is set only after both fields are assigned. If an assignment throws, the
			// finally block disposes the base while the exception propagates.
			bool bInit = false;
			try
			{
				m_pPartProgram = i_PartProgram;
				// The ellipse fit pointer starts null. Until it is set, NumOutliersRemoved reads 0
				// and the outlier and INOUT calls do nothing.
				m_pBestfit = (CPCDbest_fit*)(CPCDbest_fit_ell*)0;
				bInit = true;
			}
			finally
			{
				if( !bInit )
					base.Dispose( true ); // Release unmanaged resources
			}
		}

		#endregion

		#region ** Public IBestfitEllipse Interface Methods - Start **

		/// <summary>
		/// Gets the measured major axis vector.
		/// </summary>
		virtual public Point3 MeasMajorAxisVector
		{
			get
			{
				Point3 pt = null;
				// Index 19 selects the major axis. Set 3 is measured and set 2 is theoretical.
				pt = gp_helper_point3( 19, 3 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Orientation, pt);
				return pt;
			}
		}

		/// <summary>
		/// Gets the theoretical major axis vector.
		/// </summary>
		virtual public Point3 TheoMajorAxisVector
		{
			get
			{
				Point3 pt = null;
				pt = gp_helper_point3( 19, 2 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Orientation, pt);
				return pt;
			}
		}

		/// <summary>
		/// Gets the direction traversed while measuring the feature.
		/// </summary>
		virtual public bool Clockwise
		{
			get
			{
				// This always reports false, whatever the native data holds.
				return false;
			}
		}

		/// <summary>
		/// Gets the measured centroid of the measured ellipse in the current coordinate
		/// system (XYZIJK = 0, 3).  Note that you must set this property when testing; you
		/// cannot rely on PC-DMIS to do that for you like it will do during normal
		/// operation.
		/// </summary>
		virtual public Point3 MeasCentroid
		{
			get
			{
				Point3 pt = null;
				// The centroid uses index 0 and is mapped back like the circle's.
				pt = gp_helper_point3( 0, 3 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
		}

		/// <summary>
		/// Gets the theoretical centroid of the measured feature in the current
		/// coordinate system (XYZIJK = 0, 2).
		/// </summary>
		virtual public Point3 TheoCentroid
		{
			get
			{
				Point3 pt = null;
				pt = gp_helper_point3( 0, 2 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
		}

		/// <summary>
		/// Gets the measured ellipse vector in the current coordinate system
		/// (XYZIJK = 1, 3).  Note that you must set this property when testing; you
		/// cannot rely on PC-DMIS to do that for you like it will do during normal
		/// operation.
		/// </summary>
		virtual public Point3 MeasVector
		{
			get
			{
				Point3 pt = null;
				// The vector uses index 1 and is mapped back like the circle's vector.
				pt = gp_helper_point3( 1, 3 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Orientation, pt);
				return pt;
			}
		}

		/// <summary>
		/// Gets the theoretical ellipse vector in the current coordinate system
		/// (XYZIJK = 1, 2).
		/// </summary>
		virtual public Point3 TheoVector
		{
			get
			{
				Point3 pt = null;
				pt = gp_helper_point3( 1, 2 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Orientation, pt);
				return pt;
			}
		}

		/// <summary>
		/// Gets a value indicating the number of outliers detected and removed during
		/// the computation of the best-fit ellipse.
		/// </summary>
		virtual public unsafe int NumOutliersRemoved
		{
			get
			{
				// Zero is returned both when no fit exists and when no outliers were removed.
				int iRemoved = 0;
				if( m_pBestfit != (CPCDbest_fit_ell*)0 )
					iRemoved = NativeMethods.GetNumOutliersRemoved( (CPCDbest_fit_ell*)m_pBestfit );
				return iRemoved;
			}
		}

		virtual public unsafe void PreserveINOUT()
		{
			// This always passes true through the ellipse's own entry point.
			if( m_pBestfit != (CPCDbest_fit_ell*)0 )
				NativeMethods.SetPreserveInOut((CPCDbest_fit_ell*)m_pBestfit, true );
		}

		virtual public unsafe void SetOutlierRemoval(bool i_bRemoveOutliers, double i_dStdDevMultiple)
		{
			if( m_pBestfit != (CPCDbest_fit_ell*)0 )
			{
				// The flag is passed as 1 or 0 and the multiple unchanged, with no range check
				// here. For example, (false, 3.0) passes (0, 3.0).
				int iRemoveOutliers = i_bRemoveOutliers ? 1 : 0;
				NativeMethods.SetOutlierRemoval( (CPCDbest_fit_ell*)m_pBestfit, iRemoveOutliers, i_dStdDevMultiple );
			}
		}

		#endregion // Public IBestfitEllipse Interface Methods - End

		#region ** Public Overriden Methods - Start **

		/// <summary>
		/// Uses the measured data points to determine the best-fit feature of reference.
		/// Optionally, using the point and vector specified, determines how good of a fit
		/// the measured data points represent.  Although the properties shown here are
		/// the same as the base class from which they are inherited, the behavior of
		/// the properties is not the same.
		/// </summary>
		/// <returns>A value indicating the error code or 0 if none.</returns>
		override public int DoMath()
		{
			// All short overloads forward to the three-argument DoMath, passing null for any
			// missing point or vector and 0.0 for the last argument.
			return DoMath( null, null, 0.0 );
		}

		/// <summary>
		/// Uses the measured data points to determine the best-fit feature of reference.
		/// Optionally, using the point and vector specified, determines how good of a fit
		/// the measured data points represent.  Although the properties shown here are
		/// the same as the base class from which they are inherited, the behavior of
		/// the properties is not the same.
		/// </summary>
		/// <param name="i_dCtr">The coordinates of the theoretical feature.</param>
		/// <returns>A value indicating the error code or 0 if none.</returns>
		override public int DoMath(Point3 i_dCtr)
		{
			return DoMath( i_dCtr, null, 0.0 );
		}

		/// <summary>
		/// Uses the measured data points to determine the best-fit feature of reference.
		/// Optionally, using the point and vector specified, determines how good of a fit
		/// the measured data points represent.  Although the properties shown here are
		/// the same as the base class from which they are inherited, the behavior of
		/// the properties is not the same.
		/// </summary>
		/// <param name="i_dCtr">The coordinates of the theoretical feature.</param>
		/// <param name="i_dVec">The vector of the theoretical feature.</param>
		/// <returns>A value indicating the error code or 0 if none.</returns>
		override public int DoMath(Point3 i_dCtr, Point3 i_dVec)
		{
			return DoMath( i_dCtr, i_dVec, 0.0 );
		}

		/// <summary>
		/// Fits the ellipse to the measured hits through the native fit, starting from the centre and
		/// vector given (either may be null); the cutoff is not used. 0 when there is no native fit.
		/// </summary>
		override public unsafe int DoMath(Point3 i_dCtr, Point3 i_dVec, double i_dCutoff)
		{
			int nError = 0;
			if( m_pBestfit != (CPCDbest_fit_ell*)0 )
			{
				// The native buffers are freed once the native fit has returned.
				double* dPt = Point3ToArray( i_dCtr );
				double* dVec = Point3ToArray( i_dVec );
				nError = Module1.CPCDbest_fit_ell_dot_DoMath( (CPCDbest_fit_ell*)m_pBestfit, dPt, dVec );
				Delete( dPt );
				Delete( dVec );
			}
			return nError;
		}

		#endregion // Public Overriden Methods - End

		#region ** Protected Overriden Methods - Start **

		/// <summary>
		/// Performs necessary cleanup prior to garbage collection
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool bDisposing)
		{
			// On the finalizer path only the base cleanup runs. On the disposing path the finally
			// block ensures the base runs even if ReleaseManagedResources throws.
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
			// Release any unmanaged resources.
			else
				base.Dispose( false );
		}

		#endregion // Protected Overriden Methods - End
	}
}
