using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Features;
using System;

namespace CytaVik.Toolkit
{

    /// <summary>
    /// High-point feature exposed as a point. Centroids map onto the start and center keys.
    /// </summary>
    internal class LegacyHighPoint : LegacyFeature, IPoint
    {
        unsafe public LegacyHighPoint(CPCDcommand* i_PCDMISCommand, 
            ICommandManager i_CmdMgr)
            : base(i_PCDMISCommand, i_CmdMgr)
        { }


        /// <summary>
        /// The theoretical centroid is stored under "TheoStartPoint".
        /// </summary>
        override public Point3 TheoCentroid
        {
            get { return (Point3)Get("TheoStartPoint"); }
            set { Set("TheoStartPoint", value); }
        }

        /// <summary>
        /// The measured centroid is stored under "MeasCenter".
        /// </summary>
        override public Point3 MeasCentroid
        {
            get { return (Point3)Get("MeasCenter"); }
            set { Set("MeasCenter", value); }
        }

        override public Point3 TheoVector
        {
            get { return (Point3)Get("TheoVector"); }
            set { Set("TheoVector", value); }
        }

        override public Point3 MeasVector
        {
            get { return (Point3)Get("MeasVector"); }
            set { Set("MeasVector", value); }
        }

        /// <summary>
        /// Quality and Tag always read 0, and assigned values are discarded.
        /// </summary>
        public virtual Byte Quality
        {
            get { return 0; }
            set { }
        }

        public virtual Byte Tag
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Creates an empty point
        /// </summary>
        /// <returns>Empty IPoint</returns>
        public virtual IPoint CreateEmpty()
        {
            // Returns a fresh point from the factory that carries none of this feature's values.
            return ToolkitFactory.GetInstance().CreateIPoint();
        }
    }
}
