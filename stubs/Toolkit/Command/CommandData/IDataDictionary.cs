// Stand-in for the toolkit's data dictionary: values by key, each with its meta data.
using System.Collections.Generic;

namespace CytaVik.Toolkit.Command.CommandData
{
    public interface IDataDictionary
    {
        ICollection<IToolkitMetaData> ToolkitMetaData { get; }
        void Add(object i_Object, IToolkitMetaData i_ToolkitMetaData);
        void Remove(string i_Key);
        object Get(string i_Key);
        void Set(string i_Key, object i_Object);
        bool Contains(string i_Key);
    }
}
