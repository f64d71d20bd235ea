/*
 * Stand-in for the MFC collections, CArchive, CRuntimeClass and exception calls the code makes.
 * CArray (vtable 0, pData +4, nSize +8, nMaxSize +12, nGrowBy +16) with 4-byte elements;
 * CList<UINT> (head +4, tail +8, count +12, free list +16, CPlex blocks +20, block size +24,
 * 10 when 0), nodes next 0, prev 4, data 8; CStringArray is a CArray of CStrings.
 * CArchive keeps its mode at +24 (bit 0 set = loading) and the GC handle of the stream it reads
 * or writes at +32. MFC exceptions are thrown as the C# exceptions below.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

internal sealed class CArchiveException : Exception
{
    internal readonly int Cause;
    internal CArchiveException(int cause) : base("archive exception, cause " + cause) { Cause = cause; }
}

internal sealed class CInvalidArgException : ArgumentException
{
    internal CInvalidArgException() : base("invalid argument") { }
}

internal sealed class CMemoryException : OutOfMemoryException
{
    internal CMemoryException() : base("out of memory") { }
}

internal sealed class CNotSupportedException : NotSupportedException
{
    internal CNotSupportedException() : base("not supported") { }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Both overloads drop the archive name. MFC's AfxThrowArchiveException keeps it in the
    /// exception's m_strFileName, and this exception has no such field.
    /// </summary>
    internal static void AfxThrowArchiveException(int cause, char* lpszArchiveName) => throw new CArchiveException(cause);

    internal static void AfxThrowArchiveException(int cause, int lpszArchiveName) => throw new CArchiveException(cause);

    internal static void AfxThrowInvalidArgException() => throw new CInvalidArgException();

    internal static void AfxThrowMemoryException() => throw new CMemoryException();

    internal static void AfxThrowNotSupportedException() => throw new CNotSupportedException();

    // CRuntimeClass::GetThisClass of the base classes: the class name (ANSI) at +0, the size at +4.

    private static CRuntimeClass* s_dialogEx, s_edit, s_listCtrl, s_statusBarCtrl;

    private static CRuntimeClass* RuntimeClass(ref CRuntimeClass* cache, string name, int size)
    {
        if (cache == null)
        {
            // Only the class name and object size are filled in. MFC's CRuntimeClass also carries
            // a schema number, a creation function and a base-class link.
            var cls = (CRuntimeClass*)@new(32);
            byte* text = (byte*)@new((uint)name.Length + 1);
            for (int i = 0; i < name.Length; i++)
            {
                text[i] = (byte)name[i];
            }
            *(int*)cls = (int)text;
            *(int*)((byte*)cls + 4) = size;
            cache = cls;
        }
        return cache;
    }

    internal static CRuntimeClass* iac() => RuntimeClass(ref s_dialogEx, "CDialogEx", 188);

    internal static CRuntimeClass* EditGetThisClass() => RuntimeClass(ref s_edit, "CEdit", 116);

    internal static CRuntimeClass* ListCtrlGetThisClass() => RuntimeClass(ref s_listCtrl, "CListCtrl", 116);

    internal static CRuntimeClass* StatusBarCtrlGetThisClass() => RuntimeClass(ref s_statusBarCtrl, "CStatusBarCtrl", 116);

    /// <summary>CWinApp::InitInstance.</summary>
    internal static int WinAppInitInstance(CWinApp* pThis) => 1;

    // CArray::SetSize

    /// <summary>
    /// CArray::SetSize for 4-byte elements: construct runs on each new slot and destruct on each
    /// dropped one. Growing past the allocation adds nGrowBy slots, or size/8 kept within 4 to
    /// 1024 when nGrowBy is 0.
    /// </summary>
    private static void ArraySetSize(void* array, int nNewSize, int nGrowBy, delegate*<int*, void> construct, delegate*<int*, void> destruct)
    {
        byte* a = (byte*)array;
        int* data = (int*)*(int*)(a + 4);
        int size = *(int*)(a + 8), max = *(int*)(a + 12);
        if (nNewSize < 0)
        {
            AfxThrowInvalidArgException();
        }
        if (nGrowBy >= 0)
        {
            *(int*)(a + 16) = nGrowBy;
        }
        for (int i = nNewSize; i < size && destruct != null; i++)
        {
            destruct(data + i);
        }
        if (nNewSize == 0)
        {
            delete(data);
            *(int*)(a + 4) = *(int*)(a + 8) = *(int*)(a + 12) = 0;
            return;
        }
        if (nNewSize > max)
        {
            int grow = *(int*)(a + 16);
            if (grow == 0)
            {
                grow = Math.Min(1024, Math.Max(4, size / 8));
            }
            // With no buffer yet, the allocation is the larger of nNewSize and the computed
            // growth, so with nGrowBy 0 a first SetSize(1) reserves 4 slots (size 0, so 0/8 is
            // raised to 4). MFC's SetSize instead uses the larger of nNewSize and m_nGrowBy itself
            // here, which reserves just 1 slot.
            int newMax = data == null ? Math.Max(nNewSize, grow) : Math.Max(nNewSize, max + grow);
            if ((uint)newMax > 0x3FFFFFFFu)
            {
                AfxThrowInvalidArgException();
            }
            int* grown = (int*)@new((uint)newMax * 4u);
            if (size > 0)
            {
                memmove(grown, data, (uint)size * 4u);
            }
            delete(data);
            data = grown;
            *(int*)(a + 4) = (int)data;
            *(int*)(a + 12) = newMax;
        }
        for (int i = size; i < nNewSize; i++)
        {
            data[i] = 0;
            if (construct != null)
            {
                construct(data + i);
            }
        }
        *(int*)(a + 8) = nNewSize;
    }

    private static void ConstructRootA(int* slot) => CreateRootA((gcroot_PointPairList*)slot);

    private static void DestructRootA(int* slot) => FreeRootA((gcroot_PointPairList*)slot);

    private static void ConstructRootB(int* slot) => CreateRootB((gcroot_LineItem*)slot);

    private static void DestructRootB(int* slot) => FreeRootB((gcroot_LineItem*)slot);

    internal static void ArraySetSize(CArray_int* array, int nNewSize, int nGrowBy) => ArraySetSize(array, nNewSize, nGrowBy, null, null);

    internal static void ArraySetSize(CArray_gcroot_PointPairList* array, int nNewSize, int nGrowBy) => ArraySetSize(array, nNewSize, nGrowBy, &ConstructRootA, &DestructRootA);

    internal static void ArraySetSize(CArray_gcroot_LineItem* array, int nNewSize, int nGrowBy) => ArraySetSize(array, nNewSize, nGrowBy, &ConstructRootB, &DestructRootB);

    internal static void ArraySetSize(CArray_CRow_DB_WiFiSensor_p* array, int nNewSize, int nGrowBy) => ArraySetSize(array, nNewSize, nGrowBy, null, null);

    internal static void ArraySetSize(CArray_CRxTxFlags_p* array, int nNewSize, int nGrowBy) => ArraySetSize(array, nNewSize, nGrowBy, null, null);

    internal static void ArraySetSize(CArray_CButtonEx_p* array, int nNewSize, int nGrowBy) => ArraySetSize(array, nNewSize, nGrowBy, null, null);

    /// <summary>
    /// CArray&lt;gcroot&gt;::SetAtGrow: grows the array to hold nIndex, then points the slot's
    /// handle at the element's object.
    /// </summary>
    internal static void ArraySetAtGrow(CArray_gcroot_PointPairList* array, int nIndex, gcroot_PointPairList* newElement)
    {
        if (nIndex < 0)
        {
            AfxThrowInvalidArgException();
        }
        if (nIndex >= *(int*)((byte*)array + 8))
        {
            ArraySetSize(array, nIndex + 1, -1);
        }
        DC_WFS200C_AP_PC.Module1.AssignPointList((gcroot_PointPairList*)(nIndex * 4 + *(int*)((byte*)array + 4)), RootAToPointList(newElement));
    }

    // CList<UINT>

    /// <summary>CList::AddTail: a node from the free list (a new CPlex block when it is empty).</summary>
    internal static __POSITION* ListAddTail(CList_uint* list, uint* newElement)
    {
        byte* l = (byte*)list;
        if (*(int*)(l + 16) == 0)
        {
            int blockSize = *(int*)(l + 24) > 0 ? *(int*)(l + 24) : 10;
            byte* block = (byte*)@new(4u + (uint)blockSize * 12u);
            *(int*)block = *(int*)(l + 20);
            *(int*)(l + 20) = (int)block;
            for (int i = blockSize - 1; i >= 0; i--)
            {
                byte* free = block + 4 + i * 12;
                *(int*)free = *(int*)(l + 16);
                *(int*)(l + 16) = (int)free;
            }
        }
        byte* node = (byte*)*(int*)(l + 16);
        *(int*)(l + 16) = *(int*)node;
        *(int*)node = 0;
        *(int*)(node + 4) = *(int*)(l + 8);
        *(uint*)(node + 8) = *newElement;
        if (*(int*)(l + 8) != 0)
        {
            *(int*)*(int*)(l + 8) = (int)node;
        }
        else
        {
            *(int*)(l + 4) = (int)node;
        }
        *(int*)(l + 8) = (int)node;
        *(int*)(l + 12) += 1;
        return (__POSITION*)node;
    }

    /// <summary>CPlex::FreeDataChain: frees each block of the chain.</summary>
    internal static void PlexFreeDataChain(CPlex* pThis)
    {
        while (pThis != null)
        {
            CPlex* next = (CPlex*)*(int*)pThis;
            delete(pThis);
            pThis = next;
        }
    }

    // CStringArray

    internal static CStringArray* CStringArrayConstruct(CStringArray* pThis)
    {
        *(int*)((byte*)pThis + 4) = *(int*)((byte*)pThis + 8) = *(int*)((byte*)pThis + 12) = *(int*)((byte*)pThis + 16) = 0;
        return pThis;
    }

    internal static void CStringArrayDestroy(CStringArray* pThis)
    {
        int* data = (int*)*(int*)((byte*)pThis + 4);
        for (int i = 0; i < *(int*)((byte*)pThis + 8); i++)
        {
            CStringDestroy((ATL.CStringW*)(data + i));
        }
        delete(data);
        *(int*)((byte*)pThis + 4) = *(int*)((byte*)pThis + 8) = *(int*)((byte*)pThis + 12) = 0;
    }

    // CArchive

    private static Stream ArchiveStream(CArchive* ar) => (Stream)GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)ar + 32))).Target;

    internal static void ArchiveWrite(CArchive* ar, void* lpBuf, uint nMax)
    {
        // The bytes go straight to the stream, and the mode bit at +24 is never checked. MFC's
        // CArchive::Write buffers its output and throws a read-only archive exception when the
        // archive is loading.
        var bytes = new byte[nMax];
        Marshal.Copy((IntPtr)lpBuf, bytes, 0, (int)nMax);
        ArchiveStream(ar).Write(bytes, 0, (int)nMax);
    }

    /// <summary>CArchive::Read: the number of bytes read, fewer at the end of the stream.</summary>
    internal static uint ArchiveRead(CArchive* ar, void* lpBuf, uint nMax)
    {
        // The mode is not checked here either. MFC's CArchive::Read throws a write-only archive
        // exception when the archive is storing.
        var bytes = new byte[nMax];
        Stream stream = ArchiveStream(ar);
        int total = 0, read;
        while (total < nMax && (read = stream.Read(bytes, total, (int)nMax - total)) > 0)
        {
            total += read;
        }
        Marshal.Copy(bytes, 0, (IntPtr)lpBuf, total);
        return (uint)total;
    }

    /// <summary>CArchive::WriteCount: a WORD below 0xFFFF, else 0xFFFF and a DWORD.</summary>
    internal static void ArchiveWriteCount(CArchive* ar, uint dwCount)
    {
        ushort word = dwCount < 0xFFFFu ? (ushort)dwCount : (ushort)0xFFFF;
        ArchiveWrite(ar, &word, 2u);
        if (word == 0xFFFF)
        {
            ArchiveWrite(ar, &dwCount, 4u);
        }
    }

    /// <summary>CArchive::ReadCount; a short read raises the end-of-file archive exception (3).</summary>
    internal static uint ArchiveReadCount(CArchive* ar)
    {
        ushort word = 0;
        uint count = 0;
        if (ArchiveRead(ar, &word, 2u) != 2u)
        {
            AfxThrowArchiveException(3, null);
        }
        if (word != 0xFFFF)
        {
            return word;
        }
        if (ArchiveRead(ar, &count, 4u) != 4u)
        {
            AfxThrowArchiveException(3, null);
        }
        return count;
    }
}
