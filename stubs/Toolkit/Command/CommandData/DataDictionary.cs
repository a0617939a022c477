// Stand-in for the toolkit's data dictionary object that the factory makes: it stores values by key.
using System;
using System.Collections.Generic;

namespace CytaVik.Toolkit.Command.CommandData
{
    public class DataDictionary : IDataDictionary
    {
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly List<IToolkitMetaData> m_MetaData = new List<IToolkitMetaData>();
        private readonly string m_Type;

        public DataDictionary(string i_Type)
        {
            m_Type = i_Type;
        }

        /// <summary>
        /// The meta data of the entries added so far, in the order they were added.
        /// </summary>
        public virtual ICollection<IToolkitMetaData> ToolkitMetaData
        {
            get { return new List<IToolkitMetaData>(m_MetaData); }
        }

        /// <summary>
        /// The key of the new entry is the meta data's DataType.
        /// </summary>
        public virtual void Add(object i_Object, IToolkitMetaData i_ToolkitMetaData)
        {
            Remove(i_ToolkitMetaData.DataType);
            m_Values[i_ToolkitMetaData.DataType] = i_Object;
            m_MetaData.Add(i_ToolkitMetaData);
        }

        public virtual void Remove(string i_Key)
        {
            m_Values.Remove(i_Key);
            m_MetaData.RemoveAll(m => string.Equals(m.DataType, i_Key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// An entry added as a DictionaryAliasDelegate yields what its getter returns; an absent
        /// key yields null.
        /// </summary>
        public virtual object Get(string i_Key)
        {
            object value;
            if (!m_Values.TryGetValue(i_Key, out value))
            {
                return null;
            }
            DictionaryAliasDelegate alias = value as DictionaryAliasDelegate;
            if (alias != null)
            {
                return alias.Getter == null ? null : alias.Getter();
            }
            return value;
        }

        /// <summary>
        /// An entry added as a DictionaryAliasDelegate hands the value to its setter (and ignores it
        /// without one); any other key stores the value.
        /// </summary>
        public virtual void Set(string i_Key, object i_Object)
        {
            object value;
            DictionaryAliasDelegate alias;
            if (m_Values.TryGetValue(i_Key, out value) && (alias = value as DictionaryAliasDelegate) != null)
            {
                if (alias.Setter != null)
                {
                    alias.Setter(i_Object);
                }
                return;
            }
            m_Values[i_Key] = i_Object;
        }

        public virtual bool Contains(string i_Key)
        {
            return m_Values.ContainsKey(i_Key);
        }
    }
}
