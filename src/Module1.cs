/*
 * Supplies low-level helpers for the sensor dialog application: byte-string construction and
 * comparison over a fixed memory layout, raw allocation wrappers, and archive serialization of
 * counted arrays in both directions. Serialization is driven by the archive's flag word, where a
 * clear bit 0 selects writing and a set bit selects reading. Each array helper first stores or
 * loads the element count, resizes the array on load, and then moves the elements in bounded
 * chunks. A second group exposes application restart settings as bit tests, runs delayed worker
 * routines against the dialog, filters dialog keystrokes, binds dialog controls and configures the
 * temperature chart controls. Raw pointers here are 4 bytes wide throughout, matching the int
 * reads and the 4-byte element stride.
 */
using System;
using System.Runtime.InteropServices;
using ATL;
using Microsoft.VisualC.MFC;
using ZedGraph;

internal partial class Module1
{
    /// <summary>
    /// Returns whatever GetAppThisMessageMap yields; the app argument is not read.
    /// </summary>
    internal unsafe static AFX_MSGMAP* GetAppMessageMap(CAppForPo4851App* app) => GetAppThisMessageMap();

    /// <summary>
    /// Accepts every datagram without looking at it: the sender address, port and payload are
    /// ignored and 1 is always returned.
    /// </summary>
    internal unsafe static int ThreadUdpAccept_Callback_65530(CZfSocketExt* pServerSocketExt, byte* pRemoteIP, ushort usRemotePort, sbyte* pBufRev, int nCountRev) => 1;

    /// <summary>
    /// Same no-op contract as the callback above, returning 1 regardless of input.
    /// </summary>
    internal unsafe static int ThreadUdpAccept_Callback_SCmd(CZfSocketExt* pServerSocketExt, byte* pRemoteIP, ushort usRemotePort, sbyte* pBufRev, int nCountRev) => 1;

    internal unsafe static void DestroyWinFormsControl(CWinFormsControl_ZedGraphControl* control) => DestroyWindow((CWnd*)control);

    /// <summary>
    /// Returns 0 and leaves the app untouched when RunMainDialog reports 0. Otherwise it clears the int at
    /// offset 204 and reports success with 1, so the clear only happens after RunMainDialog succeeds.
    /// </summary>
    internal unsafe static int InitAppInstance(CAppForPo4851App* app)
    {
        if (RunMainDialog(app) == 0) return 0;
        *(int*)((IntPtr)app + 204) = 0;
        return 1;
    }
    internal unsafe static int CallAppBase(CAppForPo4851App* app) => WinAppInitInstance((CWinApp*)app);

    /// <summary>
    /// Copies another string into raw storage. The size word at offset 16 and the capacity word at
    /// offset 20 are zeroed first so StringTidy and StringAssign start from an empty state. StringAssign is then called with
    /// position 0 and uint.MaxValue as the count.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.basic_string_char* ConstructString(std.basic_string_char* str, std.basic_string_char* _Right)
    {
        *(int*)((IntPtr)str + 16) = 0;
        *(int*)((IntPtr)str + 20) = 0;
        StringTidy(str, false, 0U);
        StringAssign(str, _Right, 0U, uint.MaxValue);
        return str;
    }
    /// <summary>
    /// Builds an empty string by zeroing the size and capacity words and handing it to StringTidy with
    /// false and 0; the same three steps open every constructor here.
    /// </summary>
    internal unsafe static std.basic_string_char* ConstructString(std.basic_string_char* str)
    {
        *(int*)((IntPtr)str + 16) = 0;
        *(int*)((IntPtr)str + 20) = 0;
        StringTidy(str, false, 0U);
        return str;
    }

