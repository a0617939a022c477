/*
 * Presents a line feature of the native command through typed properties that cast values from the
 * inherited string-keyed Get and Set. The line vectors map onto the generic "MeasVector" and
 * "TheoVector" keys, and the surface and edge vectors onto "TheoSurfaceVector" and
 * "TheoEdgeVector", while the other properties use keys matching their own names.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Helpers;
using System;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.StatsLedger;

namespace CytaVik.Toolkit
{

    internal class LegacyLine : LegacyFeature, ILine
    {
        public static Guid StaticCreationGUID { get { return new Guid("715f0e22-ddf7-4aef-859b-7544d4667812"); } }

        unsafe public LegacyLine(CPCDcommand* i_PCDMISCommand, 
            ICommandManager i_CmdMgr)
            : base(i_PCDMISCommand, i_CmdMgr)
        { }


        /*
         * ILine
         */
        public virtual Point3 MeasLineVector
        {
            // This vector, the measured start and end points and the measured length have no
            // setter, so they can change only through Set with the key; MeasMidPoint is the
            // exception and is writable.
            get { return (Point3)Get("MeasVector"); }
        }

        public virtual Point3 TheoLineVector
        {
            get { return (Point3)Get("TheoVector"); }
            set { Set("TheoVector", value); }
        }

        public virtual Point3 MeasStartPoint
        {
            get { return (Point3)Get("MeasStartPoint"); }
        }

        public virtual Point3 TheoStartPoint
        {
            get { return (Point3)Get("TheoStartPoint"); }
            set { Set("TheoStartPoint", value); }
        }

        public virtual Point3 MeasMidPoint
        {
            get { return (Point3)Get("MeasMidPoint"); }
            set { Set("MeasMidPoint", value); }
        }

        public virtual Point3 TheoMidPoint
        {
            get { return (Point3)Get("TheoMidPoint"); }
            set { Set("TheoMidPoint", value); }
        }

        public virtual Point3 MeasEndPoint
        {
            get { return (Point3)Get("MeasEndPoint"); }            
        }

        public virtual Point3 TheoEndPoint
        {
            get { return (Point3)Get("TheoEndPoint"); }
            set { Set("TheoEndPoint", value); }
        }

        public virtual double TheoLength
        {
            get { return (double)Get("TheoLength"); }
            set { Set("TheoLength", value); }
        }

        public virtual double MeasLength
        {
            get { return (double)Get("MeasLength"); }
        }

        /// <summary>
        /// Although the name has no prefix, both accessors use the theoretical surface vector key.
        /// </summary>
        public virtual Point3 SurfaceVector
        {
            get { return (Point3)Get("TheoSurfaceVector"); }
            set { Set("TheoSurfaceVector", value); }
        }

        public virtual Point3 EdgeVector
        {
            get { return (Point3)Get("TheoEdgeVector"); }
        }


        /// <summary>
        /// Returns the fixed identifier parsed from StaticCreationGUID.
        /// </summary>
        public override Guid CreationGUID
        {
            get { return StaticCreationGUID; }
        }
    }
}
