// Stand-in for the toolkit's object factory.
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;

namespace CytaVik.Toolkit
{
    public interface IToolkitFactory
    {
        IPoint CreateIPoint();
        IPoint CreateIPoint(string i_Type);
        IDataDictionary CreateIDataDictionary(string i_Type);
        IToolkitMetaData CreateIMetaData(string i_DataType);
        IToolkitMetaData CreateIMetaData(string i_DataType, bool i_bFirstFlag, bool i_bSecondFlag);
        IToolkitMetaData CreateIMetaData(string i_DataType, bool i_bFirstFlag, bool i_bSecondFlag, bool i_bExternalCommand);
        object GetObject(long i_Handle);
    }

    public class ToolkitFactory : IToolkitFactory
    {
        private static readonly ToolkitFactory s_Instance = new ToolkitFactory();

        private readonly Dictionary<long, object> m_Objects = new Dictionary<long, object>();
        private long m_LastHandle;

        public static IToolkitFactory GetInstance()
        {
            return s_Instance;
        }

        /// <summary>
        /// A contact point is the only kind of point this factory makes.
        /// </summary>
        public IPoint CreateIPoint()
        {
            return new ContactPoint();
        }

        /// <summary>
        /// The type name is matched ignoring case; an unknown type gives null.
        /// </summary>
        public IPoint CreateIPoint(string i_Type)
        {
            if (string.Equals(i_Type, "Contact", StringComparison.OrdinalIgnoreCase))
            {
                return new ContactPoint();
            }
            return null;
        }

        public IDataDictionary CreateIDataDictionary(string i_Type)
        {
            return new DataDictionary(i_Type);
        }

        public IToolkitMetaData CreateIMetaData(string i_DataType)
        {
            return new ToolkitMetaData(i_DataType, false, false, false);
        }

        public IToolkitMetaData CreateIMetaData(string i_DataType, bool i_bFirstFlag, bool i_bSecondFlag)
        {
            return new ToolkitMetaData(i_DataType, i_bFirstFlag, i_bSecondFlag, false);
        }

        /// <summary>
        /// The last flag marks an entry whose value is another command (see DictionaryHelper).
        /// </summary>
        public IToolkitMetaData CreateIMetaData(string i_DataType, bool i_bFirstFlag, bool i_bSecondFlag, bool i_bExternalCommand)
        {
            return new ToolkitMetaData(i_DataType, i_bFirstFlag, i_bSecondFlag, i_bExternalCommand);
        }

        /// <summary>
        /// Hands out a handle under which GetObject finds the object again.
        /// </summary>
        public long AddObject(object i_Object)
        {
            lock (m_Objects)
            {
                m_LastHandle++;
                m_Objects[m_LastHandle] = i_Object;
                return m_LastHandle;
            }
        }

        /// <summary>
        /// The object added under the handle, or null for an unknown handle.
        /// </summary>
        public object GetObject(long i_Handle)
        {
            lock (m_Objects)
            {
                object result;
                m_Objects.TryGetValue(i_Handle, out result);
                return result;
            }
        }
    }
}
