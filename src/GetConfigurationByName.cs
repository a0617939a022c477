/*
 * Despite its name, an opaque 8-byte native value rather than a lookup;
 * Module1.AssignConfigurationQuery copies it and Module1.DisposeConfigurationQuery releases it
 * through raw pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct GetConfigurationByName
{
    [SpecialName]
    public static unsafe void Release(GetConfigurationByName* target)
    {
        Module1.DisposeConfigurationQuery(target);
    }
    [SpecialName]
    public static unsafe void CopyFrom(GetConfigurationByName* target, GetConfigurationByName* source)
    {
        Module1.AssignConfigurationQuery(target, source);
    }

    private long _data;
}
