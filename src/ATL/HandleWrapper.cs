/*
 * Mirrors an 8-byte native object as an opaque value type. Release and CopyFrom take raw pointers
 * and hand them to Module1's dispose and copy routines, which do the work.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct HandleWrapper
    {
        [SpecialName]
        public static unsafe void Release(HandleWrapper* target)
        {
            Module1.DisposeHandleWrapper(target);
        }

        [SpecialName]
        public static unsafe void CopyFrom(HandleWrapper* target, HandleWrapper* source)
        {
            Module1.CopyHandleWrapper(target, source);
        }

        private long _handle;
    }
}
