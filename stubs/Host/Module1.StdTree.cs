// Stand-in for the host's C++ library routines behind Module1.CppRuntime: the set-of-strings tree (find, step, node), its std::string element, and the licence-entry arrays.
using System;

static internal unsafe partial class Module1
{
    // Layout of the x64 library types these routines work on:
    // tree header: head node at +0, size at +8;
    // tree node (64 bytes): left +0, parent +8, right +16, color +24, is-nil +25, value +32;
    // string (32 bytes): inline buffer (16 bytes) or heap pointer at +0, size +16, capacity +24;
    // the text is inline while the capacity is below 16.
    private const int StringInlineSize = 16;

    private static byte* NodeLink(void* node, int offset)
    {
        return *(byte**)((byte*)node + offset);
    }

    private static bool NodeIsNil(void* node)
    {
        return ((byte*)node)[25] != 0;
    }

    private static sbyte* StringText(std.ElementPointer* text)
    {
        ulong capacity = *(ulong*)((byte*)text + 24);
        return capacity >= StringInlineSize ? *(sbyte**)text : (sbyte*)text;
    }

    private static ulong StringSize(std.ElementPointer* text)
    {
        return *(ulong*)((byte*)text + 16);
    }

    /// <summary>std::less on two strings: byte-wise, a shorter prefix first.</summary>
    internal static bool IsStringLess(std.ElementPointer* left, std.ElementPointer* right)
    {
        ulong leftSize = StringSize(left);
        ulong rightSize = StringSize(right);
        int order = memcmp(StringText(left), StringText(right), leftSize < rightSize ? leftSize : rightSize);
        return order < 0 || (order == 0 && leftSize < rightSize);
    }

    /// <summary>The string's tidy-up: the same routine as TidyElementPointer.</summary>
    internal static void TidyString(std.ElementPointer* text, bool built, ulong newSize)
    {
        TidyElementPointer(text, built, newSize);
    }

    /// <summary>Constructs at target a copy of the string at source.</summary>
    internal static void ConstructStringCopy(std.NodeAllocator* allocator, std.ElementPointer* target, std.ElementPointer* source)
    {
        byte* self = (byte*)target;
        ulong size = StringSize(source);
        byte* text = self;
        ulong capacity = StringInlineSize - 1;
        if (size >= StringInlineSize)
        {
            text = (byte*)@new(size + 1uL);
            *(byte**)self = text;
            capacity = size;
        }
        Buffer.MemoryCopy(StringText(source), text, (long)size, (long)size);
        text[size] = 0;
        *(ulong*)(self + 16) = size;
        *(ulong*)(self + 24) = capacity;
    }

    /// <summary>
    /// Makes a tree node holding a copy of value: its links point at the tree's head node, it is
    /// red and not nil.
    /// </summary>
    internal static std.TreeNode* CreateTreeNode(std.TreeNodeAllocator* tree, std.ElementPointer* value)
    {
        byte* head = *(byte**)tree;
        byte* node = (byte*)@new(64uL);
        *(byte**)(node + 0) = head;
        *(byte**)(node + 8) = head;
        *(byte**)(node + 16) = head;
        node[24] = 0;
        node[25] = 0;
        ConstructStringCopy(null, (std.ElementPointer*)(node + 32), value);
        return (std.TreeNode*)node;
    }

    /// <summary>
    /// The tree's lower bound: the first node whose string is not less than key, or the head node
    /// when there is none.
    /// </summary>
    internal static std.TreeNode* FindLowerBound(std.TreeHeader* tree, std.ElementPointer* key)
    {
        byte* head = *(byte**)tree;
        byte* where = head;
        byte* node = NodeLink(head, 8);
        while (!NodeIsNil(node))
        {
            if (IsStringLess((std.ElementPointer*)(node + 32), key))
            {
                node = NodeLink(node, 16);
            }
            else
            {
                where = node;
                node = NodeLink(node, 0);
            }
        }
        return (std.TreeNode*)where;
    }

    /// <summary>Steps a tree iterator to the next node in order; the end (head) stays.</summary>
    internal static void IncrementTreeIterator(std.ListNodeIterator* iterator)
    {
        byte* node = *(byte**)iterator;
        if (NodeIsNil(node))
        {
            return;
        }
        if (!NodeIsNil(NodeLink(node, 16)))
        {
            node = NodeLink(node, 16);
            while (!NodeIsNil(NodeLink(node, 0)))
            {
                node = NodeLink(node, 0);
            }
        }
        else
        {
            byte* parent;
            while (!NodeIsNil(parent = NodeLink(node, 8)) && node == NodeLink(parent, 16))
            {
                node = parent;
            }
            node = parent;
        }
        *(byte**)iterator = node;
    }

    /// <summary>Steps a tree iterator to the previous node in order; the end goes to the last node.</summary>
    internal static void DecrementTreeIterator(std.ListNodeIterator* iterator)
    {
        byte* node = *(byte**)iterator;
        if (NodeIsNil(node))
        {
            node = NodeLink(node, 16);
        }
        else if (!NodeIsNil(NodeLink(node, 0)))
        {
            node = NodeLink(node, 0);
            while (!NodeIsNil(NodeLink(node, 16)))
            {
                node = NodeLink(node, 16);
            }
        }
        else
        {
            byte* parent;
            while (!NodeIsNil(parent = NodeLink(node, 8)) && node == NodeLink(parent, 0))
            {
                node = parent;
            }
            if (!NodeIsNil(node))
            {
                node = parent;
            }
        }
        *(byte**)iterator = node;
    }

    /// <summary>
    /// Destroys a licence entry in place. The stand-in entry owns no memory of its own, so nothing
    /// is released.
    /// </summary>
    internal static void nuv(clm.activatable_t* entry)
    {
    }

    /// <summary>
    /// Moves the licence entries [first, last) into the raw memory at destination and returns the
    /// end of the moved range there.
    /// </summary>
    internal static clm.activatable_t* odw(clm.activatable_t* first, clm.activatable_t* last, clm.activatable_t* destination, std.ArrayAllocator* allocator, long unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        long bytes = (byte*)last - (byte*)first;
        Buffer.MemoryCopy(first, destination, bytes, bytes);
        return destination + (last - first);
    }
}
