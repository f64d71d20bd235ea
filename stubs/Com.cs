/*
 * Stand-in for the COM calls: BSTRs (a 4-byte byte length before the characters, two zero bytes
 * after them, in the arena), VARIANTs (type at +0, value at +8, 16 bytes), VariantTimeToSystemTime
 * and the COM error raisers, which throw COMException with the HRESULT.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static char* SysAllocStringByteLen(sbyte* psz, uint len)
    {
        byte* block = (byte*)@new(len + 6u);
        if (block == null)
        {
            return null;
        }
        *(uint*)block = len;
        if (psz != null)
        {
            memmove(block + 4, psz, len);
        }
        return (char*)(block + 4);
    }

    internal static uint SysStringByteLen(char* bstr) => bstr == null ? 0u : *(uint*)((byte*)bstr - 4);

    internal static void VariantInit(tagVARIANT* pvarg) => *(short*)pvarg = 0;

    /// <summary>
    /// Copies a VARIANT of a plain type (empty, null, the integer and real types, currency, date,
    /// BSTR, error, bool); a BSTR is duplicated. Other types give DISP_E_BADVARTYPE.
    /// </summary>
    internal static int VariantCopy(tagVARIANT* pvargDest, tagVARIANT* pvargSrc)
    {
        ushort type = *(ushort*)pvargSrc;
        if (type > 23 || type == 9 || type == 12 || type == 13 || type == 14 || type == 15)
        {
            return -2147352568;
        }
        if (*(ushort*)pvargDest == 8)
        {
            delete((byte*)*(int*)((byte*)pvargDest + 8) - 4);
        }
        *(long*)pvargDest = *(long*)pvargSrc;
        *(long*)((byte*)pvargDest + 8) = *(long*)((byte*)pvargSrc + 8);
        if (type == 8 && *(int*)((byte*)pvargSrc + 8) != 0)
        {
            char* bstr = (char*)*(int*)((byte*)pvargSrc + 8);
            *(int*)((byte*)pvargDest + 8) = (int)SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
        }
        return 0;
    }

    internal static void _com_issue_error(int hr) => throw new COMException("COM error", hr);

    internal static void AfxThrowOleException(int sc) => throw new COMException("OLE error", sc);

    /// <summary>The SYSTEMTIME of an OLE date; 0 when it is out of range.</summary>
    internal static int VariantTimeToSystemTime(double vtime, _SYSTEMTIME* lpSystemTime)
    {
        if (double.IsNaN(vtime) || vtime < -657434.0 || vtime >= 2958466.0)
        {
            return 0;
        }
        DateTime time = DateTime.FromOADate(vtime);
        ushort* t = (ushort*)lpSystemTime;
        t[0] = (ushort)time.Year;
        t[1] = (ushort)time.Month;
        t[2] = (ushort)time.DayOfWeek;
        t[3] = (ushort)time.Day;
        t[4] = (ushort)time.Hour;
        t[5] = (ushort)time.Minute;
        t[6] = (ushort)time.Second;
        t[7] = 0;
        return 1;
    }
}
