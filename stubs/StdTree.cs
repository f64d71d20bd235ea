/*
 * Stand-in for the MSVC std::map tree members the code calls, for its string-keyed maps (the
 * sensor row, map&lt;std::string, CValueBase_WiFiSensor*&gt;, and the name map) and its id map
 * (keyed by unsigned int). A node: left 0, parent 4, right 8, colour 12, isnil 13, value (key
 * first) 16. The map holds the head node at 0 (its left the leftmost node, its parent the root,
 * its right the rightmost) and the size at 4. Ordering uses the code's own StringLessThan and
 * IdLess. The tree is a plain unbalanced binary search tree.
 */
using System;

internal unsafe partial class Module1
{
    private static byte* Node(byte* node, int offset) => (byte*)*(int*)(node + offset);

    private static bool IsNil(byte* node) => node[13] != 0;

    /// <summary>_Buyheadnode: a head node that is its own left, parent and right, black and nil.</summary>
    private static int NewHeadNode()
    {
        byte* head = (byte*)@new(48);
        *(int*)head = *(int*)(head + 4) = *(int*)(head + 8) = (int)head;
        head[12] = 1;
        head[13] = 1;
        return (int)head;
    }

    internal static int gyw(std.agt* map) => NewHeadNode();

    internal static int BuyNameTreeHeadNode(std.ahw* map) => NewHeadNode();

    internal static int BuyIdTreeHeadNode(std.aic* map) => NewHeadNode();

    private static bool StringKeyLess(IntPtr left, IntPtr right) => StringLessThan((std.basic_string_char*)left, (std.basic_string_char*)right);

    private static bool IdKeyLess(IntPtr left, IntPtr right) => IdLess(null, (uint*)left, (uint*)right);

    /// <summary>find: the node whose key equals the key, else the head.</summary>
    private static int TreeFind(void* map, void* key, Func<IntPtr, IntPtr, bool> less)
    {
        byte* head = (byte*)*(int*)map;
        byte* node = Node(head, 4), found = head;
        while (!IsNil(node))
        {
            if (less((IntPtr)(node + 16), (IntPtr)key))
            {
                node = Node(node, 8);
            }
            else
            {
                found = node;
                node = Node(node, 0);
            }
        }
        return found == head || less((IntPtr)key, (IntPtr)(found + 16)) ? (int)head : (int)found;
    }

    internal static int FindStringTreeNode(std.agl* map, std.basic_string_char* key) => TreeFind(map, key, StringKeyLess);

    internal static int FindNameTreeNode(std.ahk* map, std.basic_string_char* key) => TreeFind(map, key, StringKeyLess);

    internal static int FindIdTreeNode(std.ahm* map, uint* key) => TreeFind(map, key, IdKeyLess);

    /// <summary>iterator++: the next node in key order; the head after the last.</summary>
    private static void TreeNext(void* iterator)
    {
        byte* node = (byte*)*(int*)iterator;
        if (IsNil(node))
        {
            return;
        }
        if (!IsNil(Node(node, 8)))
        {
            node = Node(node, 8);
            while (!IsNil(Node(node, 0)))
            {
                node = Node(node, 0);
            }
        }
        else
        {
            byte* parent;
            while (!IsNil(parent = Node(node, 4)) && node == Node(parent, 8))
            {
                node = parent;
            }
            node = parent;
        }
        *(int*)iterator = (int)node;
    }

    internal static void IncrementStringTreeNodeIterator(std.agv* iterator) => TreeNext(iterator);

    internal static void IncrementNameTreeNodeIterator(std.aif* iterator) => TreeNext(iterator);

    internal static void IncrementIdTreeNodeIterator(std.aig* iterator) => TreeNext(iterator);

