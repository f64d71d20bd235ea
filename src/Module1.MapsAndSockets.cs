/*
 * Provides raw-memory helpers for three ordered trees and for socket and network-option objects,
 * all read at fixed 32-bit offsets. Two trees use string keys and one uses unsigned integer keys.
 * A tree object keeps a head-node pointer at offset 0 and a count at offset 4. Each node keeps
 * left, parent and right links at 0, 4 and 8, a color byte at 12, a nil flag at 13 and its value
 * from 16, and each iterator is one node pointer. Teardown walks subtrees from a node, and the
 * socket accessors manage a receive buffer whose used count is clamped to its size.
 */
using System.Runtime.InteropServices;
using ATL;
using std;

internal partial class Module1
{
	/// <summary>
	/// Bit 0 of flags decides whether the memory is freed, and the pointer comes back either way.
	/// No cleanup runs before the free, unlike MapValueScalarDelete and SocketExtScalarDelete.
	/// </summary>
	internal unsafe static void* ValueBaseScalarDelete(CValueBase_WiFiSensor* self, uint flags)
	{
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return (void*)self;
	}

	/// <summary>
	/// Only the string at offset 0 of the entry is tidied; nothing else in the entry is touched.
	/// </summary>
	internal unsafe static void DestroyMapEntry(agk* self)
	{
		StringTidy((basic_string_char*)self, true, 0u);
	}

	/// <summary>
	/// Head and count are zeroed first so both fields start from known values; only the head slot
	/// is then overwritten with what gyw returns. ConstructStringTree, ConstructStringTreeVal,
	/// ConstructStringTreeNodes and ConstructStringTreeAlloc repeat the same three steps.
	/// </summary>
	internal unsafe static agj* ConstructStringMap(agj* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = gyw((agt*)self);
		return self;
	}

