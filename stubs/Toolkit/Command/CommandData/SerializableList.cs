// Stand-in for the toolkit's serializable list.
using System.Collections.Generic;

namespace CytaVik.Toolkit.Command.CommandData
{
    public class SerializableList<T> : List<T>
    {
    }
}
