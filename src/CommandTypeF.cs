using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// One kind of native command, reached only through pointers. Module1 reads it as the host's
/// generic command or feature, so no field is declared here.
/// </summary>
[StructLayout(LayoutKind.Sequential), NativeCppClass, UnsafeValueType]
internal struct CommandTypeF
{
}
