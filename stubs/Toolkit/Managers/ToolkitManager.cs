// Stand-in for the toolkit's base class of a manager.
using System;

namespace CytaVik.Toolkit.Managers
{
    public abstract class ToolkitManager : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}
