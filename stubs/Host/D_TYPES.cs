// Stand-in for the host's data-type table D_TYPES: the type enum and the typed value records.
internal struct D_TYPES
{
    internal enum D_TYPE
    {
    }

    internal struct D_TYPE2
    {
    }

    internal struct D_TYPELong
    {
    }

    internal struct D_TYPELongPtr
    {
    }

    internal struct D_TYPEDouble
    {
    }
}
