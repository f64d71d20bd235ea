/*
 * Stand-in for ATL's CStringW and AtlConvertSystemTimeToVariantTime. A CStringW is one 4-byte
 * slot holding the address of its terminated UTF-16 characters in the arena; the length sits 8
 * bytes before them and the room for characters 4 bytes before. Every assignment makes a new copy.
 */
using System;

internal unsafe partial class Module1
{
    /// <summary>The text of a CStringW.</summary>
    internal static string CStringText(void* str) => new string((char*)*(int*)str, 0, *(int*)(*(int*)str - 8));

    /// <summary>Replaces the characters of a constructed CStringW with text.</summary>
    internal static void CStringAssign(void* str, string text)
    {
        int* header = (int*)@new(8u + ((uint)text.Length + 1u) * 2u);
        header[0] = header[1] = text.Length;
        char* chars = (char*)(header + 2);
        for (int i = 0; i < text.Length; i++)
        {
            chars[i] = text[i];
        }
        if (*(int*)str != 0)
        {
            delete((void*)(*(int*)str - 8));
        }
        *(int*)str = (int)chars;
    }

    /// <summary>CStringW::CStringW(): empty.</summary>
    internal static ATL.CStringW* CStringConstruct(ATL.CStringW* pThis)
    {
        *(int*)pThis = 0;
        CStringAssign(pThis, "");
        return pThis;
    }

    /// <summary>CStringW::~CStringW.</summary>
    internal static void CStringDestroy(ATL.CStringW* pThis)
    {
        if (*(int*)pThis != 0)
        {
            delete((void*)(*(int*)pThis - 8));
            *(int*)pThis = 0;
        }
    }

    /// <summary>CStringW::operator=.</summary>
    internal static ATL.CStringW* CStringAssign(ATL.CStringW* pThis, ATL.CStringW* strSrc)
    {
        if (pThis != strSrc)
        {
            CStringAssign(pThis, CStringText(strSrc));
        }
        return pThis;
    }

    internal static ATL.CStringW* CStringAssign(ATL.CStringW* pThis, char* pszSrc)
    {
        CStringAssign(pThis, pszSrc == null ? "" : new string(pszSrc));
        return pThis;
    }

    /// <summary>CSimpleStringW::GetString.</summary>
    internal static char* CStringGetString(ATL.CSimpleStringW* pThis) => (char*)*(int*)pThis;

    /// <summary>CStringW::Compare: ordinal, below zero when this string sorts first.</summary>
    internal static int CStringCompare(ATL.CStringW* pThis, char* psz) => Math.Sign(string.CompareOrdinal(CStringText(pThis), new string(psz)));

    internal static int CStringGetLength(ATL.CSimpleStringW* pThis) => *(int*)(*(int*)pThis - 8);

    /// <summary>CSimpleStringW::GetBuffer(): the characters, to be written in place.</summary>
    internal static char* CStringGetBuffer(ATL.CSimpleStringW* pThis) => (char*)*(int*)pThis;

    /// <summary>CSimpleStringW::ReleaseBuffer: -1 takes the length up to the terminator.</summary>
    internal static void CStringReleaseBuffer(ATL.CSimpleStringW* pThis, int nNewLength)
    {
        char* chars = (char*)*(int*)pThis;
        int room = *(int*)((byte*)chars - 4);
        if (nNewLength < 0)
        {
            nNewLength = 0;
            while (nNewLength < room && chars[nNewLength] != 0)
            {
                nNewLength++;
            }
        }
        nNewLength = Math.Min(nNewLength, room);
        *(int*)((byte*)chars - 8) = nNewLength;
        chars[nNewLength] = '\0';
    }

    internal static bool CStringIsEmpty(ATL.CSimpleStringW* pThis) => CStringGetLength(pThis) == 0;

    /// <summary>
    /// AtlConvertSystemTimeToVariantTime: the OLE date (days since 30 December 1899) of the
    /// SYSTEMTIME (year, month, day of week, day, hour, minute, second, milliseconds); 0 for a
    /// date out of range.
    /// </summary>
    internal static int AtlConvertSystemTimeToVariantTime(_SYSTEMTIME* systime, double* pVarDtTm)
    {
        ushort* t = (ushort*)systime;
        if (t[0] < 100 || t[0] > 9999 || t[1] < 1 || t[1] > 12 || t[3] < 1 || t[3] > DateTime.DaysInMonth(t[0], t[1]) || t[4] > 23 || t[5] > 59 || t[6] > 59)
        {
            return 0;
        }
        *pVarDtTm = new DateTime(t[0], t[1], t[3], t[4], t[5], t[6]).ToOADate();
        return 1;
    }
}
