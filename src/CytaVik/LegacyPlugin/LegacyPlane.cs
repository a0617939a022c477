using System;
using System.Runtime.InteropServices;

using NLog;

using CytaVik.Toolkit;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.File;

using Logger = CytaVik.Toolkit.Log.Logger;

namespace CytaVik.LegacyPlugin
{
	/// <summary>
	/// Represents a plane feature.
	/// </summary>
	[ComVisible( true )]
	[ClassInterface( ClassInterfaceType.None )]
	[ProgId( AssemblyInfo.AssemblyCode + ".Legacy.Plane3" )]
	[Guid( "4e8fb6c3-53d8-4da5-af5b-a4abda8ce4c0" )]
	[ComponentManager.Component( ComponentName = "Legacy Feature" )]
	internal class LegacyPlane : LegacyFeature, IPlane
	{
		#region Private Variables

		#endregion // Private Variables

		#region ** Constructors and Destructor **

		/// <summary>
		/// Initializes a new instance of the LegacyPlane class that represents a plane
		/// feature.
		/// </summary>
		unsafe public LegacyPlane( CPCDcommand* i_PCDMISCommand,
			Toolkit.Command.ICommandManager i_CmdMgr )
			: base( i_PCDMISCommand, i_CmdMgr )
		{
			// bOk becomes true only after both defaults are written. If either Set throws, the
			// finally block runs base.Dispose(true) and the exception still propagates to the
			// caller.
			bool bOk = false;
			try
			{
				// New planes start non-circular and with center selection off, so both flags have
				// a stored value from construction on.
				this.IsCircularPlane = false;
				this.IsCenterSelectionEnabled = false;
				bOk = true;
			}
			finally
			{
				if( !bOk )
					base.Dispose( true ); // Clean up at time of error
			}
		}

		#endregion

		#region ** Public LegacyFeature Interface Methods - Start **

		#endregion // Public LegacyFeature Interface Methods - End

		#region ** Public Plane Interface Methods - Start **

		/// <summary>
		/// Gets or sets the measured plane vector, which is the same as the theoretical
		/// plane vector.
		/// </summary>
		override public Point3 MeasVector
		{
			get
			{
				// The cast assumes the value stored under "MeasVector" is a Point3; any other
				// stored type throws InvalidCastException here.
				return (Point3)Get( "MeasVector" );
			}
			set
			{
				Set( "MeasVector", value );
			}
		}

		/// <summary>
		/// Gets or sets the theoretical plane vector, which is the same as the measured
		/// plane vector.
		/// </summary>
		override public Point3 TheoVector
		{
			get
			{
				return (Point3)Get( "TheoVector" );
			}
			set
			{
				Set( "TheoVector", value );
			}
		}

		/// <summary>
		/// Gets or sets the measured plane centroid, i.e. the centroid of the projection
		/// of the measured points onto the plane.
		/// </summary>
		override public Point3 MeasCentroid
		{
			get
			{
				// The measured centroid is stored under the key "MeasCenter", not "MeasCentroid".
				// Keep this key the same as the one used wherever the value is written.
				return (Point3)Get( "MeasCenter" );
			}
			set
			{
				Set( "MeasCenter", value );
			}
		}

		/// <summary>
		/// Gets or sets the theoretical plane centroid, i.e. the centroid of the theoretical
		/// projection onto the plane.
		/// </summary>
		override public Point3 TheoCentroid
		{
			get
			{
				// Stored under "TheoCenter", matching the measured key's naming rather than the
				// property name.
				return (Point3)Get( "TheoCenter" );
			}
			set
			{
				Set( "TheoCenter", value );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the plane has been determined to be
		/// circular.
		/// </summary>
		virtual public Boolean IsCircularPlane
		{
			get
			{
				// Unboxing to Boolean throws if the stored value is null or not a bool.
				return (Boolean)Get( "IsCircularPlane" );
			}
			set
			{
				Set( "IsCircularPlane", value );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the mean centroid of the measured feature
		/// points should be used as the theoretical centroid when centroid constraints are
		/// evaluated.
		/// </summary>
		virtual public Boolean IsCenterSelectionEnabled
		{
			get
			{
				return (Boolean)Get( "IsCenterSelectionEnabled" );
			}
			set
			{
				Set( "IsCenterSelectionEnabled", value );
			}
		}

		#endregion // Public Plane Interface Methods

		#region ** Public Static Methods - Start **

		/// <summary>
		/// Gets the creation identifier of the feature class
		/// </summary>
		public static Guid StaticCreationGUID
		{
			get
			{
				// A new Guid is built on each read, but it always has the same value, so callers
				// compare it by value.
				return new System.Guid( "c064a15d-cde6-4927-b9cd-205913ba49c5" );
			}
		}

		#endregion // Public Static Methods - End

		#region ** Protected Overriden Methods - Start **

		/// <summary>
		/// Gets the GUID associated with this plugin class
		/// </summary>
		override public Guid CreationGUID
		{
			get
			{
				// Returning the static value keeps the instance identifier equal to the class
				// identifier.
				return StaticCreationGUID;
			}
		}

		/// <summary>
		/// Performs necessary cleanup prior to garbage collection
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose( bool bDisposing )
		{
			// Both branches forward the same flag to the base; this class adds nothing to release.
			if( bDisposing )
			{
				try
				{
					// Dispose of all managed resources.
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

		#region ** Private Methods - Start **

		#endregion // Private Methods - End
	}
}
