// Stand-in for the host's C++ standard library types (namespace std), used through pointers.
using System.Runtime.InteropServices;

namespace std
{
    internal struct AllocTag
    {
    }

    internal struct AllocTagHolder
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct AllocTagHolderBase
    {
    }

    internal struct AllocatorBase
    {
    }

    internal struct AllocatorRef
    {
    }

    internal struct ArrayAllocator
    {
    }

    internal struct BlockAllocator
    {
    }

    internal struct ByteAllocator
    {
    }

    internal struct ByteBase
    {
    }

    internal struct ByteIterator
    {
    }

    internal struct CharIterator
    {
    }

    internal struct ComparerRef
    {
    }

    internal struct ComparisonFunctor
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct ElementPointer
    {
    }

    internal struct EmptyAllocator
    {
    }

    internal struct ExceptionTag
    {
    }

    internal struct FacetRef
    {
    }

    internal struct Iterator
    {
    }

    internal struct KeyComparer
    {
    }

    internal struct ListNodeIterator
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct NativeBlock16G
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct NativeBlock16H
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24C
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24K
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24N
    {
    }

    internal struct NilTag
    {
    }

    internal struct NodeAllocator
    {
    }

    internal struct NodeAllocatorRef
    {
    }

    internal struct NodeDeleter
    {
    }

    internal struct NodeList
    {
    }

    internal struct OffsetPointer
    {
    }

    internal struct OpenModeFlags
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct SharedConfigBase
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct SharedSettingsBase
    {
    }

    internal struct StringAllocator
    {
    }

    internal struct StringAllocatorHolder
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct StringAllocatorHolderBase
    {
    }

    internal struct StringBase
    {
    }

    internal struct TextIterator
    {
    }

    internal struct TreeHeader
    {
    }

    internal struct TreeIterator
    {
    }

    internal struct TreeNode
    {
    }

    internal struct TreeNodeAllocator
    {
    }

    internal struct VectorAllocator
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct VectorAllocatorBase
    {
    }

    internal struct VectorBase
    {
    }

    internal struct VectorIterator
    {
    }

    internal struct VectorValueBase
    {
    }

    internal struct WrappedByteAllocator
    {
    }

    internal struct _Container_base0
    {
    }

    internal struct _Generic_error_category
    {
    }

    internal struct _Iostream_error_category
    {
    }

    internal struct _Iterator_base0
    {
    }

    internal struct _Iterator_base12
    {
    }

    internal struct _Nonscalar_ptr_iterator_tag
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct _Ref_count_base
    {
    }

    internal struct _Scalar_ptr_iterator_tag
    {
    }

    internal struct _System_error_category
    {
    }

    internal struct error_category
    {
    }

    /// <summary>
    /// Only the 16-byte size is kept; the C++ error_code holds a value and a category, read through
    /// value() and category().
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct error_code
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct error_condition
    {
    }

    /// <summary>
    /// Only the 24-byte size is kept, with no members; the C++ std::exception has a virtual what()
    /// that gives its message.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct exception
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct exception_ptr
    {
    }

    internal struct ios_base
    {
        internal struct failure
        {
        }
    }

    internal struct jq
    {
    }

    internal struct runtime_error
    {
    }

    /// <summary>
    /// An empty struct with no base, whereas the C++ system_error derives from runtime_error, which
    /// derives from exception.
    /// </summary>
    internal struct system_error
    {
    }
}
