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
	[ClassInterface( ClassInterfaceType.None )]
	[Guid( "5C5151F8-5BB9-4482-8406-76189DC2DDE8" )]
	[ComponentManager.Component( ComponentName = "PCDMIS Best-Fit Cylinder" )]
	internal partial class PCDMISBestfitCylinder : PCDMISBestfit, IBestfitCylinder
	{
		#region ** Constructors and Destructor **

		/// <summary>
		/// Initializes a new instance of the PCDMISBestfitCylinder class that represents 
		/// one type of best-fit feature.
		/// </summary>
		/// <param name="i_PartProgram">The part program associated with the actual
		/// measured feature.</param>
		unsafe public PCDMISBestfitCylinder(CPCDpart_program* i_PartProgram)
			: base(i_PartProgram)
		{
			// bInit is set only after both fields are assigned. If an assignment throws, the
			// finally block disposes the base while the exception propagates.
			bool bInit = false;
			try
			{
				m_pPartProgram = i_PartProgram;
				// The cylinder fit pointer starts null, so PreserveINOUT does nothing until it is
				// set.
				m_pBestfit = (CPCDbest_fit*)(CPCDbest_fit_cylinder*)0;
				bInit = true;
			}
			finally
			{
				if( !bInit )
					base.Dispose( true ); // Release unmanaged resources
			}
		}

		#endregion

		#region ** Public IBestfitCylinder Interface Methods - Start **

		/// <summary>
		/// Gets or sets the measured feature axis vector.
		/// </summary>
		virtual public Point3 MeasAxisVector
		{
			get
			{
				Point3 pt = null;
				// The axis uses index 1 with set 3 (measured) or 2 (theoretical), and is mapped
				// back as a direction when a transform is set.
				pt = gp_helper_point3( 1, 3 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Orientation, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the theoretical feature axis vector.
		/// </summary>
		virtual public Point3 TheoAxisVector
		{
			get
			{
				Point3 pt = null;
				pt = gp_helper_point3( 1, 2 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Orientation, pt);
				return pt;
			}
			set
			{
			}
		}

		virtual public double MeasDiameter
		{
			set
			{
			}
		}

		virtual public double TheoDiameter
		{
			set
			{
			}
		}

		virtual public bool Clockwise
		{
			get
			{
				// This always reports true, whatever the native data holds.
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the measured length of the feature from the end of the cylinder to
		/// the tip of the cylinder (the closest point to the CMM).
		/// </summary>
		virtual public double MeasLength
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the theoretical length of the feature from the end of the
		/// cylinder to the tip of the cylinder (the closest point to the CMM).
		/// </summary>
		virtual public double TheoLength
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the measured mid point of the feature in the current coordinate
		/// system (XYZIJK = 8, 3).  Note that you must set this property when testing; you
		/// cannot rely on PC-DMIS to do that for you like it will do during normal
		/// operation.
		/// </summary>
		virtual public Point3 MeasMidPoint
		{
			get
			{
				Point3 pt = null;
				// The end-point items are 7 (start), 8 (mid) and 9 (end); the last argument is 3
				// for measured and 2 for theoretical. All are mapped back as positions.
				pt = gp_helper_point3( 8, 3 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the theoretical mid point of the feature in the current coordinate
		/// system (XYZIJK = 8, 2).  Note that you must set this property when testing; you
		/// cannot rely on PC-DMIS to do that for you like it will do during normal
		/// operation.
		/// </summary>
		virtual public Point3 TheoMidPoint
		{
			get
			{
				Point3 pt = null;
				// Same item as MeasMidPoint, read from the theoretical set.
				pt = gp_helper_point3( 8, 2 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the measured start point of the feature in the current coordinate
		/// system (XYZIJK = 7, 3).  Note that you must set this property when testing; you
		/// cannot rely on PC-DMIS to do that for you like it will do during normal
		/// operation.
		/// </summary>
		virtual public Point3 MeasStartPoint
		{
			get
			{
				Point3 pt = null;
				// The start point uses index 7; keep it distinct from the mid (8) and end (9)
				// indices.
				pt = gp_helper_point3( 7, 3 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the theoretical start point of the feature in the current coordinate
		/// system (XYZIJK = 7, 2).  Note that you must set this property when testing; you
		/// cannot rely on PC-DMIS to do that for you like it will do during normal
		/// operation.
		/// </summary>
		virtual public Point3 TheoStartPoint
		{
			get
			{
				Point3 pt = null;
				pt = gp_helper_point3( 7, 2 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the measured end point of the feature in the current coordinate
		/// system (XYZIJK = 9, 3).  Note that you must set this property when testing; you
		/// cannot rely on PC-DMIS to do that for you like it will do during normal
		/// operation.
		/// </summary>
		virtual public Point3 MeasEndPoint
		{
			get
			{
				Point3 pt = null;
				// The end point uses index 9, mapped back like the other end points.
				pt = gp_helper_point3( 9, 3 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the theoretical end point of the feature in the current coordinate
		/// system (XYZIJK = 9, 2).  Note that you must set this property when testing; you
		/// cannot rely on PC-DMIS to do that for you like it will do during normal
		/// operation.
		/// </summary>
		virtual public Point3 TheoEndPoint
		{
			get
			{
				Point3 pt = null;
				pt = gp_helper_point3( 9, 2 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
			set
			{
			}
		}

		virtual public Point3 ZeroAngleVector
		{
			set
			{
			}
		}

		virtual public double StartAngle
		{
			get
			{
				// Not currently supported in PC-DMIS
				return 0;
			}
			set
			{
			}
		}

		virtual public double EndAngle
		{
			get
			{
				Point3 pt = null;
				// Index 16 is read from the theoretical set (2), and only X is used as the end
				// angle; Y and Z are ignored. For example, a returned point (90, 0, 0) gives 90.
				pt = gp_helper_point3( 16, 2 );
				return pt.X;
			}
			set
			{
			}
		}

		virtual public unsafe void PreserveINOUT()
		{
			// Cylinders use their own native entry point, with the pointer cast to the cylinder
			// type.
			if( m_pBestfit != (CPCDbest_fit_cylinder*)0 )
				NativeMethods.SetPreserveInOut( (CPCDbest_fit_cylinder*)m_pBestfit, true );
		}

		#endregion // Public IBestfitCylinder Interface Methods - End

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
		/// Fits the cylinder to the measured hits through the native fit, starting from the centre and
		/// vector given (either may be null); the cutoff is not used. 0 when there is no native fit.
		/// </summary>
		override public unsafe int DoMath(Point3 i_dCtr, Point3 i_dVec, double i_dCutoff)
		{
			int nError = 0;
			if( m_pBestfit != (CPCDbest_fit_cylinder*)0 )
			{
				// The native buffers are freed once the native fit has returned.
				double* dPt = Point3ToArray( i_dCtr );
				double* dVec = Point3ToArray( i_dVec );
				nError = Module1.CPCDbest_fit_cylinder_dot_DoMath( (CPCDbest_fit_cylinder*)m_pBestfit, dPt, dVec );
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
