/*
 * Wraps a native dimension command as an IDimension, with result values such as deviation,
 * tolerances and statistics read through the inherited string-keyed Get. ReplaceExternalCommand
 * resolves a toolkit command to its native command using the part program pointer stored by the
 * constructor, then hands it to one of four native setters chosen by index. DataPoints gathers
 * points from the feature commands this dimension references. ToolkitMetaData lists the keys the
 * command exposes, or falls back to a temporary dictionary when no native command is attached.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command;
using System.Runtime.InteropServices;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Helpers;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.Dimensions;
using CytaVik.Toolkit.Command.Dimensions.Tolerances;
using PCDLRN;

namespace CytaVik.Toolkit
{
    
    internal class LegacyDimension : LegacyCommand, IDimension
    {
        /// <summary>
        /// Parsed anew on every read; CreationGUID returns it.
        /// </summary>
        public static Guid StaticCreationGUID { get { return new Guid("ab4f1a8b-7cfc-4af9-9fe9-5b55ea42bcba"); } }
        unsafe public LegacyDimension(CPCDcommand* i_PCDMISCommand,
            ICommandManager i_CmdMgr,
            CPCDpart_program* i_PartProgram)
            : base(i_PCDMISCommand, i_CmdMgr)
        {

            // The flag is set only after the pointer is stored, so if anything in the try block
            // throws, the finally block calls base.Dispose(true) before the exception leaves the
            // constructor.
            bool IsInitiComplete = false;

            try
            {
                m_pPartProgram = i_PartProgram;
                IsInitiComplete = true;
            }
            finally
            {
                if (!IsInitiComplete)
                    base.Dispose(true);
            }

        }

        unsafe public LegacyDimension(CPCDcommand* i_PCDMISCommand,
            ICommandManager i_CmdMgr)
            : base(i_PCDMISCommand, i_CmdMgr)
        {
            // This constructor uses the same guarded pattern but records no part program, so
            // ReplaceExternalCommand will pass a null pointer to Module1.GetCPCDcommand.
            bool IsInitiComplete = false;
            try
            {
                m_pPartProgram = null;
                IsInitiComplete = true;
            }
            finally
            {
                if (!IsInitiComplete)
                    base.Dispose(true);
            }
        }


        /// <summary>
        /// Most result values here are read-only, and each getter unboxes what Get returns; a
        /// stored value that is not a boxed double throws at the cast.
        /// </summary>
        public virtual double Bonus
        {
            get
            {
                return (double)Get("Bonus");
            }
        }


        public virtual double Deviation
        {
            get
            {
                return (double)Get("Deviation");
            }
        }


        public virtual double DeviationAngle
        {
            get
            {
                return (double)Get("DeviationAngle");
            }
        }


        public virtual Point3 DeviationPosition
        {
            get
            {
                return (Point3)Get("DeviationPosition");
            }
        }


        public virtual Point3 DeviationVector
        {
            get
            {
                return (Point3)Get("DeviationVector");
            }
        }


        public virtual double Max
        {
            get
            {
                return (double)Get("Max");
            }

        }


        public virtual double Mean
        {
            get
            {
                return (double)Get("Mean");
            }
        }

        public virtual double Measured
        {
            get
            {
                return (double)Get("Measured");
            }
        }


        public virtual double Min
        {
            get
            {
                return (double)Get("Min");
            }
        }


        public virtual double MinusTolerance
        {
            get
            {
                return (double)Get("MinusTolerance");
            }
        }

        public virtual double Nominal
        {
            get
            {
                return (double)Get("Nominal");
            }
        }

        /// <summary>
        /// NominalAngle is the only writable value in this class, and it goes straight to the base
        /// Set under the same key.
        /// </summary>
        public virtual double NominalAngle
        {
            get
            {
                return (double)Get("NominalAngle");
            }
            set
            {
                Set("NominalAngle", value);
            }
        }


        public virtual double OutTolerance
        {
            get
            {
                return (double)Get("OutTolerance");
            }
        }


        public virtual double PlusTolerance
        {
            get
            {
                return (double)Get("PlusTolerance");
            }
        }


        public virtual double StandardDeviation
        {
            get
            {
                return (double)Get("StandardDeviation");
            }
        }


        unsafe public virtual bool ReplaceExternalCommand(int i_Index, IToolkitCommand i_Command)
        {


            bool bRetVal = true;
            CPCDcommand *pPCDMISCommand;

            // The toolkit command is resolved against the stored part program, and a null result
            // makes the method return false without changing the dimension.
            pPCDMISCommand = Module1.GetCPCDcommand(m_pPartProgram, i_Command);

            if (pPCDMISCommand != null)
            {
                // Index 0 calls setNominalFeature and indices 1 to 3 call setFeat1Measured to
                // setFeat3Measured on this command viewed as a basic dimension; for example, index
                // 2 calls setFeat2Measured. Any other index changes nothing but still returns true
                // once the command resolves.
                switch (i_Index)
                {
                    case 0:
                        Module1.setNominalFeature((CPCDbasic_dimension*)PCDMISCommand, pPCDMISCommand);
                        break;
                    case 1:
                        Module1.setFeat1Measured((CPCDbasic_dimension*)PCDMISCommand, pPCDMISCommand);
                        break;
                    case 2:
                        Module1.setFeat2Measured((CPCDbasic_dimension*)PCDMISCommand, pPCDMISCommand);
                        break;
                    case 3:
                        Module1.setFeat3Measured((CPCDbasic_dimension*)PCDMISCommand, pPCDMISCommand);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Gets the SerializableList of IPoint
        /// </summary>
        public virtual SerializableList<IPoint> DataPoints
        {
            get
            {
                // Each external command that Module1.IsFeature accepts contributes its own
                // DataPoints, in enumeration order, and the rest are skipped; with no such
                // commands the result is an empty list, not null.
                IToolkitCommand tCommand = null;
                SerializableList<IPoint> listPoints = new SerializableList<IPoint>() ;

                    foreach (IToolkitCommand tempCommand in DictionaryHelper.GetExternalCommands(this))
                    {
                        tCommand = tempCommand;
                        if (Module1.IsFeature(tCommand))
                        {
                            listPoints.AddRange(((IFeature)tCommand).DataPoints);
                        }
                    }

                return listPoints ;

            }
        }



        /// <summary>
        /// Sets whether the command is hidden
        /// </summary>
        unsafe public virtual void SetInternalCommand(bool i_Value)
        {
            // Does nothing when no native command can be made.
            if (PCDMISCommand != null)
            {
                Module1.set_HiddenCommand(PCDMISCommand, i_Value);
            }

        }

        public override Guid CreationGUID
        {
            get { return StaticCreationGUID; }
        }

        unsafe override public ICollection<IToolkitMetaData> ToolkitMetaData
        {
            get
            {
                List<IToolkitMetaData> meta = null;
                IToolkitFactory toolkitfactory;
                object obj = null;
                toolkitfactory = null;
                ICollection<IToolkitMetaData> RetVal;
 
                // With a native command attached, the metadata list is rebuilt on every read;
                // otherwise the collection held by m_TempDictionary is returned as it is.
                if (m_PCDMISCommand != null)
                {
                    meta = new List<IToolkitMetaData>();

                    //add shared metadata

                    obj = null;

                    // Keys are added in a fixed order, so callers that walk the collection see the
                    // same sequence each time.
                    toolkitfactory = ToolkitFactory.GetInstance();
                            meta.Add(toolkitfactory.CreateIMetaData("PCDMISType"));

                            meta.Add(toolkitfactory.CreateIMetaData("PCDMISUID"));

                            meta.Add(toolkitfactory.CreateIMetaData("ID") );

                            meta.Add(toolkitfactory.CreateIMetaData("Angle")  );

                            meta.Add(toolkitfactory.CreateIMetaData("ArrowMultiplier")  ) ;

                            meta.Add(toolkitfactory.CreateIMetaData("Axis") );

                            meta.Add(toolkitfactory.CreateIMetaData("Feature1") );

                            // Feature2 and Feature3 are described only when Get returns a
                            // non-empty string for them; a null, non-string or empty value leaves
                            // that key out, while the three Feature*Command entries below are
                            // added regardless.
                            obj = Get("Feature2");

                            if (Module1.IsString(obj))
                            {
                                if (((string)obj).Length > 0)
                                {
                                    meta.Add(toolkitfactory.CreateIMetaData("Feature2") );
                                }
                            }

                            obj = Get("Feature3");
                            if (Module1.IsString(obj))
                            {
                                if (((string)obj).Length > 0)
                                {
                                    meta.Add(toolkitfactory.CreateIMetaData("Feature3") );
                                }
                            }

                            // These three entries use the four-argument CreateIMetaData overload
                            // with flags false, false, true, unlike the single-argument form used
                            // for every other key.
                            meta.Add(toolkitfactory.CreateIMetaData("Feature1Command",false,false,true));

                            meta.Add(toolkitfactory.CreateIMetaData("Feature2Command",false,false,true));

                            meta.Add(toolkitfactory.CreateIMetaData("Feature3Command",false,false,true));

                            meta.Add(toolkitfactory.CreateIMetaData("GraphicalAnalysis") );

                            meta.Add(toolkitfactory.CreateIMetaData("Length") );

                            meta.Add(toolkitfactory.CreateIMetaData("MinusTolerance") );

                            meta.Add(toolkitfactory.CreateIMetaData("Nominal") );

                            meta.Add(toolkitfactory.CreateIMetaData("NominalAngle")  );

                            meta.Add(toolkitfactory.CreateIMetaData("PlusTolerance")  );

                            meta.Add(toolkitfactory.CreateIMetaData("TextualAnalysis")  );

                            meta.Add(toolkitfactory.CreateIMetaData("Units")  );

                            RetVal = meta ;


                }
                else
                {
                    RetVal = m_TempDictionary.ToolkitMetaData;
                }
                return RetVal;
            }
        }

        /// <summary>
        /// Neither hook calls the base, so any work the base class does at these points does not
        /// run for dimensions.
        /// </summary>
        override public void DoBeforeSerialization()
        {
        }

        override public void DoAfterDeserialization()
        {
        }

    }

}
