/*
 * Exposes a cylinder feature of the underlying native command as typed properties, each cast over
 * the string-keyed Get and Set inherited from LegacyFeature. Every keyed property goes through the
 * Get and Set overrides here, which rename "TheoAxisVector" to "TheoVector" before the base
 * lookup, so TheoAxisVector and any caller using "TheoVector" share one stored value. CreationGUID
 * returns a fixed identifier for this class.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Helpers;
using System;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.StatsLedger;

namespace CytaVik.Toolkit
{
    internal class LegacyCylinder : LegacyFeature, ICylinder
    {
        /// <summary>
        /// A new Guid is parsed from the same literal on each read, so the results are separate
        /// values that compare equal; CreationGUID below returns this one.
        /// </summary>
        public static Guid StaticCreationGUID { get { return new Guid("49a60a23-bd40-4579-a0c8-174241b63ea3"); } }

        unsafe public LegacyCylinder(CPCDcommand *i_PCDMISCommand,
            ICommandManager i_CmdMgr)
            : base(i_PCDMISCommand, i_CmdMgr)
        { }

        public virtual Point3 MeasAxisVector
        {
            get { return (Point3)Get("MeasAxisVector"); }
            set { Set("MeasAxisVector", value); }
        }

        public virtual Point3 TheoAxisVector
        {
            get { return (Point3)Get("TheoAxisVector"); }
            set { Set("TheoAxisVector", value); }
        }

        public virtual double MeasDiameter
        {
            // The unboxing cast needs the stored object to be exactly a boxed double: a null
            // throws NullReferenceException and a boxed value of another numeric type throws
            // InvalidCastException.
            get { return (double)Get("MeasDiameter"); }
            set { Set("MeasDiameter", value); }
        }
        public virtual double TheoDiameter
        {
            get { return (double)Get("TheoDiameter"); }
            set { Set("TheoDiameter", value); }
        }

        public virtual bool Inner
        {
            get { return (bool)Get("Inner"); }
            set { Set("Inner", value); }
        }

        public virtual double MeasLength
        {
            get { return (double)Get("MeasLength"); }
            set { Set("MeasLength", value); }
        }

        public virtual double TheoLength
        {
            get { return (double)Get("TheoLength"); }
            set { Set("TheoLength", value); }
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

        public virtual Point3 MeasStartPoint
        {
            get { return (Point3)Get("MeasStartPoint"); }
            set { Set("MeasStartPoint", value); }
        }

        public virtual Point3 TheoStartPoint
        {
            get { return (Point3)Get("TheoStartPoint"); }
            set { Set("TheoStartPoint", value); }
        }

        public virtual Point3 MeasEndPoint
        {
            get { return (Point3)Get("MeasEndPoint"); }
            set { Set("MeasEndPoint", value); }
        }

        public virtual Point3 TheoEndPoint
        {
            get { return (Point3)Get("TheoEndPoint"); }
            set { Set("TheoEndPoint", value); }
        }

        public virtual Point3 ZeroAngleVector
        {
            get { return (Point3)Get("ZeroAngleVector"); }
            set { Set("ZeroAngleVector", value); }
        }

        public virtual bool Clockwise
        {
            get { return (bool)Get("Clockwise"); }
            set { Set("Clockwise", value); }
        }

        /// <summary>
        /// Reads and writes of "TheoAxisVector" are served from the "TheoVector" key. All other
        /// keys pass through unchanged.
        /// </summary>
        public override object Get(string i_Key)
        {
            // The == match is ordinal and case-sensitive, so a differently cased key reaches the
            // base under its own name; renaming here rather than in the property also covers
            // callers that pass the string key to Get directly.
            if (i_Key == "TheoAxisVector")
            {
                i_Key = "TheoVector";
            }

            return base.Get(i_Key);
        }

        public override void Set(string i_Key, object i_Object)
        {
            // This must stay identical to the mapping in Get so that a value written as
            // "TheoAxisVector" is read back from the same "TheoVector" slot.
            if (i_Key == "TheoAxisVector")
            {
                i_Key = "TheoVector";
            }

            base.Set(i_Key, i_Object);
        }


        /// <summary>
        /// StartAngle and EndAngle pass straight through with no unit conversion or range check, so
        /// callers get whatever the underlying key stores.
        /// </summary>
        public virtual double StartAngle
        {
            get { return (double)Get("StartAngle"); }
            set { Set("StartAngle", value); }
        }

        public virtual double EndAngle
        {
            get { return (double)Get("EndAngle"); }
            set { Set("EndAngle", value); }
        }

        public override Guid CreationGUID
        {
            get { return StaticCreationGUID; }
        }
    }
}
