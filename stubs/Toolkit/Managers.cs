// Stand-in for the toolkit's manager base classes that the back end's managers derive from.
using System;

namespace CytaVik.Toolkit.Resource
{
    public abstract class BaseResourceManager : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}

namespace CytaVik.Toolkit.Control
{
    public abstract class BaseControlManager : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}
