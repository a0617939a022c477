// Stand-in for the toolkit: its namespaces, so that every using of the back end resolves; the
// types that the back end uses live in the files beside this one.

namespace CytaVik.Communication.Service
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.PCDMIS
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Pcdmis.Notification
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Pcdmis.Notification.Type
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Alignment.AlignCommand
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Cad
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

namespace CytaVik.Toolkit.Command
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Command.Alignments
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Command.CommandData
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Command.CreationInfo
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

namespace CytaVik.Toolkit.Command.Dimensions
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

namespace CytaVik.Toolkit.Command.Optional
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Editors.Templates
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

namespace CytaVik.Toolkit.Execution
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Features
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

namespace CytaVik.Toolkit.Fixturing
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Graphics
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

namespace CytaVik.Toolkit.Kinematics
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Managers
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.MathTools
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

namespace CytaVik.Toolkit.Sensors
{
    internal static class NamespaceMarker
    {
    }
}

namespace CytaVik.Toolkit.Serialization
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

namespace CytaVik.Toolkit.Strategies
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