    /// <summary>
    /// Measures the NUL-terminated input by scanning to its terminator, then copies that many bytes
    /// with StringAssign. For "abc" the scan stops at offset 3, so the length is 3, and an empty input skips
    /// the scan and passes 0. _Ptr must be non-null because its first byte is read unconditionally.
    /// </summary>
    internal unsafe static std.basic_string_char* ConstructString(std.basic_string_char* str, sbyte* _Ptr)
    {
        *(int*)((IntPtr)str + 16) = 0;
        *(int*)((IntPtr)str + 20) = 0;
        StringTidy(str, false, 0U);
        uint length = 0U;
        if (*_Ptr != 0)
        {
            sbyte* end = _Ptr;
            do
            {
                end++;
            }
            while (*end != 0);
            length = (uint)(end - _Ptr);
        }
        StringAssign(str, _Ptr, length);
        return str;
    }
    /// <summary>
    /// Calls StringTidy with true, unlike the constructors, which pass false.
    /// </summary>
    internal unsafe static void DestroyString(std.basic_string_char* str) => StringTidy(str, true, 0U);
    /// <summary>
    /// Same length scan as the pointer constructor, but on an already built string, so the size and
    /// capacity words are not reset before StringAssign.
    /// </summary>
    internal unsafe static std.basic_string_char* AssignString(std.basic_string_char* str, sbyte* _Ptr)
    {
        uint length = 0U;
        if (*_Ptr != 0)
        {
            sbyte* end = _Ptr;
            do
            {
                end++;
            }
            while (*end != 0);
            length = (uint)(end - _Ptr);
        }
        return StringAssign(str, _Ptr, length);
    }
    internal unsafe static std.ct* ConstructAllocator(std.ct* allocator) => allocator;
    /// <summary>
    /// Zeroes the same two words at offsets 16 and 20 as the string constructors; the allocator
    /// argument is not read.
    /// </summary>
    internal unsafe static std.cu* ConstructStringValue(std.cu* value, std.ct* allocator)
    {
        *(int*)((IntPtr)value + 16) = 0;
        *(int*)((IntPtr)value + 20) = 0;
        return value;
    }
    internal unsafe static std.cv* GetValueAllocator(std.cu* value, std.cv* result) => result;
    internal unsafe static std.cv* AssignValueAllocator(std.cv* allocator, std.cv* result) => result;
    /// <summary>
    /// Reads the size word at offset 16, the same word StringContainsPointer uses as its end bound.
    /// </summary>
    internal unsafe static uint StringSize(std.basic_string_char* str) => (uint)(*(int*)((IntPtr)str + 16));
    internal unsafe static std.cv* ConstructValueAllocator(std.cv* allocator) => allocator;
    internal unsafe static std.cv* ConstructValueAllocator(std.cv* allocator, std.ct* _Right) => allocator;
    /// <summary>
    /// Ignores the allocator and the count and releases the block with delete.
    /// </summary>
    internal unsafe static void DeallocateValue(std.cv* allocator, sbyte* _Ptr, uint _Count) => delete((void*)_Ptr);
    internal unsafe static std.ct* ConvertAllocator(std.ct* allocator, std.ct* _Al) => allocator;
    internal unsafe static std.db* ConstructStringBuffer(std.db* buffer)
    {
        *(int*)((IntPtr)buffer + 16) = 0;
        *(int*)((IntPtr)buffer + 20) = 0;
        return buffer;
    }
    /// <summary>
    /// One below uint.MaxValue.
    /// </summary>
    internal unsafe static uint StringMaxSize(std.basic_string_char* str) => 4294967294U;
    /// <summary>
    /// Reports whether _Ptr points into the string's current characters. A capacity word of 16 or
    /// more means the characters live in a separate block whose address is stored in the first
    /// word; a smaller capacity means they sit inline at the start of the object. The range is
    /// half-open: with 5 inline characters, str through str+4 return true and str+5 returns false.
    /// A null pointer always returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StringContainsPointer(std.basic_string_char* str, sbyte* _Ptr)
    {
        if (_Ptr != null)
        {
            uint capacity = (uint)*(int*)((IntPtr)str + 20);
            sbyte* start;
            if (16U <= capacity)
            {
                start = (sbyte*)*(int*)str;
            }
            else
            {
                start = (sbyte*)str;
            }
            // Lower bound check against the start of the data; the start is recomputed below with
            // the same capacity test.
            if ((nuint)_Ptr >= (nuint)start)
            {
                sbyte* data;
                if (16U <= capacity)
                {
                    data = (sbyte*)*(int*)str;
                }
                else
                {
                    data = (sbyte*)str;
                }
                // The size word added to the data start gives the exclusive end.
                if ((nuint)unchecked(*(int*)((IntPtr)str + 16) + (nint)data) > (nuint)_Ptr)
                {
                    return true;
                }
            }
        }
        return false;
    }
    internal unsafe static std.ct* SelectAllocator(std.ct* allocator, std.ct* result) => result;

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.ct* ConstructAllocator(std.ct* allocator, std.ct* other) => allocator;
    internal unsafe static void DeallocateChars(std.ct* allocator, sbyte* _Ptr, uint count) => delete((void*)_Ptr);
    internal unsafe static sbyte* AllocateValue(std.cv* allocator, uint _Count)
    {
        void* block = null;
        if (_Count != 0U)
        {
            block = @new(_Count);
            if (block == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (sbyte*)block;
    }
    internal unsafe static uint ValueMaxSize(std.cv* allocator) => uint.MaxValue;
    internal unsafe static sbyte* AllocateChars(std.ct* allocator, uint _Count)
    {
        void* block = null;
        if (_Count != 0U)
        {
            block = @new(_Count);
            if (block == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (sbyte*)block;
    }
    internal unsafe static uint AllocatorMaxSize(std.ct* _Al) => uint.MaxValue;
    internal unsafe static uint CharsMaxSize(std.ct* allocator) => uint.MaxValue;
    /// <summary>
    /// Serializes a counted int array. When storing, the count at offset 8 is written with ArchiveWriteCount.
    /// When loading, ArchiveReadCount reads the count and ArraySetSize applies it to the array with -1 before anything
    /// else. The element pointer at offset 4 and the count at offset 8 are read only after that
    /// step, so on load they reflect the resized array rather than the old one.
    /// </summary>
    internal unsafe static void SerializeIntArray(CArray_int* array, CArchive* ar)
    {
        if ((*(int*)((IntPtr)ar + 24) & 1) == 0)
        {
            ArchiveWriteCount(ar, (uint)(*(int*)((IntPtr)array + 8)));
        }
        else
        {
            uint count = ArchiveReadCount(ar);
            ArraySetSize(array, (int)count, -1);
        }
        SerializeIntElements(ar, (int*)*(int*)((IntPtr)array + 4), *(int*)((IntPtr)array + 8));
    }
    /// <summary>
    /// Same store-count or load-and-resize sequence as SerializeIntArray, using ArraySetSize for the resize
    /// and SerializeRootElementsA for the 4-byte elements.
    /// </summary>
    internal unsafe static void SerializeRootArrayA(CArray_gcroot_PointPairList* array, CArchive* ar)
    {
        if ((*(int*)((IntPtr)ar + 24) & 1) == 0)
        {
            ArchiveWriteCount(ar, (uint)(*(int*)((IntPtr)array + 8)));
        }
        else
        {
            uint count = ArchiveReadCount(ar);
            ArraySetSize(array, (int)count, -1);
        }
        SerializeRootElementsA(ar, (gcroot_PointPairList*)*(int*)((IntPtr)array + 4), *(int*)((IntPtr)array + 8));
    }
    /// <summary>
    /// Mirror of SerializeRootArrayA for the B element type, resizing with ArraySetSize.
    /// </summary>
    internal unsafe static void SerializeRootArrayB(CArray_gcroot_LineItem* array, CArchive* ar)
    {
        if ((*(int*)((IntPtr)ar + 24) & 1) == 0)
        {
            ArchiveWriteCount(ar, (uint)(*(int*)((IntPtr)array + 8)));
        }
        else
        {
            uint count = ArchiveReadCount(ar);
            ArraySetSize(array, (int)count, -1);
        }
        SerializeRootElementsB(ar, (gcroot_LineItem*)*(int*)((IntPtr)array + 4), *(int*)((IntPtr)array + 8));
    }
    /// <summary>
    /// Empty body: these pointer slots hold nothing to release.
    /// </summary>
    internal unsafe static void DestroyValuePointer(std.cv* allocator, sbyte** _Ptr) { }
    /// <summary>
    /// Copies one 4-byte pointer value from value into the slot at _Ptr, skipping the copy when
    /// _Ptr is null. The finally block runs the two-argument delete only if the copy did not
    /// complete, and that overload has an empty body.
    /// </summary>
    internal unsafe static void ConstructValuePointer(std.cv* allocator, sbyte** _Ptr, sbyte** value)
    {
        sbyte** place = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)place, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// Allocation without an allocator object. The hint is ignored, and the zero-count and failure
    /// rules match AllocateValue.
    /// </summary>
    internal unsafe static sbyte* AllocateCount(uint _Count, sbyte* hint)
    {
        void* block = null;
        if (_Count != 0U)
        {
            block = @new(_Count);
            if (block == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (sbyte*)block;
    }
    /// <summary>
    /// Frees the GC handle held in the root first, then deletes the root's memory only when bit 0
    /// of flags is set. With flags 0 the root memory stays allocated and only the handle is
    /// released. The root pointer is returned in both cases.
    /// </summary>
    internal unsafe static void* DeleteRootA(gcroot_PointPairList* root, uint flags)
    {
        FreeRootA(root);
        if ((flags & 1U) != 0U)
        {
            delete((void*)root);
        }
        return root;
    }
    /// <summary>
    /// B counterpart of DeleteRootA with the same flag rule.
    /// </summary>
    internal unsafe static void* DeleteRootB(gcroot_LineItem* root, uint flags)
    {
        FreeRootB(root);
        if ((flags & 1U) != 0U)
        {
            delete((void*)root);
        }
        return root;
    }
    /// <summary>
    /// Turns the int stored in the root's first word back into a GCHandle, frees it, and zeroes the
    /// word so the root no longer names a live handle. It expects a handle stored earlier by
    /// CreateRootA that has not yet been freed.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void FreeRootA(gcroot_PointPairList* root)
    {
        IntPtr pointer = new IntPtr(*(int*)root);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Same release steps as FreeRootA for the B root type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void FreeRootB(gcroot_LineItem* root)
    {
        IntPtr pointer = new IntPtr(*(int*)root);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Moves nCount 4-byte elements through the archive. A non-zero count with a null buffer raises
    /// an invalid-argument exception, while a count of 0 with a null buffer is accepted and moves
    /// nothing. Elements are moved in chunks of at most 536870911, whose byte size, 536870911 * 4 =
    /// 2147483644, still fits in an unsigned int.
    /// </summary>
    internal unsafe static void SerializeRootElementsA(CArchive* ar, gcroot_PointPairList* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        gcroot_PointPairList* current = pElements;
        // A clear bit 0 in the archive flag word selects writing with ArchiveWrite; a set bit selects
        // reading with ArchiveRead.
        if ((*(int*)((IntPtr)ar + 24) & 1) == 0)
        {
            while (remaining > 0U)
            {
                uint chunk = remaining >= 536870911U ? 536870911U : remaining;
                ArchiveWrite(ar, (void*)current, chunk * 4U);
                remaining -= chunk;
                current = (gcroot_PointPairList*)((byte*)current + chunk * 4U);
            }
        }
        else
        {
            while (remaining > 0U)
            {
                uint chunk = remaining >= 536870911U ? 536870911U : remaining;
                uint bytes = chunk * 4U;
                // A read returning fewer bytes than requested raises an archive exception with
                // code 3 and stops the loop, leaving the rest of the buffer unfilled.
                if (ArchiveRead(ar, (void*)current, bytes) != bytes)
                {
                    AfxThrowArchiveException(3, null);
                    return;
                }
                remaining -= chunk;
                current = (gcroot_PointPairList*)((byte*)current + chunk * 4U);
            }
        }
    }
    /// <summary>
    /// Same chunked transfer and read-length check as SerializeRootElementsA, for B elements.
    /// </summary>
    internal unsafe static void SerializeRootElementsB(CArchive* ar, gcroot_LineItem* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        gcroot_LineItem* current = pElements;
        if ((*(int*)((IntPtr)ar + 24) & 1) == 0)
        {
            while (remaining > 0U)
            {
                uint chunk = remaining >= 536870911U ? 536870911U : remaining;
                ArchiveWrite(ar, (void*)current, chunk * 4U);
                remaining -= chunk;
                current = (gcroot_LineItem*)((byte*)current + chunk * 4U);
            }
        }
        else
        {
            while (remaining > 0U)
            {
                uint chunk = remaining >= 536870911U ? 536870911U : remaining;
                uint bytes = chunk * 4U;
                if (ArchiveRead(ar, (void*)current, bytes) != bytes)
                {
                    AfxThrowArchiveException(3, null);
                    return;
                }
                remaining -= chunk;
                current = (gcroot_LineItem*)((byte*)current + chunk * 4U);
            }
        }
    }
    internal unsafe static void DestroyAllocatorPointer(std.ct* _Al, sbyte** _Ptr) { }
    internal unsafe static sbyte** PassPointer(sbyte** _Arg) => _Arg;
    /// <summary>
    /// Same guarded 4-byte copy as ConstructValuePointer, differing only in allocator type.
    /// </summary>
    internal unsafe static void ConstructAllocatorPointer(std.ct* _Al, sbyte** _Ptr, sbyte** value)
    {
        sbyte** place = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)place, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// Allocates a GC handle whose target is null and stores its value as an int in the root's
    /// first word; FreeRootA later reads that word back. Storing it in 4 bytes matches the 32-bit
    /// pointer layout used throughout.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal unsafe static gcroot_PointPairList* CreateRootA(gcroot_PointPairList* root)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }
    /// <summary>
    /// B counterpart of CreateRootA; FreeRootB releases the handle it stores.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal unsafe static gcroot_LineItem* CreateRootB(gcroot_LineItem* root)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }
    internal unsafe static void DestroyCharsPointer(std.ct* allocator, sbyte** _Ptr) { }
    /// <summary>
    /// Third copy of the guarded pointer construction, for character allocators.
    /// </summary>
    internal unsafe static void ConstructCharsPointer(std.ct* allocator, sbyte** _Ptr, sbyte** value)
    {
        sbyte** place = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)place, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// These three return fixed values: a 5000 interval, no parameter and no restart flags.
    /// </summary>
    internal unsafe static uint GetApplicationRecoveryPingInterval(CWinApp* app) => 5000U;
    internal unsafe static void* GetApplicationRecoveryParameter(CWinApp* app) => null;
    internal unsafe static uint GetApplicationRestartFlags(CWinApp* app) => 0U;
    /// <summary>
    /// Each of these tests one bit of the flag word at offset 172 and returns the masked bit, not
    /// 1. With a word of 48, this returns 32 and ReopenPreviousFilesAtRestart returns 16, so
    /// callers must test for non-zero.
    /// </summary>
    internal unsafe static int RestoreAutosavedFilesAtRestart(CWinApp* app)
    {
        return *(int*)((IntPtr)app + 172) & 32;
    }
    internal unsafe static int ReopenPreviousFilesAtRestart(CWinApp* app)
    {
        return *(int*)((IntPtr)app + 172) & 16;
    }
    internal unsafe static int SupportsAutosaveAtInterval(CWinApp* app)
    {
        return *(int*)((IntPtr)app + 172) & 8;
    }
    internal unsafe static int SupportsAutosaveAtRestart(CWinApp* app)
    {
        return *(int*)((IntPtr)app + 172) & 4;
    }
    internal unsafe static int SupportsApplicationRecovery(CWinApp* app)
    {
        return *(int*)((IntPtr)app + 172) & 2;
    }
    internal unsafe static int SupportsRestartManager(CWinApp* app)
    {
        return *(int*)((IntPtr)app + 172) & 1;
    }
    /// <summary>
    /// The two-argument delete has an empty body, so the cleanup paths in the pointer constructors
    /// release nothing.
    /// </summary>
    internal static unsafe void delete(void* memory, void* place) { }
    /// <summary>
    /// Int version of the chunked transfer, with the same null check, the same 536870911-element
    /// chunk cap and the same short-read exception when loading.
    /// </summary>
    internal unsafe static void SerializeIntElements(CArchive* ar, int* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        int* current = pElements;
        if ((*(int*)((IntPtr)ar + 24) & 1) == 0)
        {
            while (remaining > 0U)
            {
                uint chunk = remaining >= 536870911U ? 536870911U : remaining;
                ArchiveWrite(ar, (void*)current, chunk * 4U);
                remaining -= chunk;
                current = (int*)((byte*)current + chunk * 4U);
            }
        }
        else
        {
            while (remaining > 0U)
            {
                uint chunk = remaining >= 536870911U ? 536870911U : remaining;
                uint bytes = chunk * 4U;
                if (ArchiveRead(ar, (void*)current, bytes) != bytes)
                {
                    AfxThrowArchiveException(3, null);
                    return;
                }
                remaining -= chunk;
                current = (int*)((byte*)current + chunk * 4U);
            }
        }
    }
    internal unsafe static void AssignChar(sbyte* _Left, sbyte* _Right) => *_Left = *_Right;
    /// <summary>
    /// A zero count returns the destination without calling memmove. Otherwise memmove copies the
    /// bytes, which allows the source and destination ranges to overlap.
    /// </summary>
    internal unsafe static sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        sbyte* result;
        if (_Count == 0U)
        {
            result = _First1;
        }
        else
        {
            result = (sbyte*)memmove((void*)_First1, (void*)_First2, _Count);
        }
        return result;
    }
    /// <summary>
    /// Compares the first _Count bytes as unsigned values and returns -1, 0 or 1. Only the right
    /// pointer advances; each left byte is read at the fixed distance offset from it. For "ab"
    /// against "ac" with a count of 2, the first bytes match, remaining drops to 1, then 'b' is
    /// below 'c', so the loop exits and returns -1. A count of 0 returns 0 without reading either
    /// buffer.
    /// </summary>
    internal unsafe static int CompareChars(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        if (_Count == 0U)
        {
            return 0;
        }
        uint remaining = _Count;
        sbyte* right = _First2;
        byte leftChar = *(byte*)_First1;
        byte rightChar = *(byte*)_First2;
        int offset = (int)((nint)_First1 - (nint)_First2);
        int result = -1;
        // The loop ends with the initial -1 whenever the left byte is smaller.
        while (leftChar >= rightChar)
        {
            if (leftChar > rightChar)
            {
                result = 1;
                break;
            }
            // Equality is declared only after the last of the _Count bytes has matched.
            if (remaining == 1U)
            {
                result = 0;
                break;
            }
            remaining--;
            right++;
            leftChar = *(byte*)(offset + (nint)right);
            rightChar = *(byte*)right;
        }
        return result;
    }
    /// <summary>
    /// Counts the bytes before the terminating NUL; an empty string returns 0 without entering the
    /// loop.
    /// </summary>
    internal unsafe static uint CharsLength(sbyte* _First)
    {
        uint length = 0U;
        if (*_First != 0)
        {
            sbyte* end = _First;
            do
            {
                end++;
            }
            while (*end != 0);
            length = (uint)(end - _First);
        }
        return length;
    }
    internal unsafe static int DeleteFile(char* lpFileName) => DeleteFileW(lpFileName);
    internal unsafe static void SerializeObject(CObject* obj, CArchive* ar) { }
    /// <summary>
    /// Codes 0 and 80 pass through unchanged. Code 12 raises a memory exception, and every other
    /// code, 22 and 34 included, raises an invalid-argument exception.
    /// </summary>
    internal static int AfxCrtErrorCheck(int error)
    {
        switch (error)
        {
        case 0:
        case 80:
            return error;
        case 12:
            AfxThrowMemoryException();
            return error;
        case 22:
        case 34:
            AfxThrowInvalidArgException();
            return error;
        default:
            AfxThrowInvalidArgException();
            return 0;
        }
    }
    /// <summary>
    /// Runs memcpy_s with the destination capacity and maps its result by the same rule as
    /// AfxCrtErrorCheck: 0 and 80 continue, 12 raises a memory exception, and anything else raises
    /// an invalid-argument exception.
    /// </summary>
    internal unsafe static void CheckedMemcpy(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        switch (memcpy_s(_S1, _S1max, _S2, _N))
        {
        case 0:
        case 80:
            break;
        case 12:
            AfxThrowMemoryException();
            break;
        default:
            AfxThrowInvalidArgException();
            break;
        }
    }
    /// <summary>
    /// Placement form: returns the given address without allocating.
    /// </summary>
    internal unsafe static void* @new(uint size, void* _Where) => _Where;
    /// <summary>
    /// Inverts bit 0 of the flag word at offset 24, so it returns 1 exactly when the serializers
    /// above take their writing branch.
    /// </summary>
    internal unsafe static int ArchiveIsStoring(CArchive* ar) => ~*(int*)((IntPtr)ar + 24) & 1;
    /// <summary>
    /// Throws an archive exception with code 3 when ArchiveRead returns fewer bytes than nCount; a full
    /// read returns silently.
    /// </summary>
    internal unsafe static void ArchiveEnsureRead(CArchive* ar, void* lpBuf, uint nCount)
    {
        if (ArchiveRead(ar, lpBuf, nCount) != nCount)
        {
            AfxThrowArchiveException(3, null);
        }
    }
    /// <summary>
    /// Stores or loads the sensor row pointers themselves, 4 bytes each, with the same chunk and
    /// read-length rules as SerializeIntElements. Only the pointer values move through the archive,
    /// not the rows they point to.
    /// </summary>
    internal unsafe static void SerializeSensorRows(CArchive* ar, CRow_DB_WiFiSensor** pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        CRow_DB_WiFiSensor** current = pElements;
        if ((*(int*)((IntPtr)ar + 24) & 1) == 0)
        {
            while (remaining > 0U)
            {
                uint chunk = remaining >= 536870911U ? 536870911U : remaining;
                ArchiveWrite(ar, (void*)current, chunk * 4U);
                remaining -= chunk;
                current = (CRow_DB_WiFiSensor**)((byte*)current + chunk * 4U);
            }
        }
        else
        {
            while (remaining > 0U)
            {
                uint chunk = remaining >= 536870911U ? 536870911U : remaining;
                uint bytes = chunk * 4U;
                if (ArchiveRead(ar, (void*)current, bytes) != bytes)
                {
                    AfxThrowArchiveException(3, null);
                    return;
                }
                remaining -= chunk;
                current = (CRow_DB_WiFiSensor**)((byte*)current + chunk * 4U);
            }
        }
    }
    /// <summary>
    /// Count-then-elements sequence for the sensor row array. On load, ArraySetSize resizes the array to the
    /// read count before the buffer at offset 4 and the count at offset 8 are read for
    /// SerializeSensorRows.
    /// </summary>
    internal unsafe static void SerializeSensorRowArray(CArray_CRow_DB_WiFiSensor_p* array, CArchive* ar)
    {
        if ((*(int*)((IntPtr)ar + 24) & 1) == 0)
        {
            ArchiveWriteCount(ar, (uint)(*(int*)((IntPtr)array + 8)));
        }
        else
        {
            uint count = ArchiveReadCount(ar);
            ArraySetSize(array, (int)count, -1);
        }
        SerializeSensorRows(ar, (CRow_DB_WiFiSensor**)*(int*)((IntPtr)array + 4), *(int*)((IntPtr)array + 8));
    }
    internal unsafe static void AssertValidObject(CObject* obj) { }
    internal unsafe static void DumpObject(CObject* obj, CDumpContext* dc) { }
    internal unsafe static void CheckObject(CObject* obj) { }
    internal unsafe static void* AllocateBlock(uint nSize) => @new(nSize);
    internal unsafe static HWND__* GetNextWindow(HWND__* hWnd, uint nDirection) => GetWindow(hWnd, nDirection);
    /// <summary>
    /// Returns true when CStringCompare, applied to str1 and to the value CStringGetString derives from str2, returns 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StringsEqual(CStringW* str1, CStringW* str2) => CStringCompare(str1, CStringGetString((CSimpleStringW*)str2)) == 0;
    internal unsafe static sbyte* PassChars(sbyte* _Val) => _Val;
    /// <summary>
    /// Null-tolerant handle lookup: a null window yields a null handle, otherwise the int at offset
    /// 32 is used. DialogDoDataExchange reads the same word to see whether a graph control already
    /// has a window.
    /// </summary>
    internal unsafe static HWND__* GetSafeHwnd(CWnd* window)
    {
        int handle;
        if (window == null)
        {
            handle = 0;
        }
        else
        {
            handle = *(int*)((IntPtr)window + 32);
        }
        return (HWND__*)handle;
    }
    internal unsafe static void FreeBlock(void* p) => delete(p);
    /// <summary>
    /// Registers DestroyTheApp with _atexit_m so it runs at exit.
    /// </summary>
    internal unsafe static void RegisterExitHandler() => _atexit_m(&DestroyTheApp);
    /// <summary>
    /// Worker entry point that waits 300 milliseconds and then calls ekc on the dialog passed as
    /// lParam; it always returns 0.
    /// </summary>
    internal unsafe static uint DelayedThreadA(void* lParam)
    {
        Sleep(300);
        ekc((CAppForPo4851Dlg*)lParam);
        return 0U;
    }
    /// <summary>
    /// Same 300-millisecond delay, then calls ejn on the dialog.
    /// </summary>
    internal unsafe static uint DelayedThreadB(void* lParam)
    {
        Sleep(300);
        ejn((CAppForPo4851Dlg*)lParam);
        return 0U;
    }
    internal unsafe static void MouseMoveOnStatusBar(void* lParam, int nKind) { }
    /// <summary>
    /// Runs CheckReceiveData on the dialog immediately, without the delay used by the two workers above.
    /// </summary>
    internal unsafe static uint ThreadCheckReceiveData(void* lParam)
    {
        CheckReceiveData((CAppForPo4851Dlg*)lParam);
        return 0U;
    }
    internal unsafe static void DestroyAboutDlg(CAboutDlg* dlg) => DialogExDestroy((CDialogEx*)dlg);
    internal unsafe static void AboutDlgDoDataExchange(CAboutDlg* dlg, CDataExchange* pDX) { }
    /// <summary>
    /// Binds the dialog's controls in a fixed order. The two graph members at offsets 732 and 888
    /// go through CreateManagedControl with control IDs 1017 and 1018 only when they have no window yet and GetControlUnknown
    /// returns null. If CreateManagedControl then returns 0, a not-supported exception is raised. Afterwards
    /// DDX_Control attaches IDs 1041 and 1042 to the members at offsets 432 and 548.
    /// </summary>
    internal unsafe static void DialogDoDataExchange(CAppForPo4851Dlg* dlg, CDataExchange* pDX)
    {
        CWinFormsControl_ZedGraphControl* firstGraph = (CWinFormsControl_ZedGraphControl*)((IntPtr)dlg + 732);
        // The test short-circuits: an existing window handle or a non-null GetControlUnknown result skips CreateManagedControl,
        // so CreateManagedControl is called only when both checks find nothing.
        if (*(int*)((IntPtr)firstGraph + 32) == 0 && GetControlUnknown((CWnd*)firstGraph) == null && CreateManagedControl(firstGraph, 0U, 1017, *(int*)((IntPtr)pDX + 4)) == 0)
        {
            AfxThrowNotSupportedException();
        }
        CWinFormsControl_ZedGraphControl* secondGraph = (CWinFormsControl_ZedGraphControl*)((IntPtr)dlg + 888);
        if (*(int*)((IntPtr)secondGraph + 32) == 0 && GetControlUnknown((CWnd*)secondGraph) == null && CreateManagedControl(secondGraph, 0U, 1018, *(int*)((IntPtr)pDX + 4)) == 0)
        {
            AfxThrowNotSupportedException();
        }
        DDX_Control(pDX, 1041, (CWnd*)((IntPtr)dlg + 432));
        DDX_Control(pDX, 1042, (CWnd*)((IntPtr)dlg + 548));
    }
    internal unsafe static AFX_MSGMAP* GetDialogMessageMap(CAppForPo4851Dlg* dlg) => GetDialogThisMessageMap();
    /// <summary>
    /// The icon handle is read from the int at offset 1044.
    /// </summary>
    internal unsafe static HICON__* GetDialogIcon(CAppForPo4851Dlg* dlg) => (HICON__*)*(int*)((IntPtr)dlg + 1044);
    internal unsafe static void DialogOnMouseMove(CAppForPo4851Dlg* dlg, uint nFlags, CPoint point) => hzf((CWnd*)dlg);
    internal unsafe static void DialogOnKillFocus(CAppForPo4851Dlg* dlg, CWnd* pNewWnd) => hzf((CWnd*)dlg);
    /// <summary>
    /// Returns 1 for Enter and Escape key-down messages and for every mouse wheel message, so these
    /// are treated as handled and never dispatched to the dialog. All other messages go to hyw.
    /// </summary>
    internal unsafe static int DialogPreTranslateMessage(CAppForPo4851Dlg* dlg, tagMSG* pMsg)
    {
        const uint WM_KEYDOWN = 256U;
        const uint WM_MOUSEWHEEL = 522U;
        const uint VK_RETURN = 13U;
        const uint VK_ESCAPE = 27U;
        uint message = (uint)(*(int*)((IntPtr)pMsg + 4));
        if (message == WM_KEYDOWN)
        {
            uint key = (uint)(*(int*)((IntPtr)pMsg + 8));
            if (key == VK_RETURN || key == VK_ESCAPE)
            {
                return 1;
            }
        }
        else if (message == WM_MOUSEWHEEL)
        {
            return 1;
        }
        return hyw((CDialogEx*)dlg, pMsg);
    }
    internal unsafe static void DialogOnDefault(CAppForPo4851Dlg* dlg) => hzf((CWnd*)dlg);
    /// <summary>
    /// Passes the pane of pUpTemperatureCtl to SetCommonPaneStyle and then SetTemperatureScale, and then turns off the context
    /// menu, cursor value display and zooming on the control hosted at offset 996. The site pointer
    /// is reloaded before each setting. A null site gives a null control, so each cast property
    /// assignment needs that site to be present.
    /// </summary>
    internal unsafe static void InitTemperatureGraph(CAppForPo4851Dlg* dlg, ZedGraphControl pUpTemperatureCtl)
    {
        GraphPane pane = pUpTemperatureCtl.GraphPane;
        SetCommonPaneStyle(dlg, pane);
        SetTemperatureScale(dlg, pane);
        CWinFormsControlSite* menuSite = (CWinFormsControlSite*)*(int*)((IntPtr)dlg + 996);
        System.Windows.Forms.Control menuControl = menuSite == null ? null : enh(menuSite);
        ((ZedGraphControl)menuControl).IsShowContextMenu = false;
        CWinFormsControlSite* cursorSite = (CWinFormsControlSite*)*(int*)((IntPtr)dlg + 996);
        System.Windows.Forms.Control cursorControl = cursorSite == null ? null : enh(cursorSite);
        ((ZedGraphControl)cursorControl).IsShowCursorValues = false;
        CWinFormsControlSite* stepSite = (CWinFormsControlSite*)*(int*)((IntPtr)dlg + 996);
        System.Windows.Forms.Control stepControl = stepSite == null ? null : enh(stepSite);
        ((ZedGraphControl)stepControl).ZoomStepFraction = 0.0;
        CWinFormsControlSite* zoomSite = (CWinFormsControlSite*)*(int*)((IntPtr)dlg + 996);
        // Clearing both zoom button settings leaves no mouse button that starts a drag zoom.
        System.Windows.Forms.Control zoomControl = zoomSite == null ? null : enh(zoomSite);
        ((ZedGraphControl)zoomControl).ZoomButtons = System.Windows.Forms.MouseButtons.None;
        CWinFormsControlSite* zoom2Site = (CWinFormsControlSite*)*(int*)((IntPtr)dlg + 996);
        System.Windows.Forms.Control zoom2Control = zoom2Site == null ? null : enh(zoom2Site);
        ((ZedGraphControl)zoom2Control).ZoomButtons2 = System.Windows.Forms.MouseButtons.None;
    }
    /// <summary>
    /// The handler body is empty, so attaching it to a control's mouse-move event has no effect.
    /// </summary>
    internal static void MouseMoveForZedGraph(object sender, System.Windows.Forms.MouseEventArgs e) { }
}
