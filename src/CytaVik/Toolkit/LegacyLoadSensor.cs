/*
 * Wraps a native load-probes command as an IProbe and keeps the sensor and the active-tip command
 * in managed fields instead of the base key store. The Get and Add overrides intercept the
 * "Sensor" key and the "Sensor" data type, so the field stands in for the stored value, while
 * other keys and data still reach LegacyCommand.
 */
using System;
using CytaVik.Toolkit.Sensors;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using PCDLRN;

namespace CytaVik.Toolkit
{
    internal class LegacyLoadSensor : LegacyCommand, IProbe
    {
        public ISensor m_Sensor;
        public ISetActiveTipCommand setActiveTipCommand;
        unsafe protected CPCDload_probes* baseCommand;

        public static Guid StaticCreationGUID { get { return new Guid("56C7B568-BD5D-4074-886F-8DD9659F0A00"); } }

        unsafe public LegacyLoadSensor(CPCDcommand* PCDMISCommand, ICommandManager cmdMgr) : base(PCDMISCommand, cmdMgr)
        {
            baseCommand = (CPCDload_probes*)PCDMISCommand;
        }


        unsafe public virtual void SaveProbeFile()
        {
            Module1.SaveProbeFile((CPCDload_probes*)PCDMISCommand);
        }

        public virtual string FileName
        {
            get { return Get("Filename") as string; }
            set { Set("Filename", value); }
        }

        unsafe public virtual ISensor Sensor
        {
            get { return (ISensor)Get("Sensor"); }
            set
            {
                // The field is set first, so Get("Sensor") returns the assigned value at once;
                // when Tips is present, the Add call goes through the override below, which
                // replaces the field with the new managed sensor if the metadata's DataType is
                // "Sensor".
                m_Sensor = value;
                if (value.Tips != null)
                    Add(ManagedProbeHelper.CreateNewManagedSensor((CPCDload_probes*)PCDMISCommand, null, value.Tips), ToolkitFactory.GetInstance().CreateIMetaData("Sensor", false, false));

                return;
            }
        }


        public virtual ISetActiveTipCommand SetActiveTipCommand
        {
            // This value is held only in this field, never in the base store, so Get does not see
            // it.
            get { return setActiveTipCommand; }
            set { setActiveTipCommand = value; }
        }


        override public Object Get(string i_Key)
        {
            if (i_Key == "Sensor")
                return m_Sensor;
            else
            return base.Get(i_Key);
        }


        override public void Add(Object i_Object, IToolkitMetaData i_ToolkitMetaData)
        {
            if (i_ToolkitMetaData.DataType == "Sensor")
                m_Sensor = (ISensor)i_Object;
            else
            base.Add(i_Object, i_ToolkitMetaData);
        }

        public override Guid CreationGUID
        {
            get { return StaticCreationGUID; }
        }
    }
}
