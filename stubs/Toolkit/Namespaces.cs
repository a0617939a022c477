// Stand-in for the toolkit: its namespaces, so that every using of the back end resolves; the
// types that the back end uses live in the files beside this one.

namespace CytaVik.Communication.Service
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Caliper
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.CartesianAlignment
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Command.CreationInfo.PCDMIS
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Command.Dimensions.Tolerances
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.ExceptionHandling
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.File
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Measurable
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.StatsLedger
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Units
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Windows.Forms
{
    internal static class NamespaceMarker
    {
    }
}