	/// <summary>
	/// The end position is the head node itself: the iterator is set to the pointer stored at
	/// offset 0 of the tree.
	/// </summary>
	internal unsafe static agm* GetStringTreeEnd(agl* self, agm* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	/// <summary>
	/// A default iterator holds a null node pointer, so it must not be dereferenced.
	/// </summary>
	internal unsafe static agm* InitStringTreeIterator(agm* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// The value starts 16 bytes into the node, after the three links and the color and nil bytes.
	/// </summary>
	internal unsafe static agn* GetStringTreeIteratorValue(agm* self)
	{
		return (agn*)((byte*)*(int*)self + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringMapIteratorEquals(agi* self, agi* _Right)
	{
		// Two iterators are equal only when they hold the same node pointer; the values are not
		// compared.
		return (byte)((*(int*)self == *(int*)_Right) ? 1u : 0u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringMapIteratorNotEquals(agi* self, agi* _Right)
	{
		// This is the exact negation of StringMapIteratorEquals.
		return (byte)(((*(int*)self == *(int*)_Right) ? 1 : 0) == 0 ? 1u : 0u) != 0;
	}

	internal unsafe static void ReleaseStringTreeVal(ago* self)
	{
		// Frees only the head node whose pointer is at offset 0. The other nodes are released by
		// EraseStringSubtree.
		delete((void*)*(int*)self);
	}

	internal unsafe static void ReleaseStringTreeNodes(agp* self)
	{
		delete((void*)*(int*)self);
	}

	/// <summary>
	/// Builds the tree the same way as ConstructStringMap.
	/// </summary>
	internal unsafe static agl* ConstructStringTree(agl* self, agq* _Parg, agr* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = gyw((agt*)self);
		return self;
	}

	internal unsafe static agm* FindInStringTree(agl* self, agm* result, basic_string_char* _Keyval)
	{
		*(int*)result = FindStringTreeNode(self, _Keyval);
		return result;
	}

	/// <summary>
	/// Erases one subtree: recursion handles each right child while the loop walks down left links,
	/// so stack depth follows only right-link chains. Each node's string at offset 16 is tidied
	/// before the node is freed. A nonzero nil flag at offset 13 stops the walk, so a nil start
	/// node erases nothing.
	/// </summary>
	internal unsafe static void EraseStringSubtree(agl* self, ags* _Rootnode)
	{
		ags* ptr = _Rootnode;
		if (*((byte*)_Rootnode + 13) == 0)
		{
			do
			{
				EraseStringSubtree(self, (ags*)*(int*)((byte*)ptr + 8));
				// The left link is saved before the current node is freed; reading it after the
				// delete would touch released memory.
				ptr = (ags*)*(int*)ptr;
				agn* ptr2 = (agn*)((byte*)_Rootnode + 16);
				StringTidy((basic_string_char*)ptr2, true, 0u);
				delete(_Rootnode);
				_Rootnode = (ags*)ptr;
			}
			while (*((byte*)ptr + 13) == 0);
		}
	}

	internal unsafe static ags** GetStringTreeLeftmost(agl* self)
	{
		// Leftmost, root and rightmost are kept in the head node's slots at offsets 0, 4 and 8.
		// These accessors return addresses inside the head node, so writing through them changes
		// the head.
		return (ags**)((byte*)*(int*)self);
	}

	internal unsafe static ags** GetStringTreeRightmost(agl* self)
	{
		return (ags**)((byte*)*(int*)self + 8);
	}

	internal unsafe static ags** GetStringTreeRoot(agl* self)
	{
		return (ags**)((byte*)*(int*)self + 4);
	}

	internal unsafe static basic_string_char* GetStringTreeKey(agl* self, ags* _Pnode)
	{
		// The key is the first member of the value, so it shares the value's address at node
		// offset 16.
		return (basic_string_char*)((byte*)_Pnode + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringTreeKeyLess(agq* self, basic_string_char* _Left, basic_string_char* _Right)
	{
		// The comparer holds no state; ordering comes entirely from StringLessThan.
		return StringLessThan(_Left, _Right);
	}

	internal unsafe static agq* GetStringTreeComparer(ago* self, agq* result)
	{
		return result;
	}

	internal unsafe static agr* CopyStringTreeAllocator(agr* self)
	{
		return self;
	}

	internal unsafe static void ReleaseStringTreeAlloc(agt* self)
	{
		delete((void*)*(int*)self);
	}

	internal unsafe static agm* InitStringTreeIterator(agm* self, ags* _Pnode, agu* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static agn* GetStringTreeConstIteratorValue(agm* self)
	{
		return (agn*)((byte*)*(int*)self + 16);
	}

	internal unsafe static agm* IncrementStringTreeIterator(agm* self)
	{
		// The node-iterator helper works on the same single-pointer layout, so the cast keeps the
		// position.
		IncrementStringTreeNodeIterator((agv*)self);
		return self;
	}

	internal unsafe static agi* InitStringMapIterator(agi* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static ags* GetStringTreeIteratorNode(agv* self)
	{
		return (ags*)*(int*)self;
	}

	internal unsafe static agn* ForwardStringMapValue(agn* _Val)
	{
		return _Val;
	}

	internal unsafe static basic_string_char* GetStringTreeValueKey(agl* self, agn* _Val)
	{
		// The key is at offset 0 of the value, so the value pointer is returned as the key
		// pointer.
		return (basic_string_char*)_Val;
	}

	internal unsafe static ago* ConstructStringTreeVal(ago* self, agq* comparer, agr* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = gyw((agt*)self);
		return self;
	}

	internal unsafe static void FreeStringTreeNode(agt* self, ags* _Pnode)
	{
		// Frees node memory only; the string in the value is not tidied here, while
		// DestroyStringTreeNode does both.
		delete(_Pnode);
	}

	internal unsafe static agx* GetStringTreeNodeAllocator(agt* self, agx* result)
	{
		return result;
	}

	internal unsafe static void DeallocateStringTreeNode(agx* self, ags* _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal unsafe static sbyte* StringTreeNodeIsNil(ags* _Pnode)
	{
		// The flag is a byte at offset 13, and the erase loops stop where it is nonzero.
		return (sbyte*)((byte*)_Pnode + 13);
	}

	internal unsafe static ags** StringTreeNodeLeft(ags* _Pnode)
	{
		return (ags**)_Pnode;
	}

	internal unsafe static ags** StringTreeNodeParent(ags* _Pnode)
	{
		return (ags**)((byte*)_Pnode + 4);
	}

	internal unsafe static ags** StringTreeNodeRight(ags* _Pnode)
	{
		return (ags**)((byte*)_Pnode + 8);
	}

	internal unsafe static agn* StringTreeNodeValue(ags* _Pnode)
	{
		return (agn*)((byte*)_Pnode + 16);
	}

	internal unsafe static agi* InitStringMapIterator(agi* self, ags* _Pnode, agu* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static agn* GetStringMapIteratorValue(agi* self)
	{
		return (agn*)((byte*)*(int*)self + 16);
	}

	internal unsafe static agi* IncrementStringMapIterator(agi* self)
	{
		IncrementStringTreeNodeIterator((agv*)self);
		return self;
	}

	internal unsafe static agv* InitStringTreeNodeIterator(agv* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static agp* ConstructStringTreeNodes(agp* self, agr* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = gyw((agt*)self);
		return self;
	}

	internal unsafe static agx* CopyStringTreeNodeAllocator(agx* self)
	{
		return self;
	}

	internal unsafe static void DeallocateRawStringTreeNode(agy* self, ags* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal unsafe static agv* InitStringTreeNodeIterator(agv* self, ags* _Pnode, agu* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static agt* ConstructStringTreeAlloc(agt* self, agr* allocator)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = gyw(self);
		return self;
	}

	internal unsafe static agy* CopyRawStringTreeAllocator(agy* self)
	{
		return self;
	}

	internal unsafe static sbyte* StringTreeNodeColor(ags* _Pnode)
	{
		// The color byte sits at offset 12, just before the nil flag.
		return (sbyte*)((byte*)_Pnode + 12);
	}

	internal unsafe static agu* InitStringTreeIteratorBase(agu* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	internal unsafe static ags* AllocateStringTreeNodes(agx* self, uint _Count)
	{
		// Each node takes 44 bytes, and a zero count returns null without allocating. With the
		// cap, 97612893 × 44 = 4,294,967,292 still fits in 32 bits, while one more node would give
		// 4,294,967,336 and wrap. A larger count leaves ptr null and reaches _Xbad_alloc.
		void* ptr = null;
		if (_Count != 0)
		{
			if (_Count <= 97612893u)
			{
				ptr = @new(_Count * 44u);
			}
			if (ptr == null)
			{
				_Xbad_alloc();
				// If _Xbad_alloc returns, the caller gets null.
				return null;
			}
		}
		return (ags*)ptr;
	}

	/// <summary>
	/// Same sizing and cap as AllocateStringTreeNodes.
	/// </summary>
	internal unsafe static ags* AllocateRawStringTreeNodes(agy* self, uint _Count)
	{
		void* ptr = null;
		if (_Count != 0)
		{
			if (_Count <= 97612893u)
			{
				ptr = @new(_Count * 44u);
			}
			if (ptr == null)
			{
				_Xbad_alloc();
				return null;
			}
		}
		return (ags*)ptr;
	}

	internal unsafe static agz* InsertStringMapEntry(agl* self, agz* result, agk* _Val)
	{
		// BuyStringTreeNode builds a node holding a copy of _Val. The key inside that new node's
		// value, at offset 16, is then passed with the node to InsertStringTreeNoHint, which fills
		// result.
		ags* ptr = BuyStringTreeNode((agp*)self, _Val);
		InsertStringTreeNoHint(self, result, false, (agn*)((byte*)ptr + 16), ptr);
		return result;
	}

	internal unsafe static agn* ForwardStringMapValueRef(agn* _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyStringMapValue(agx* self, agn* _Ptr)
	{
		// Only the string at the start of the value is tidied.
		StringTidy((basic_string_char*)_Ptr, true, 0u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringLessThan(basic_string_char* _Left, basic_string_char* _Right)
	{
		sbyte* str;
		// The right string's length is read from offset 16.
		uint count = (uint)(*(int*)((byte*)_Right + 16));
		// A capacity word at offset 20 of 16 or more means the characters live in a separate
		// buffer whose pointer is at offset 0. Below 16 they are stored inside the object at
		// offset 0.
		if (16 <= (uint)(*(int*)((byte*)_Right + 20)))
		{
			str = (sbyte*)*(int*)_Right;
		}
		else
		{
			str = (sbyte*)_Right;
		}
		uint count2 = (uint)(*(int*)((byte*)_Left + 16));
		// Position 0 with the left string's own length makes the whole left string take part.
		// Comparing "ab" with "abc" gives a negative result, so "ab" is less.
		int num = StringCompare(_Left, 0u, count2, str, count);
		sbyte flag = (sbyte)((num < 0) ? 1u : 0u);
		return flag != 0;
	}

	internal unsafe static basic_string_char* GetStringMapValueKey(agn* _Val)
	{
		return (basic_string_char*)_Val;
	}

	internal unsafe static ags** ForwardNodePointer(ags** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// A plain node pointer needs no destruction.
	/// </summary>
	internal unsafe static void DestroyNodePointer(agx* self, ags** _Ptr)
	{
	}

	/// <summary>
	/// Copies one 4-byte node pointer into the slot. A null slot is skipped but still counts as
	/// constructed, so the finally block cleans up only when the copy did not complete.
	/// </summary>
	internal unsafe static void ConstructNodePointer(agx* self, ags** _Ptr, ags** source)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(int*)_Ptr = *(int*)source;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(_Ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// Same sizing and cap as AllocateStringTreeNodes.
	/// </summary>
	internal unsafe static ags* AllocateStringTreeNodeBlock(uint _Count, ags* hint)
	{
		void* ptr = null;
		if (_Count != 0)
		{
			if (_Count <= 97612893u)
			{
				ptr = @new(_Count * 44u);
			}
			if (ptr == null)
			{
				_Xbad_alloc();
				return null;
			}
		}
		return (ags*)ptr;
	}

	/// <summary>
	/// Picks the right string's characters as StringLessThan does, but returns the raw result:
	/// negative, zero or positive.
	/// </summary>
	internal unsafe static int CompareStringTo(basic_string_char* self, basic_string_char* _Right)
	{
		sbyte* str;
		uint count = (uint)(*(int*)((byte*)_Right + 16));
		if (16 <= (uint)(*(int*)((byte*)_Right + 20)))
		{
			str = (sbyte*)*(int*)_Right;
		}
		else
		{
			str = (sbyte*)_Right;
		}
		uint count2 = (uint)(*(int*)((byte*)self + 16));
		return StringCompare(self, 0u, count2, str, count);
	}

	/// <summary>
	/// Like the other Forward helpers, it returns its argument unchanged.
	/// </summary>
	internal unsafe static basic_string_char* ForwardString(basic_string_char* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CValueInt_WiFiSensor** ForwardIntValuePointer(CValueInt_WiFiSensor** _Arg)
	{
		return _Arg;
	}

	internal unsafe static agk* ForwardMapEntry(agk* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CValueDouble_WiFiSensor** ForwardDoubleValuePointer(CValueDouble_WiFiSensor** _Arg)
	{
		return _Arg;
	}

	internal unsafe static CValueString_WiFiSensor** ForwardStringValuePointer(CValueString_WiFiSensor** _Arg)
	{
		return _Arg;
	}

	internal unsafe static basic_string_char* ForwardStringRef(basic_string_char* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DestroyRawMapValue(agy* _Al, agn* _Ptr)
	{
		StringTidy((basic_string_char*)_Ptr, true, 0u);
	}

	internal unsafe static void DestroyRawNodePointer(agy* _Al, ags** _Ptr)
	{
	}

	internal unsafe static ags** ForwardNodePointerRef(ags** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same pattern as ConstructNodePointer.
	/// </summary>
	internal unsafe static void ConstructRawNodePointer(agy* _Al, ags** _Ptr, ags** source)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(int*)_Ptr = *(int*)source;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(_Ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// The string in the value is tidied before the node is freed; the reverse order would read the
	/// string from released memory.
	/// </summary>
	internal unsafe static void DestroyStringTreeNode(agl* self, ags* _Newnode)
	{
		agn* ptr = (agn*)((byte*)_Newnode + 16);
		StringTidy((basic_string_char*)ptr, true, 0u);
		delete(_Newnode);
	}

	internal unsafe static void FreeStringTreeNodeBlock(agp* self, ags* _Pnode)
	{
		delete(_Pnode);
	}

	internal unsafe static agm* DecrementStringTreeIterator(agm* self)
	{
		// Steps back through DecrementStringTreeNodeIterator on the shared single-pointer layout.
		DecrementStringTreeNodeIterator((agv*)self);
		return self;
	}

	internal unsafe static agi* DecrementStringMapIterator(agi* self)
	{
		DecrementStringTreeNodeIterator((agv*)self);
		return self;
	}

	/// <summary>
	/// Builds the value in place from source through ConstructMapValue; a null target is skipped
	/// but still counts as done.
	/// </summary>
	internal unsafe static void ConstructMapEntry(agx* self, agn* _Ptr, agk* source)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				ConstructMapValue(_Ptr, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(_Ptr, _Ptr);
			}
		}
	}

	internal unsafe static agn* ForwardStringMapValueArg(agn* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DestroyRawMapValueAlt(agy* self, agn* _Ptr)
	{
		StringTidy((basic_string_char*)_Ptr, true, 0u);
	}

	internal unsafe static void DestroyRawNodePointerAlt(agy* self, ags** _Ptr)
	{
	}

	/// <summary>
	/// Same pattern as ConstructNodePointer.
	/// </summary>
	internal unsafe static void ConstructRawNodePointerAlt(agy* self, ags** _Ptr, ags** source)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(int*)_Ptr = *(int*)source;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(_Ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// The string is tidied before the optional free, so the memory is released only after its
	/// contents are cleaned up.
	/// </summary>
	internal unsafe static void* MapValueScalarDelete(agn* self, uint flags)
	{
		StringTidy((basic_string_char*)self, true, 0u);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return (void*)self;
	}

	internal unsafe static void MapValueDestructor(agn* self)
	{
		StringTidy((basic_string_char*)self, true, 0u);
	}

	internal unsafe static uint GetStringTreeMaxSize(agl* self)
	{
		// Matches the 97612893-node cap used by the allocation helpers.
		return 97612893u;
	}

	internal unsafe static uint GetStringTreeNodeAllocMaxSize(agx* self)
	{
		return 97612893u;
	}

	internal unsafe static uint GetRawAllocMaxSize(agy* _Al)
	{
		return 97612893u;
	}

	internal unsafe static uint GetRawAllocatorMaxSize(agy* self)
	{
		return 97612893u;
	}

	/// <summary>
	/// Same in-place construction as ConstructMapEntry.
	/// </summary>
	internal unsafe static void ConstructRawMapEntry(agy* _Al, agn* _Ptr, agk* source)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				ConstructMapValue(_Ptr, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(_Ptr, _Ptr);
			}
		}
	}

	internal unsafe static ags* GetInsertedNode(agl* self, ags* _Node, agn* value)
	{
		// The node comes back unchanged; the value argument is not read.
		return _Node;
	}

	internal unsafe static agm* ForwardStringTreeIterator(agm* _Arg)
	{
		return _Arg;
	}

	internal unsafe static bool* ForwardBool(bool* _Arg)
	{
		return _Arg;
	}

	internal unsafe static agm* ForwardStringTreeIteratorRef(agm* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructRawMapEntryAlt(agy* self, agn* _Ptr, agk* source)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				ConstructMapValue(_Ptr, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(_Ptr, _Ptr);
			}
		}
	}

	internal unsafe static CValueBase_WiFiSensor** ForwardValueBasePointer(CValueBase_WiFiSensor** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// SocketExtDestroy runs before the optional free, so the object is cleaned up even when bit 0
	/// is clear.
	/// </summary>
	internal unsafe static void* SocketExtScalarDelete(CZfSocketExt* self, uint flags)
	{
		SocketExtDestroy(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return (void*)self;
	}

	internal unsafe static void DestroyStringHolder(ahj* self)
	{
		StringTidy((basic_string_char*)self, true, 0u);
	}

	internal unsafe static int IsLocalIP(CWiFiSensorNetOpt* self, byte* pBufIP)
	{
		byte first = *pBufIP;
		if (first == 127 && pBufIP[1] == 0 && pBufIP[2] == 0 && pBufIP[3] == 1)
		{
			return 1;
		}
		if (first != *(byte*)self)
		{
			return 0;
		}
		if (pBufIP[1] != *((byte*)self + 1))
		{
			return 0;
		}
		if (pBufIP[2] != *((byte*)self + 2))
		{
			return 0;
		}
		if (pBufIP[3] == *((byte*)self + 3))
		{
			return 1;
		}
		return 0;
	}

	internal unsafe static void* UdpReceiveDataScalarDelete(CUdpReceiveData* self, uint flags)
	{
		// Same order as SocketExtScalarDelete: object cleanup, then a free only if bit 0 is set.
		UdpReceiveDataDestroy(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return (void*)self;
	}

	internal unsafe static int AllocReceiveBuffer(CZfSocketExt* self, int nSize)
	{
		// The pointer is stored at offset 60 before the null check, so a failed allocation leaves
		// null there and HasReceiveBuffer then reports 0. Size at offset 64 and count at offset 68
		// change only on success.
		void* ptr = NewArray((uint)nSize);
		*(int*)((byte*)self + 60) = (int)ptr;
		if (ptr == null)
		{
			return 0;
		}
		*(int*)((byte*)self + 64) = nSize;
		*(int*)((byte*)self + 68) = 0;
		return 1;
	}

	internal unsafe static int GetSocketStatus(CZfSocketExt* self)
	{
		return *(int*)((byte*)self + 72);
	}

	internal unsafe static uint GetSocketHandle(CZfSocketExt* self)
	{
		return (uint)(*(int*)((byte*)self + 8));
	}

	internal unsafe static ushort GetLocalPort(CZfSocketExt* self)
	{
		return *(ushort*)((byte*)self + 46);
	}

	internal unsafe static byte* GetIPAddress(CZfSocketExt* self)
	{
		// Returns the address of the four address bytes, not a copy; the port follows at offset 44
		// and the local port at offset 46.
		return (byte*)self + 40;
	}

	internal unsafe static ushort GetPort(CZfSocketExt* self)
	{
		return *(ushort*)(((byte*)self) + 44);
	}

	internal unsafe static int IsReady(CZfSocketExt* self)
	{
		int result = 0;
		// The word at offset 36 selects which flag counts: 1 checks offset 48, 3 checks offset 52
		// and 4 checks offset 56. Any other value gives 0, so state 1 with a nonzero word at 48
		// gives 1, while state 2 always gives 0.
		switch (*(int*)((byte*)self + 36))
		{
		case 1:
			if (*(int*)((byte*)self + 48) != 0)
			{
				result = 1;
			}
			break;
		case 3:
			if (*(int*)((byte*)self + 52) != 0)
			{
				result = 1;
			}
			break;
		case 4:
			if (*(int*)((byte*)self + 56) != 0)
			{
				result = 1;
			}
			break;
		}
		return result;
	}

	internal unsafe static int HasReceiveBuffer(CZfSocketExt* self)
	{
		// Reports 1 only when the stored buffer pointer is non-null.
		int result = ((*(int*)((byte*)self + 60) != 0) ? 1 : 0);
		return result;
	}

	internal unsafe static sbyte* GetReceiveBuffer(CZfSocketExt* self)
	{
		return (sbyte*)*(int*)((byte*)self + 60);
	}

	internal unsafe static int GetReceiveBufferSize(CZfSocketExt* self)
	{
		return *(int*)((byte*)self + 64);
	}

	internal unsafe static int GetReceivedCount(CZfSocketExt* self)
	{
		return *(int*)((byte*)self + 68);
	}

	internal unsafe static void ClearReceivedCount(CZfSocketExt* self)
	{
		// The global total is reduced by this socket's count before the count is zeroed; zeroing
		// first would subtract nothing.
		g_TcpRevCount -= (uint)(*(int*)((byte*)self + 68));
		*(int*)((byte*)self + 68) = 0;
	}

	internal unsafe static void AddReceivedCount(CZfSocketExt* self, int nCount)
	{
		*(int*)((byte*)self + 68) = *(int*)((byte*)self + 68) + nCount;
		int num = *(int*)((byte*)self + 68);
		int num2 = *(int*)((byte*)self + 64);
		int num3 = ((num <= num2) ? (*(int*)((byte*)self + 68)) : num2);
		*(int*)((byte*)self + 68) = num3;
	}

	internal unsafe static int GetSocketExtraValue(CZfSocketExt* self)
	{
		return *(int*)((byte*)self + 84);
	}

	internal unsafe static void SetSocketHandle(CZfSocketExt* self, uint hSocket)
	{
		*(int*)((byte*)self + 8) = (int)hSocket;
	}

	internal unsafe static void SetName(CZfSocketExt* self, basic_string_char* srcName)
	{
		// The name string lives at offset 12 and is replaced through StringOperatorAssign.
		StringOperatorAssign((basic_string_char*)((byte*)self + 12), srcName);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringsNotEqual(CStringW* str1, char* psz2)
	{
		int num = 0;
		// The result is true for any nonzero CStringCompare result, whichever way the strings
		// differ.
		if (CStringCompare(str1, psz2) != 0)
		{
			num = 1;
		}
		return num != 0;
	}

	/// <summary>
	/// Built like ConstructStringMap, but the head comes from BuyNameTreeHeadNode.
	/// </summary>
	internal unsafe static ahh* ConstructNameMap(ahh* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = BuyNameTreeHeadNode((ahw*)self);
		return self;
	}

	internal unsafe static ahl* GetNameTreeEnd(ahk* self, ahl* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNameTreeEmpty(ahk* self)
	{
		// The tree is empty exactly when the count at offset 4 is zero.
		return (byte)((*(int*)((byte*)self + 4) == 0) ? 1u : 0u) != 0;
	}

	/// <summary>
	/// Built the same way, with the head from BuyIdTreeHeadNode.
	/// </summary>
	internal unsafe static ahi* ConstructIdMap(ahi* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = BuyIdTreeHeadNode((aic*)self);
		return self;
	}

	internal unsafe static ahn* GetIdTreeEnd(ahm* self, ahn* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal unsafe static ahl* InitNameTreeIterator(ahl* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static aho* GetNameTreeIteratorValue(ahl* self)
	{
		return (aho*)((byte*)*(int*)self + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NameMapIteratorEquals(ahd* self, ahd* _Right)
	{
		// Iterators are equal only when they hold the same node pointer.
		return (byte)((*(int*)self == *(int*)_Right) ? 1u : 0u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NameMapIteratorNotEquals(ahd* self, ahd* _Right)
	{
		return (byte)(((*(int*)self == *(int*)_Right) ? 1 : 0) == 0 ? 1u : 0u) != 0;
	}

	internal unsafe static ahn* InitIdTreeIterator(ahn* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static ahp* GetIdTreeIteratorValue(ahn* self)
	{
		return (ahp*)((byte*)*(int*)self + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IdMapIteratorEquals(ahc* self, ahc* _Right)
	{
		return (byte)((*(int*)self == *(int*)_Right) ? 1u : 0u) != 0;
	}

	internal unsafe static void ReleaseNameTreeVal(ahq* self)
	{
		// Each Release helper frees only the object pointed to at offset 0.
		delete((void*)*(int*)self);
	}

	internal unsafe static void ReleaseIdTreeVal(ahr* self)
	{
		delete((void*)*(int*)self);
	}

	internal unsafe static void ReleaseNameTreeNodes(ahs* self)
	{
		delete((void*)*(int*)self);
	}

	internal unsafe static void ReleaseIdTreeNodes(aht* self)
	{
		delete((void*)*(int*)self);
	}

	internal unsafe static ahk* ConstructNameTree(ahk* self, agq* _Parg, ahu* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = BuyNameTreeHeadNode((ahw*)self);
		return self;
	}

	internal unsafe static uint GetNameTreeSize(ahk* self)
	{
		// The count at offset 4 is returned as unsigned.
		return (uint)(*(int*)((byte*)self + 4));
	}

	internal unsafe static ahl* FindInNameTree(ahk* self, ahl* result, basic_string_char* _Keyval)
	{
		*(int*)result = FindNameTreeNode(self, _Keyval);
		return result;
	}

	/// <summary>
	/// Same walk as EraseStringSubtree: right children by recursion, left links by the loop, with
	/// each key string tidied before its node is freed.
	/// </summary>
	internal unsafe static void EraseNameSubtree(ahk* self, ahv* _Rootnode)
	{
		ahv* ptr = _Rootnode;
		if (*((byte*)_Rootnode + 13) == 0)
		{
			do
			{
				EraseNameSubtree(self, (ahv*)*(int*)((byte*)ptr + 8));
				ptr = (ahv*)*(int*)ptr;
				aho* ptr2 = (aho*)((byte*)_Rootnode + 16);
				StringTidy((basic_string_char*)ptr2, true, 0u);
				delete(_Rootnode);
				_Rootnode = (ahv*)ptr;
			}
			while (*((byte*)ptr + 13) == 0);
		}
	}

	internal unsafe static ahv** GetNameTreeLeftmost(ahk* self)
	{
		return (ahv**)((byte*)*(int*)self);
	}

	internal unsafe static ahv** GetNameTreeRightmost(ahk* self)
	{
		return (ahv**)((byte*)*(int*)self + 8);
	}

	internal unsafe static ahv** GetNameTreeRoot(ahk* self)
	{
		return (ahv**)((byte*)*(int*)self + 4);
	}

	internal unsafe static basic_string_char* GetNameTreeKey(ahk* self, ahv* _Pnode)
	{
		return (basic_string_char*)((byte*)_Pnode + 16);
	}

	internal unsafe static agq* GetNameTreeComparer(ahq* self, agq* result)
	{
		return result;
	}

	internal unsafe static ahu* CopyNameTreeAllocator(ahu* self)
	{
		return self;
	}

	internal unsafe static void ReleaseNameTreeAlloc(ahw* self)
	{
		delete((void*)*(int*)self);
	}

	internal unsafe static ahx* GetNameTreeNodeAllocator(ahw* self, ahx* result)
	{
		return result;
	}

	internal unsafe static void DeallocateNameTreeNode(ahx* self, ahv* _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal unsafe static sbyte* NameTreeNodeColor(ahv* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 12);
	}

	internal unsafe static sbyte* NameTreeNodeIsNil(ahv* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 13);
	}

	internal unsafe static ahv** NameTreeNodeLeft(ahv* _Pnode)
	{
		return (ahv**)_Pnode;
	}

	internal unsafe static ahv** NameTreeNodeParent(ahv* _Pnode)
	{
		return (ahv**)((byte*)_Pnode + 4);
	}

	internal unsafe static ahv** NameTreeNodeRight(ahv* _Pnode)
	{
		return (ahv**)((byte*)_Pnode + 8);
	}

	internal unsafe static aho* NameTreeNodeValue(ahv* _Pnode)
	{
		return (aho*)((byte*)_Pnode + 16);
	}

	internal unsafe static ahm* ConstructIdTree(ahm* self, ahz* _Parg, aia* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = BuyIdTreeHeadNode((aic*)self);
		return self;
	}

	internal unsafe static ahn* FindInIdTree(ahm* self, ahn* result, uint* _Keyval)
	{
		*(int*)result = FindIdTreeNode(self, _Keyval);
		return result;
	}

	/// <summary>
	/// Same walk without tidying, because keys here are plain unsigned integers at offset 16.
	/// </summary>
	internal unsafe static void EraseIdSubtree(ahm* self, aib* _Rootnode)
	{
		aib* ptr = _Rootnode;
		if (*((byte*)_Rootnode + 13) == 0)
		{
			do
			{
				EraseIdSubtree(self, (aib*)*(int*)((byte*)ptr + 8));
				ptr = (aib*)*(int*)ptr;
				delete(_Rootnode);
				_Rootnode = (aib*)ptr;
			}
			while (*((byte*)ptr + 13) == 0);
		}
	}

	internal unsafe static aib** GetIdTreeLeftmost(ahm* self)
	{
		return (aib**)((byte*)*(int*)self);
	}

	internal unsafe static aib** GetIdTreeRightmost(ahm* self)
	{
		return (aib**)((byte*)*(int*)self + 8);
	}

	internal unsafe static aib** GetIdTreeRoot(ahm* self)
	{
		return (aib**)((byte*)*(int*)self + 4);
	}

	internal unsafe static uint* GetIdTreeKey(ahm* self, aib* _Pnode)
	{
		return (uint*)((byte*)_Pnode + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IdLess(ahz* self, uint* _Left, uint* _Right)
	{
		// Both keys are compared as unsigned, so 0xFFFFFFFF (4294967295) sorts after 1.
		return (byte)(((uint)(*(int*)_Left) < (uint)(*(int*)_Right)) ? 1u : 0u) != 0;
	}

	internal unsafe static ahz* GetIdTreeComparer(ahr* self, ahz* result)
	{
		return result;
	}

	internal unsafe static aia* CopyIdTreeAllocator(aia* self)
	{
		return self;
	}

	internal unsafe static void ReleaseIdTreeAlloc(aic* self)
	{
		delete((void*)*(int*)self);
	}

	internal unsafe static aid* GetIdTreeNodeAllocator(aic* self, aid* result)
	{
		return result;
	}

	internal unsafe static void DeallocateIdTreeNode(aid* self, aib* _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal unsafe static sbyte* IdTreeNodeColor(aib* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 12);
	}

	internal unsafe static sbyte* IdTreeNodeIsNil(aib* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 13);
	}

	internal unsafe static aib** IdTreeNodeLeft(aib* _Pnode)
	{
		return (aib**)_Pnode;
	}

	internal unsafe static aib** IdTreeNodeParent(aib* _Pnode)
	{
		return (aib**)((byte*)_Pnode + 4);
	}

	internal unsafe static aib** IdTreeNodeRight(aib* _Pnode)
	{
		return (aib**)((byte*)_Pnode + 8);
	}

	internal unsafe static ahp* IdTreeNodeValue(aib* _Pnode)
	{
		return (ahp*)((byte*)_Pnode + 16);
	}

	internal unsafe static ahl* InitNameTreeIterator(ahl* self, ahv* _Pnode, ahy* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static aho* GetNameTreeConstIteratorValue(ahl* self)
	{
		return (aho*)((byte*)*(int*)self + 16);
	}

	internal unsafe static ahl* IncrementNameTreeIterator(ahl* self)
	{
		// The name iterators advance through IncrementNameTreeNodeIterator on the same
		// single-pointer layout.
		IncrementNameTreeNodeIterator((aif*)self);
		return self;
	}

	internal unsafe static ahd* InitNameMapIterator(ahd* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static ahd* IncrementNameMapIterator(ahd* self)
	{
		IncrementNameTreeNodeIterator((aif*)self);
		return self;
	}

	internal unsafe static ahv* GetNameTreeIteratorNode(aif* self)
	{
		return (ahv*)*(int*)self;
	}

	internal unsafe static ahn* InitIdTreeIterator(ahn* self, aib* _Pnode, aie* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static ahp* GetIdTreeConstIteratorValue(ahn* self)
	{
		return (ahp*)((byte*)*(int*)self + 16);
	}

	internal unsafe static ahc* InitIdMapIterator(ahc* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static ahc* IncrementIdMapIterator(ahc* self)
	{
		// The id iterators advance through IncrementIdTreeNodeIterator.
		IncrementIdTreeNodeIterator((aig*)self);
		return self;
	}

	internal unsafe static aib* GetIdTreeIteratorNode(aig* self)
	{
		return (aib*)*(int*)self;
	}

	internal unsafe static aho* ForwardNameMapValue(aho* _Val)
	{
		return _Val;
	}

	internal unsafe static ahp* ForwardIdMapValue(ahp* _Val)
	{
		return _Val;
	}

	internal unsafe static basic_string_char* GetNameTreeValueKey(ahk* self, aho* _Val)
	{
		return (basic_string_char*)_Val;
	}

	internal unsafe static ahq* ConstructNameTreeVal(ahq* self, agq* comparer, ahu* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = BuyNameTreeHeadNode((ahw*)self);
		return self;
	}

	internal unsafe static void FreeNameTreeNode(ahw* self, ahv* _Pnode)
	{
		delete(_Pnode);
	}

	internal unsafe static ahx* CopyNameTreeNodeAllocator(ahx* self)
	{
		return self;
	}

	internal unsafe static void DeallocateRawNameTreeNode(aij* self, ahv* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal unsafe static uint* GetIdTreeValueKey(ahm* self, ahp* _Val)
	{
		// The unsigned key is at offset 0 of the value.
		return (uint*)_Val;
	}

	internal unsafe static ahr* ConstructIdTreeVal(ahr* self, ahz* comparer, aia* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = BuyIdTreeHeadNode((aic*)self);
		return self;
	}

	internal unsafe static void FreeIdTreeNode(aic* self, aib* _Pnode)
	{
		// Frees node memory only; id values hold no string to tidy.
		delete(_Pnode);
	}

	internal unsafe static aid* CopyIdTreeNodeAllocator(aid* self)
	{
		return self;
	}
}
