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
	/// one is for cone features.
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[Guid( "3062E146-2046-4229-9C36-E5296D265C25" )]
	[ComponentManager.Component( ComponentName = "PCDMIS Best-Fit Cone" )]
	internal partial class PCDMISBestfitCone : PCDMISBestfit, IBestfitCone
	{
		#region ** Constructors and Destructor **

		/// <summary>
		/// Initializes a new instance of the PCDMISBestfitCone class that represents one
		/// type of best-fit feature method used by PC-DMIS, wherein you probe a series of
		/// points, then PC-DMIS computes the best-fit feature under the points.  This
		/// one is for cone features.
		/// </summary>
		/// <param name="i_PartProgram">The part program associated with the actual
		/// measured feature.</param>
		unsafe public PCDMISBestfitCone(CPCDpart_program* i_PartProgram)
			: base(i_PartProgram)
		{
			// bInit is set only after both fields are assigned. If an assignment throws, the
			// finally block disposes the base while the exception propagates.
			bool bInit = false;
			try
			{
				m_pPartProgram = i_PartProgram;
				// The cone fit pointer starts null, so PreserveINOUT does nothing until it is set.
				m_pBestfit = (CPCDbest_fit*)(CPCDbest_fit_cone*)0;
				bInit = true;
			}
			finally
			{
				if( !bInit )
					base.Dispose( true ); // Release unmanaged resources
			}
		}

		#endregion

		#region ** Public IBestfitCone Interface Methods - Start **

		/// <summary>
		/// Gets or sets the measured cone vertex in the current coordinate system
		/// (XYZIJK = 71, 3).
		/// </summary>
		virtual public Point3 MeasVertex
		{
			get
			{
				Point3 pt = null;
				// Index 71 selects the vertex. Like the circle's centroid, it is mapped back into
				// the current coordinate system when a transform is set.
				pt = gp_helper_point3( 71, 3 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the theoretical cone vertex in the current coordinate system
		/// (XYZIJK = 71, 2).
		/// </summary>
		virtual public Point3 TheoVertex
		{
			get
			{
				Point3 pt = null;
				pt = gp_helper_point3( 71, 2 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Position, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the measured feature axis vector.
		/// </summary>
		virtual public Point3 MeasAxisVector
		{
			get
			{
				Point3 pt = null;
				// The axis uses index 1, the same item the circle uses for its vector. Set 3 is
				// measured and set 2 is theoretical.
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
				// Like the measured axis, this is mapped back as a direction.
				pt = gp_helper_point3( 1, 2 );
				if( m_Transform != null )
					pt = m_Transform.TransformPointBack(Transform.TransformOptions.Orientation, pt);
				return pt;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the measured leg diameter at the specified height.
		/// </summary>
		virtual public double MeasDiameter
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the theoretical leg diameter at the specified height.
		/// </summary>
		virtual public double TheoDiameter
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the angle of the measured cone.
		/// </summary>
		virtual public double MeasAngle
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the angle of the theoretical cone.
		/// </summary>
		virtual public double TheoAngle
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the measured distance from the lower cone base to the point where the diameter
		/// is measured.
		/// </summary>
		virtual public double MeasStartHeight
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the theoretical distance from the lower cone base to the point where the
		/// diameter is measured.
		/// </summary>
		virtual public double TheoStartHeight
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the measured distance from the upper cone base to the point where the diameter
		/// is measured.
		/// </summary>
		virtual public double MeasEndHeight
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the theoretical distance from the upper cone base to the point where the
		/// diameter is measured.
		/// </summary>
		virtual public double TheoEndHeight
		{
			set
			{
			}
		}

		/// <summary>
		/// Sets the zero angle vector.
		/// </summary>
		virtual public Point3 ZeroAngleVector
		{
			set
			{
			}
		}

		virtual public unsafe void PreserveINOUT()
		{
			// Each shape has its own native entry point, and the pointer is cast to that shape's
			// type. Passing a pointer of another shape to this call is not valid.
			if( m_pBestfit != (CPCDbest_fit_cone*)0 )
				NativeMethods.SetPreserveInOut( (CPCDbest_fit_cone*)m_pBestfit, true );
		}

		#endregion // Public IBestfitCone Interface Methods - End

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
		/// Fits the cone to the measured hits through the native fit, starting from the centre and
		/// vector given (either may be null); the cutoff is not used. 0 when there is no native fit.
		/// </summary>
		override public unsafe int DoMath(Point3 i_dCtr, Point3 i_dVec, double i_dCutoff)
		{
			int nError = 0;
			if( m_pBestfit != (CPCDbest_fit_cone*)0 )
			{
				// The native buffers are freed once the native fit has returned.
				double* dPt = Point3ToArray( i_dCtr );
				double* dVec = Point3ToArray( i_dVec );
				nError = Module1.CPCDbest_fit_cone_dot_DoMath( (CPCDbest_fit_cone*)m_pBestfit, dPt, dVec );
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
			// On the disposing path, ReleaseManagedResources runs first and the finally block
			// ensures the base is disposed even if it throws. On the finalizer path only the base
			// cleanup runs.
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
