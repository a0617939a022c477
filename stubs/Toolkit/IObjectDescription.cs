// Stand-in for the toolkit's description of an object: its type name and its identities.
using System;

namespace CytaVik.Toolkit
{
    public interface IObjectDescription
    {
        string TypeDescription { get; }
        Guid InstanceGUID { get; }
        Guid CreationGUID { get; }
    }
}