    /// <summary>iterator--: the previous node in key order; from the head, the last node.</summary>
    internal static void DecrementStringTreeNodeIterator(std.agv* iterator)
    {
        byte* node = (byte*)*(int*)iterator;
        if (IsNil(node))
        {
            node = Node(node, 8);
        }
        else if (!IsNil(Node(node, 0)))
        {
            node = Node(node, 0);
            while (!IsNil(Node(node, 8)))
            {
                node = Node(node, 8);
            }
        }
        else
        {
            byte* parent;
            while (!IsNil(parent = Node(node, 4)) && node == Node(parent, 0))
            {
                node = parent;
            }
            if (!IsNil(node))
            {
                node = parent;
            }
        }
        *(int*)iterator = (int)node;
    }

    /// <summary>pair&lt;const std::string, CValueBase_WiFiSensor*&gt; copy constructor.</summary>
    internal static void ConstructMapValue(std.agn* pThis, std.agk* other)
    {
        ConstructString((std.basic_string_char*)pThis, (std.basic_string_char*)other);
        *(int*)((byte*)pThis + 24) = *(int*)((byte*)other + 24);
    }

    /// <summary>_Buynode: a new node of the string map holding a copy of the value.</summary>
    internal static std.ags* BuyStringTreeNode(std.agp* map, std.agk* value)
    {
        byte* node = (byte*)AllocateStringTreeNodes(null, 1u);
        int head = *(int*)map;
        *(int*)node = *(int*)(node + 4) = *(int*)(node + 8) = head;
        ConstructMapEntry(null, (std.agn*)(node + 16), value);
        return (std.ags*)node;
    }

    /// <summary>
    /// _Insert_nohint: links the new node in key order and returns (it, true), or, when the key is
    /// already there, destroys the new node and returns (the existing node, false).
    /// </summary>
    internal static std.agz* InsertStringTreeNoHint(std.agl* map, std.agz* result, bool leftish, std.agn* value, std.ags* newNode)
    {
        byte* existing = TreeInsert(map, (byte*)newNode, leftish, StringKeyLess);
        if (existing != null)
        {
            DestroyStringTreeNode(map, newNode);
        }
        *(int*)result = existing != null ? (int)existing : (int)newNode;
        *((byte*)result + 4) = (byte)(existing != null ? 0 : 1);
        return result;
    }

    /// <summary>Links newNode into the tree unless its key is there; returns the node holding that key, else null.</summary>
    internal static byte* TreeInsert(void* map, byte* newNode, bool leftish, Func<IntPtr, IntPtr, bool> less)
    {
        byte* head = (byte*)*(int*)map;
        IntPtr key = (IntPtr)(newNode + 16);
        byte* where = head, tryNode = Node(head, 4);
        bool addLeft = true;
        while (!IsNil(tryNode))
        {
            where = tryNode;
            addLeft = leftish ? !less((IntPtr)(tryNode + 16), key) : less(key, (IntPtr)(tryNode + 16));
            tryNode = Node(tryNode, addLeft ? 0 : 8);
        }
        byte* before = where;
        if (addLeft)
        {
            if (where == Node(head, 0))
            {
                before = null;
            }
            else
            {
                int iterator = (int)where;
                DecrementStringTreeNodeIterator((std.agv*)&iterator);
                before = (byte*)iterator;
            }
        }
        if (before != null && !less((IntPtr)(before + 16), key))
        {
            return before;
        }
        *(int*)(newNode + 4) = (int)where;
        *(int*)newNode = *(int*)(newNode + 8) = (int)head;
        newNode[12] = 0;
        newNode[13] = 0;
        if (where == head)
        {
            *(int*)head = *(int*)(head + 4) = *(int*)(head + 8) = (int)newNode;
        }
        else if (addLeft)
        {
            *(int*)where = (int)newNode;
            if (where == Node(head, 0))
            {
                *(int*)head = (int)newNode;
            }
        }
        else
        {
            *(int*)(where + 8) = (int)newNode;
            if (where == Node(head, 8))
            {
                *(int*)(head + 8) = (int)newNode;
            }
        }
        *(int*)((byte*)map + 4) += 1;
        return null;
    }
}
