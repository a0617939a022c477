// Stand-in for the host's C runtime functions (memcpy, memcmp, memmove, strlen, new/delete, free, ...).
using System;
using System.Runtime.InteropServices;

static internal unsafe partial class Module1
{
    // operator new: a zero-filled block from the process heap; delete (Module1.CppRuntime) frees it.
    internal static void* @new(ulong size)
    {
        IntPtr block = Marshal.AllocHGlobal((IntPtr)(long)(size == 0ul ? 1ul : size));
        ClearBytes((byte*)block, size);
        return (void*)block;
    }

    internal static void free(void* block)
    {
        if (block != null)
        {
            Marshal.FreeHGlobal((IntPtr)block);
        }
    }

    internal static void* memcpy(void* destination, void* source, ulong count)
    {
        Buffer.MemoryCopy(source, destination, (long)count, (long)count);
        return destination;
    }

    internal static void* memmove(void* destination, void* source, ulong count)
    {
        // Buffer.MemoryCopy copies as if through a temporary buffer, so overlapping is safe.
        Buffer.MemoryCopy(source, destination, (long)count, (long)count);
        return destination;
    }

    internal static int memcmp(void* left, void* right, ulong count)
    {
        byte* l = (byte*)left;
        byte* r = (byte*)right;
        for (ulong i = 0; i < count; i++)
        {
            if (l[i] != r[i])
            {
                return l[i] < r[i] ? -1 : 1;
            }
        }
        return 0;
    }

    // Returns 0, EINVAL (22) for a null argument, or ERANGE (34) when count exceeds the
    // destination size; on an error with a valid destination the destination is zeroed.
    internal static int memcpy_s(void* destination, ulong destinationSize, void* source, ulong count)
    {
        if (count == 0ul)
        {
            return 0;
        }
        if (destination == null)
        {
            return 22;
        }
        if (source == null || destinationSize < count)
        {
            ClearBytes((byte*)destination, destinationSize);
            return source == null ? 22 : 34;
        }
        memcpy(destination, source, count);
        return 0;
    }

    // As memcpy_s, but overlapping blocks are allowed and the destination is left as it was on an
    // error.
    internal static int memmove_s(void* destination, ulong destinationSize, void* source, ulong count)
    {
        if (count == 0ul)
        {
            return 0;
        }
        if (destination == null || source == null)
        {
            return 22;
        }
        if (destinationSize < count)
        {
            return 34;
        }
        memmove(destination, source, count);
        return 0;
    }

    internal static ulong strlen(sbyte* text)
    {
        ulong length = 0;
        while (text[length] != 0)
        {
            length++;
        }
        return length;
    }

    private static void ClearBytes(byte* block, ulong count)
    {
        for (ulong i = 0; i < count; i++)
        {
            block[i] = 0;
        }
    }

    internal static double sqrt(double value)
    {
        return Math.Sqrt(value);
    }

    // ---- std::vector<unsigned char> (std.NativeBlock24N: first, last and end pointers at +0, +8, +16) ----

    internal static ulong GetSize(std.NativeBlock24N* vector)
    {
        byte** pointers = (byte**)vector;
        return (ulong)(pointers[1] - pointers[0]);
    }

    internal static ulong GetCapacity(std.NativeBlock24N* vector)
    {
        byte** pointers = (byte**)vector;
        return (ulong)(pointers[2] - pointers[0]);
    }

    internal static ulong GetUnusedCapacity(std.NativeBlock24N* vector)
    {
        byte** pointers = (byte**)vector;
        return (ulong)(pointers[2] - pointers[1]);
    }

    internal static ulong GetMaxSize(std.NativeBlock24N* vector)
    {
        return GetMaxAllocationSizeLd((std.WrappedByteAllocator*)vector);
    }

    /// <summary>Moves the elements to a new buffer of the given capacity and frees the old one.</summary>
    internal static void Reallocate(std.NativeBlock24N* vector, ulong capacity)
    {
        byte** pointers = (byte**)vector;
        std.WrappedByteAllocator* allocator = (std.WrappedByteAllocator*)vector;
        ulong size = GetSize(vector);
        byte* buffer = AllocateBufferLd(allocator, capacity);
        CopyRangeWithAllocator(pointers[0], pointers[1], buffer, allocator);
        if (pointers[0] != null)
        {
            DestroyRange(pointers[0], pointers[1], allocator);
            DeallocateBlockAl(allocator, pointers[0], GetCapacity(vector));
        }
        pointers[0] = buffer;
        pointers[1] = buffer + size;
        pointers[2] = buffer + capacity;
    }

    /// <summary>Frees the buffer and leaves the vector empty.</summary>
    internal static void TidyContainer(std.NativeBlock24N* vector)
    {
        byte** pointers = (byte**)vector;
        std.WrappedByteAllocator* allocator = (std.WrappedByteAllocator*)vector;
        if (pointers[0] != null)
        {
            DestroyRange(pointers[0], pointers[1], allocator);
            DeallocateBlockAl(allocator, pointers[0], GetCapacity(vector));
        }
        pointers[0] = null;
        pointers[1] = null;
        pointers[2] = null;
    }

    /// <summary>std::length_error of a request past the vector's maximum size.</summary>
    internal static void ThrowLengthError(std.NativeBlock24N* vector)
    {
        throw new ArgumentOutOfRangeException("_Count", "vector<T> too long");
    }

    /// <summary>The value base's constructor: first, last and end start null.</summary>
    internal static std.VectorValueBase* InitVectorValueBase(std.VectorValueBase* value)
    {
        byte** pointers = (byte**)value;
        pointers[0] = null;
        pointers[1] = null;
        pointers[2] = null;
        return value;
    }

    /// <summary>Fills count bytes from first with the value (memset).</summary>
    internal static void FillScalarRange(byte* first, ulong count, byte value)
    {
        for (ulong i = 0; i < count; i++)
        {
            first[i] = value;
        }
    }

    /// <summary>Copies scalar bytes into raw memory with memmove; returns the end of the copy.</summary>
    internal static byte* CopyRangeWithAllocatorImpl(byte* first, byte* last, byte* destination, std.WrappedByteAllocator* allocator, byte* tagPointer, std._Scalar_ptr_iterator_tag tag)
    {
        ulong count = (ulong)(last - first);
        memmove(destination, first, count);
        return destination + count;
    }
}
