// Stand-in for the toolkit's delegate that receives each measured contact point.
using CytaVik.Toolkit.Features;

namespace CytaVik.Toolkit.Execution
{
    public delegate void ExecutionAddIContactPointDelegate(IContactPoint i_ContactPoint);
}
