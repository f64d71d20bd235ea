/*
 * Reads and writes fields of native objects at fixed byte offsets, and wraps the Win32, COM, GDI+
 * and C runtime calls that the logger uses for sensor settings, timestamp checks, text conversion
 * and chart saving. Each getter and setter pair shares one layout. CGlobalMember keeps its time
 * mode at offset 48, the six date parts as 16-bit values at 52 to 62, width at 64, mode at 68 and
 * a CSensorInfo pointer at 72. CSensorInfo keeps two values at 0 and 4 and two counts at 16 and
 * 20. Pointers sit in 32-bit int slots throughout, and failures either return a negative code or
 * raise through fxm, _com_issue_error or RaiseException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Compares two timestamps field by field from year down to second and returns at the first
	/// field that differs: -1 means the first is earlier, 1 later, 0 equal. Example: two stamps
	/// with equal year and month, days 10 and 9 and hours 8 and 23 stop at the day and return 1;
	/// the hours are never read. The raw numbers are compared without any calendar range check.
	/// </summary>
	internal static sbyte DataTimeCompare(ushort wYear1, ushort wMonth1, ushort wDay1, ushort wHour1, ushort wMinute1, ushort wSecond1, ushort wYear2, ushort wMonth2, ushort wDay2, ushort wHour2, ushort wMinute2, ushort wSecond2)
	{
		if ((uint)wYear1 < (uint)wYear2)
		{
			sbyte result = -1;
			return result;
		}
		if ((uint)wYear1 > (uint)wYear2)
		{
			sbyte result2 = 1;
			return result2;
		}
		if ((uint)wMonth1 < (uint)wMonth2)
		{
			sbyte result3 = -1;
			return result3;
		}
		if ((uint)wMonth1 > (uint)wMonth2)
		{
			sbyte result4 = 1;
			return result4;
		}
		if ((uint)wDay1 < (uint)wDay2)
		{
			sbyte result5 = -1;
			return result5;
		}
		if ((uint)wDay1 > (uint)wDay2)
		{
			sbyte result6 = 1;
			return result6;
		}
		if ((uint)wHour1 < (uint)wHour2)
		{
			sbyte result7 = -1;
			return result7;
		}
		if ((uint)wHour1 > (uint)wHour2)
		{
			sbyte result8 = 1;
			return result8;
		}
		if ((uint)wMinute1 < (uint)wMinute2)
		{
			sbyte result9 = -1;
			return result9;
		}
		if ((uint)wMinute1 > (uint)wMinute2)
		{
			sbyte result10 = 1;
			return result10;
		}
		if ((uint)wSecond1 < (uint)wSecond2)
		{
			sbyte result11 = -1;
			return result11;
		}
		// Reached only when the first seconds value is not smaller, so equal seconds give 0 and a
		// larger one gives 1.
		if ((uint)wSecond1 <= (uint)wSecond2)
		{
			return 0;
		}
		sbyte result12 = 1;
		return result12;
	}

	/// <summary>
	/// Converts the string at strSrc to the ANSI code page (code page 0), writes it into pDst and
	/// returns the byte count written, capped at nMaxSizeDstBuf - 1. The first WideCharToMultiByte call
	/// passes a null buffer and only measures; the second call writes. CStringReleaseBuffer is called on strSrc with
	/// -1 before returning.
	/// </summary>
	internal unsafe static int FunCStringToSrcChar(sbyte* pDst, int nMaxSizeDstBuf, ATL.CStringW* strSrc)
	{
		int nLength = CStringGetLength((ATL.CSimpleStringW*)strSrc);
		int num = WideCharToMultiByte(0u, 0u, CStringGetBuffer((ATL.CSimpleStringW*)strSrc), nLength, null, 0, null, null);
		int num2;
		// The smaller of the needed size and the limit less the terminator's byte is used: a
		// conversion needing 40 bytes with a 32-byte limit gives 31.
		if (num < nMaxSizeDstBuf)
		{
			num2 = num;
		}
		else
		{
			num2 = nMaxSizeDstBuf - 1;
		}
		num = num2;
		// Passing the explicit length nLength means the output carries no terminator. A zero is
		// therefore stored at index num, which stays inside the nMaxSizeDstBuf bytes of pDst.
		WideCharToMultiByte(0u, 0u, CStringGetBuffer((ATL.CSimpleStringW*)strSrc), nLength, pDst, num, null, null);
		*(sbyte*)(num + (nint)pDst) = 0;
		CStringReleaseBuffer((ATL.CSimpleStringW*)strSrc, -1);
		return num;
	}

	/// <summary>
	/// Converts the zero-terminated ANSI string at pSrc to UTF-16, hands the result to CStringAssign together
	/// with strDst, and returns the number of wide characters produced. The input length comes from
	/// scanning for the zero byte, and that byte is left out of the conversion. An empty input
	/// gives length 0 and returns 0. The buffer ptr2 is released with delete before the method
	/// returns.
	/// </summary>
	internal unsafe static int FunSrcCharToCString(ATL.CStringW* strDst, sbyte* pSrc)
	{
		sbyte* ptr = pSrc;
		if (*pSrc != 0)
		{
			do
			{
				ptr = (sbyte*)((nint)ptr + 1);
			}
			while (*ptr != 0);
		}
		int num;
		int num2 = (int)((nint)ptr - (nint)pSrc);
		// With a null output buffer, MultiByteToWideChar returns only the needed count of wide
		// characters.
		num = MultiByteToWideChar(0u, 0u, pSrc, num2, null, 0);
		// One slot is added for the terminator and the count is doubled to bytes; a count whose
		// unsigned value exceeds int.MaxValue gives -1 instead. Example: 5 characters give 6, then
		// 12 bytes.
		int num3 = num + 1;
		int num5;
		if ((uint)num3 <= int.MaxValue)
		{
			num5 = num3 << 1;
		}
		else
		{
			num5 = -1;
		}
		char* ptr2 = (char*)NewArray((uint)num5);
		// The second call fills ptr2, and the next line writes a zero wide character right after
		// the last converted one.
		num = MultiByteToWideChar(0u, 0u, pSrc, num2, ptr2, num);
		*(short*)((nint)ptr2 + (nint)num * 2) = 0;
		CStringAssign(strDst, ptr2);
		delete((void*)ptr2);
		return num;
	}

	/// <summary>
	/// Orders two ints by subtraction in the style of a qsort comparer. Comparing 3 with 7 gives
	/// -4, so the first sorts earlier; equal values give 0.
	/// </summary>
	internal unsafe static int FunCmpForOrderCArray(void* a, void* b)
	{
		return *(int*)a - *(int*)b;
	}

	/// <summary>
	/// Width is the int at offset 64, the same slot that GlobalMemberGetWidth reads.
	/// </summary>
	internal unsafe static void GlobalMemberSetWidth(CGlobalMember* _this, int nWidth)
	{
		*(int*)((nint)_this + 64) = nWidth;
	}

	internal unsafe static int GlobalMemberGetWidth(CGlobalMember* _this)
	{
		return *(int*)((nint)_this + 64);
	}

	/// <summary>
	/// The second count is at offset 20 and the first at offset 16; the getters below read the same
	/// slots.
	/// </summary>
	internal unsafe static void SensorInfoSetSecondCount(CSensorInfo* _this, int nCount)
	{
		*(int*)((nint)_this + 20) = nCount;
	}

	internal unsafe static void SensorInfoSetFirstCount(CSensorInfo* _this, int nCount)
	{
		*(int*)((nint)_this + 16) = nCount;
	}

	internal unsafe static int SensorInfoGetSecondCount(CSensorInfo* _this)
	{
		return *(int*)((nint)_this + 20);
	}

	internal unsafe static int SensorInfoGetFirstCount(CSensorInfo* _this)
	{
		return *(int*)((nint)_this + 16);
	}

	/// <summary>
	/// The pointer is stored as a 32-bit int at offset 72 and returned as is; no object is created.
	/// </summary>
	internal unsafe static CSensorInfo* GlobalMemberGetSensorInfo(CGlobalMember* _this)
	{
		return (CSensorInfo*)*(int*)((nint)_this + 72);
	}

	internal unsafe static int GlobalMemberGetTimeMode(CGlobalMember* _this)
	{
		return *(int*)((nint)_this + 48);
	}

	/// <summary>
	/// Year through second are 16-bit fields at offsets 52, 54, 56, 58, 60 and 62, and
	/// GlobalMemberSetTimeMode writes all of them together.
	/// </summary>
	internal unsafe static ushort GlobalMemberGetYear(CGlobalMember* _this)
	{
		return *(ushort*)((nint)_this + 52);
	}

	internal unsafe static ushort GlobalMemberGetMonth(CGlobalMember* _this)
	{
		return *(ushort*)((nint)_this + 54);
	}

	internal unsafe static ushort GlobalMemberGetDay(CGlobalMember* _this)
	{
		return *(ushort*)((nint)_this + 56);
	}

	internal unsafe static ushort GlobalMemberGetHour(CGlobalMember* _this)
	{
		return *(ushort*)((nint)_this + 58);
	}

	internal unsafe static ushort GlobalMemberGetMinute(CGlobalMember* _this)
	{
		return *(ushort*)((nint)_this + 60);
	}

	internal unsafe static ushort GlobalMemberGetSecond(CGlobalMember* _this)
	{
		return *(ushort*)((nint)_this + 62);
	}

	/// <summary>
	/// Writes the time mode and the whole timestamp in one call, so the six date fields always
	/// change together with the mode. Storing each ushort through a short cast keeps the same 16
	/// bits.
	/// </summary>
	internal unsafe static void GlobalMemberSetTimeMode(CGlobalMember* _this, int nMode, ushort wYear, ushort wMonth, ushort wDay, ushort wHour, ushort wMinute, ushort wSecond)
	{
		*(int*)((nint)_this + 48) = nMode;
		*(short*)((nint)_this + 52) = (short)wYear;
		*(short*)((nint)_this + 54) = (short)wMonth;
		*(short*)((nint)_this + 56) = (short)wDay;
		*(short*)((nint)_this + 58) = (short)wHour;
		*(short*)((nint)_this + 60) = (short)wMinute;
		*(short*)((nint)_this + 62) = (short)wSecond;
	}

	/// <summary>
	/// This mode, at offset 68, is separate from the time mode at offset 48.
	/// </summary>
	internal unsafe static int GlobalMemberGetMode(CGlobalMember* _this)
	{
		return *(int*)((nint)_this + 68);
	}

	internal unsafe static void GlobalMemberSetMode(CGlobalMember* _this, int mode)
	{
		*(int*)((nint)_this + 68) = mode;
	}

	/// <summary>
	/// The value is stored as an int but read back as a uint, so a stored -1 reads back as
	/// 4294967295.
	/// </summary>
	internal unsafe static uint SensorInfoGetFirstValue(CSensorInfo* _this)
	{
		return (uint)(*(int*)_this);
	}

	internal unsafe static void SensorInfoSetFirstValue(CSensorInfo* _this, int nValue)
	{
		*(int*)_this = nValue;
	}

	internal unsafe static void SensorInfoSetSecondValue(CSensorInfo* _this, int nValue)
	{
		*(int*)((nint)_this + 4) = nValue;
	}

	internal unsafe static int SensorInfoGetSecondValue(CSensorInfo* _this)
	{
		return *(int*)((nint)_this + 4);
	}

	/// <summary>
	/// Formats into _Dest with a fixed capacity of 1024 wide characters, so the destination must
	/// hold at least that many; the result of vswprintf_s is returned unchanged.
	/// </summary>
	internal unsafe static int FormatToBuffer(char* _Dest, char* _Format, sbyte* _Args)
	{
		return vswprintf_s(_Dest, 1024u, _Format, _Args);
	}

	/// <summary>
	/// Calls the wide-character CreateDirectoryW and returns its result, which is nonzero on
	/// success.
	/// </summary>
	internal unsafe static int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
	{
		return CreateDirectoryW(lpPathName, lpSecurityAttributes);
	}

	/// <summary>
	/// Call this before GetImageEncoders: the count and byte size it fills are the values that call
	/// needs for its encoder buffer.
	/// </summary>
	internal unsafe static Gdiplus.Status GetImageEncodersSize(uint* numEncoders, uint* size)
	{
		return GdipGetImageEncodersSize(numEncoders, size);
	}

	internal static uint GetValueThree()
	{
		return 3u;
	}

	internal unsafe static Gdiplus.Status GetImageEncoders(uint numEncoders, uint size, Gdiplus.ImageCodecInfo* encoders)
	{
		return GdipGetImageEncoders(numEncoders, size, encoders);
	}

	/// <summary>
	/// Stores the wide string pointer in the first slot without copying the text. StringPointerGet
	/// returns that same pointer and StringPointerDestroy frees nothing, so the caller keeps
	/// ownership of the text.
	/// </summary>
	internal unsafe static ATL.CW2CW* StringPointerInit(ATL.CW2CW* _this, char* psz)
	{
		*(int*)_this = (int)psz;
		return _this;
	}

	internal unsafe static void StringPointerDestroy(ATL.CW2CW* _this)
	{
	}

	internal unsafe static char* StringPointerGet(ATL.CW2CW* _this)
	{
		return (char*)*(int*)_this;
	}

	/// <summary>
	/// Compares two 16-byte GUIDs byte by byte and returns 1 when all bytes match, or 0 at the
	/// first difference. The first byte is checked before the loop, and the loop handles the other
	/// 15. It steps only ptr and reaches the matching byte of rguid1 through num2, the fixed
	/// distance between the two structures.
	/// </summary>
	internal unsafe static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		uint num = 16u;
		_GUID* ptr = rguid2;
		byte b = *(byte*)rguid1;
		byte b2 = *(byte*)rguid2;
		if (b < b2)
		{
			return 0;
		}
		if (b2 < b)
		{
			return 0;
		}
		nint num2 = (nint)rguid1 - (nint)rguid2;
		// num counts down from 16 to 1, which gives exactly 15 more byte pairs.
		while (num != 1)
		{
			num = (uint)((int)num - 1);
			ptr = (_GUID*)((nint)ptr + 1);
			b = *(byte*)((nint)ptr + num2);
			b2 = *(byte*)ptr;
			if (b < b2)
			{
				return 0;
			}
			if (b2 < b)
			{
				return 0;
			}
		}
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GuidEquals(_GUID* guidOne, _GUID* guidOther)
	{
		return IsEqualGUID(guidOne, guidOther) != 0;
	}

	/// <summary>
	/// Returns lp unchanged; the second argument is not used and no conversion takes place.
	/// </summary>
	internal unsafe static char* T2CW_EX(char* lp, uint __unnamed001)
	{
		return lp;
	}

	/// <summary>
	/// Saves through GdipSaveImageToFile using the native image pointer at offset 4. A failing
	/// status is stored at offset 8 and returned. Success returns Ok and leaves offset 8 as it was.
	/// </summary>
	internal unsafe static Gdiplus.Status ImageSave(Gdiplus.Image* _this, char* filename, _GUID* clsidEncoder, Gdiplus.EncoderParameters* encoderParams)
	{
		Gdiplus.Status status = GdipSaveImageToFile((Gdiplus.GpImage*)*(int*)((nint)_this + 4), filename, clsidEncoder, encoderParams);
		Gdiplus.Status result;
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)_this + 8) = (int)status;
			result = status;
		}
		else
		{
			result = Gdiplus.Status.Ok;
		}
		return result;
	}

	/// <summary>
	/// Multiplies in 64 bits and stores the product only if it fits in 32 bits; otherwise it
	/// returns a fixed negative code and leaves *piResult unchanged. Example: 65536 times 65536 is
	/// 4294967296, one above uint.MaxValue, so it fails, while 65535 times 65537 is 4294967295 and
	/// succeeds.
	/// </summary>
	internal unsafe static int MultiplyUInt(uint* piResult, uint iLeft, uint iRight)
	{
		ulong num = (ulong)iLeft * (ulong)iRight;
		if (num > uint.MaxValue)
		{
			return -2147024362;
		}
		*piResult = (uint)num;
		return 0;
	}

	/// <summary>
	/// Makes the same check as MultiplyUInt and returns the same error code and result type.
	/// </summary>
	internal unsafe static int MultiplyULong(uint* piResult, uint iLeft, uint iRight)
	{
		ulong num = (ulong)iLeft * (ulong)iRight;
		if (num > uint.MaxValue)
		{
			return -2147024362;
		}
		*piResult = (uint)num;
		return 0;
	}

	/// <summary>
	/// Raises a structured exception with the given code and flags and no arguments.
	/// </summary>
	internal unsafe static void RaiseSimpleException(uint dwExceptionCode, uint dwExceptionFlags)
	{
		RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
	}

	internal unsafe static void CriticalSectionConstruct(ATL.CComCriticalSection* _this)
	{
	}

	/// <summary>
	/// Returns 0 when InitializeCriticalSectionEx succeeds. On failure, the last Win32 error becomes a negative code: its
	/// low 16 bits are kept and 0x80070000 is set, so error 5 becomes 0x80070005. A value that is
	/// zero or negative as an int is returned unchanged, so a failure with last error 0 still
	/// returns 0.
	/// </summary>
	internal unsafe static int CriticalSectionInit(ATL.CComCriticalSection* _this)
	{
		uint num = 0u;
		uint num2;
		if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)_this, 0u, 0u) == 0)
		{
			num = GetLastError();
			if ((int)num <= 0)
			{
				num2 = num;
			}
			else
			{
				num2 = (num & 0xFFFF) | 0x80070000u;
			}
		}
		else
		{
			num2 = 0u;
		}
		return (int)num2;
	}

	/// <summary>
	/// Always returns 0, because DeleteCriticalSection reports nothing.
	/// </summary>
	internal unsafe static int CriticalSectionTerm(ATL.CComCriticalSection* _this)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)_this);
		return 0;
	}

	/// <summary>
	/// The instance handle is the 32-bit slot at offset 4.
	/// </summary>
	internal unsafe static HINSTANCE__* BaseModuleGetInstance(ATL.CAtlBaseModule* _this)
	{
		return (HINSTANCE__*)*(int*)((nint)_this + 4);
	}

	/// <summary>
	/// All three heap helpers use the heap handle at offset 4 with no flags. HeapRelease skips a
	/// null pointer, so releasing null does nothing.
	/// </summary>
	internal unsafe static void* HeapAllocate(ATL.CWin32Heap* _this, uint nBytes)
	{
		return HeapAlloc((void*)*(int*)((nint)_this + 4), 0u, nBytes);
	}

	internal unsafe static void HeapRelease(ATL.CWin32Heap* _this, void* p)
	{
		if (p != null)
		{
			HeapFree((void*)*(int*)((nint)_this + 4), 0u, p);
		}
	}

	internal unsafe static uint HeapGetSize(ATL.CWin32Heap* _this, void* p)
	{
		return HeapSize((void*)*(int*)((nint)_this + 4), 0u, p);
	}

	/// <summary>
	/// Copies src into a new string with ComBstrCopy and stores the pointer in _this. A null src
	/// gives a null copy with no error. A non-null src whose copy comes back null calls fxm with a
	/// fixed error code.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CComBSTR* ComBstrAssign(ATL.CComBSTR* _this, ATL.CComBSTR* src)
	{
		char* bSTR = ComBstrCopy(src);
		*(int*)_this = (int)bSTR;
		if (*(int*)src != 0 && bSTR == null)
		{
			fxm(-2147024882);
		}
		return _this;
	}

	/// <summary>
	/// A null string gives null. Otherwise SysStringByteLen gives the byte length and
	/// SysAllocStringByteLen copies exactly that many bytes, so embedded zeros are kept.
	/// </summary>
	internal unsafe static char* ComBstrCopy(ATL.CComBSTR* _this)
	{
		uint num = (uint)(*(int*)_this);
		if ((byte)((num == 0) ? 1 : 0) != 0)
		{
			return null;
		}
		if (num != 0)
		{
			return SysAllocStringByteLen((sbyte*)*(int*)_this, SysStringByteLen((char*)num));
		}
		return SysAllocStringByteLen(null, 0u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ComBstrIsNull(ATL.CComBSTR* _this)
	{
		return (byte)((*(int*)_this == 0) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Clears the type field of _this to 0 before VariantCopy. If the copy fails, the type field is
	/// set to 10 and the failing code is placed at offset 8, and then fxm is called with that code.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CComVariant* ComVariantAssign(ATL.CComVariant* _this, ATL.CComVariant* varSrc)
	{
		*(short*)_this = 0;
		int num = VariantCopy((tagVARIANT*)_this, (tagVARIANT*)varSrc);
		if (num < 0)
		{
			*(short*)_this = 10;
			*(int*)((nint)_this + 8) = num;
			fxm(num);
		}
		return _this;
	}

	/// <summary>
	/// Returns VariantCopy's code without raising anything. ComVariantInternalCopy differs: on
	/// failure it marks the variant the way ComVariantAssign does and calls fxm.
	/// </summary>
	internal unsafe static int ComVariantCopy(ATL.CComVariant* _this, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)_this, pSrc);
	}

	internal unsafe static void ComVariantInternalCopy(ATL.CComVariant* _this, tagVARIANT* pSrc)
	{
		int num = VariantCopy((tagVARIANT*)_this, pSrc);
		if (num < 0)
		{
			*(short*)_this = 10;
			*(int*)((nint)_this + 8) = num;
			fxm(num);
		}
	}

	/// <summary>
	/// Sets the slot at offset 0 and the ints at offsets 4 and 8 to zero, the int at offset 12 to
	/// 2, and the 16-bit slots at 16 and 18 to zero. NilStringDataSetManager later fills the slot
	/// at offset 0 with the manager pointer.
	/// </summary>
	internal unsafe static ATL.CNilStringData* NilStringDataInit(ATL.CNilStringData* _this)
	{
		*(int*)_this = 0;
		*(int*)((nint)_this + 12) = 2;
		*(int*)((nint)_this + 4) = 0;
		*(int*)((nint)_this + 8) = 0;
		*(short*)((nint)_this + 16) = 0;
		*(short*)((nint)_this + 18) = 0;
		return _this;
	}

	internal unsafe static void NilStringDataSetManager(ATL.CNilStringData* _this, ATL.IAtlStringMgr* pMgr)
	{
		*(int*)_this = (int)pMgr;
	}

	/// <summary>
	/// Copies the whole 64-bit span in one store.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CFileTimeSpan* FileTimeSpanAssign(ATL.CFileTimeSpan* _this, ATL.CFileTimeSpan* span)
	{
		*(long*)_this = *(long*)span;
		return _this;
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	/// <summary>
	/// Only calls CStringConstruct on the object at offset 20 of _this; arSrc is not read.
	/// </summary>
	[SpecialName]
	internal unsafe static CArchive* ArchiveAssign(CArchive* _this, CArchive* arSrc)
	{
		CStringConstruct((ATL.CStringW*)((nint)_this + 20));
		return _this;
	}

	/// <summary>
	/// Leaves _this unchanged and returns it.
	/// </summary>
	[SpecialName]
	internal unsafe static CDumpContext* DumpContextAssign(CDumpContext* _this, CDumpContext* dcSrc)
	{
		return _this;
	}

	/// <summary>
	/// Moves the handle: h is cleared and _this takes its value, so afterwards only _this holds it.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CHandle* HandleAssign(ATL.CHandle* _this, ATL.CHandle* h)
	{
		void* result = (void*)*(int*)h;
		*(int*)h = 0;
		*(int*)_this = (int)result;
		return _this;
	}

	internal unsafe static void HandleAttach(ATL.CHandle* _this, void* h)
	{
		*(int*)_this = (int)h;
	}

	/// <summary>
	/// Returns the stored handle and sets the slot to 0, so a second Detach returns null.
	/// </summary>
	internal unsafe static void* HandleDetach(ATL.CHandle* _this)
	{
		int result = *(int*)_this;
		*(int*)_this = 0;
		return (void*)result;
	}

	internal unsafe static ATL.CAtlReleaseManagedClassFactories* ReleaseManagedClassFactoriesInit(ATL.CAtlReleaseManagedClassFactories* _this)
	{
		return _this;
	}

	/// <summary>
	/// Registers ReleaseClassFactories with _atexit_m so that it runs at process exit.
	/// </summary>
	internal unsafe static void RegisterReleaseAtExit()
	{
		_atexit_m((delegate*<void>)(&ReleaseClassFactories));
	}

	/// <summary>
	/// Moves all three fields (the key handle, the int at offset 4 and the pointer at offset 8)
	/// from key to _this and zeroes them in key, so the source no longer refers to the handle.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CRegKey* RegKeyAssign(ATL.CRegKey* _this, ATL.CRegKey* key)
	{
		HKEY__* result = (HKEY__*)*(int*)key;
		uint num = (uint)(*(int*)((nint)key + 4));
		ATL.CAtlTransactionManager* ptr = (ATL.CAtlTransactionManager*)*(int*)((nint)key + 8);
		*(int*)key = 0;
		*(int*)((nint)key + 4) = 0;
		*(int*)((nint)key + 8) = 0;
		*(int*)_this = (int)result;
		*(int*)((nint)_this + 4) = (int)num;
		*(int*)((nint)_this + 8) = (int)ptr;
		return _this;
	}

	/// <summary>
	/// Returns the key handle and clears all three fields.
	/// </summary>
	internal unsafe static HKEY__* RegKeyDetach(ATL.CRegKey* _this)
	{
		int result = *(int*)_this;
		*(int*)_this = 0;
		*(int*)((nint)_this + 4) = 0;
		*(int*)((nint)_this + 8) = 0;
		return (HKEY__*)result;
	}

	/// <summary>
	/// Stores hKey and resets the other two fields to zero.
	/// </summary>
	internal unsafe static void RegKeyAttach(ATL.CRegKey* _this, HKEY__* hKey)
	{
		*(int*)_this = (int)hKey;
		*(int*)((nint)_this + 4) = 0;
		*(int*)((nint)_this + 8) = 0;
	}

	/// <summary>
	/// A null pointer, or a structure whose first int is not 44, gets the same fixed negative code.
	/// Otherwise the method zeroes the int at offset 28 and returns what CriticalSectionInit
	/// returns for the section starting at offset 4.
	/// </summary>
	internal unsafe static int WinModuleInit(ATL._ATL_WIN_MODULE70* pWinModule)
	{
		if (pWinModule == null)
		{
			return -2147024809;
		}
		if (*(int*)pWinModule != 44)
		{
			return -2147024809;
		}
		*(int*)((nint)pWinModule + 28) = 0;
		return CriticalSectionInit((ATL.CComCriticalSection*)((nint)pWinModule + 4));
	}

	/// <summary>
	/// Returns the same address, viewed as its interface type.
	/// </summary>
	internal unsafe static ATL.IAtlStringMgr* StringMgrGetInterface(ATL.CAtlStringMgr* _this)
	{
		return (ATL.IAtlStringMgr*)_this;
	}

	/// <summary>
	/// RunInitialization and RunInitializationAndFlag both call InitManagedModule; only the second records
	/// completion in Module1.g_bInitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RunInitialization()
	{
		InitManagedModule();
		return true;
	}

	internal unsafe static void RunInitializationAndFlag()
	{
		InitManagedModule();
		Module1.g_bInitialized = true;
	}

	/// <summary>
	/// The data area starts 4 bytes past the CPlex header.
	/// </summary>
	internal unsafe static void* PlexGetData(CPlex* _this)
	{
		return (void*)((nint)_this + 4);
	}

	/// <summary>
	/// Returns the length of the hypotenuse: legs 3 and 4 give 5.
	/// </summary>
	internal static double hypot(double __unnamed000, double __unnamed001)
	{
		return _hypot(__unnamed000, __unnamed001);
	}

	/// <summary>
	/// Copies the two 4-byte fields as ints, which keeps the float bit patterns exact. Size, PointF
	/// and Point use the same two-field copy.
	/// </summary>
	[SpecialName]
	internal unsafe static Gdiplus.SizeF* SizeFAssign(Gdiplus.SizeF* _this, Gdiplus.SizeF* size)
	{
		*(int*)_this = *(int*)size;
		*(int*)((nint)_this + 4) = *(int*)((nint)size + 4);
		return _this;
	}

	[SpecialName]
	internal unsafe static Gdiplus.Size* SizeAssign(Gdiplus.Size* _this, Gdiplus.Size* size)
	{
		*(int*)_this = *(int*)size;
		*(int*)((nint)_this + 4) = *(int*)((nint)size + 4);
		return _this;
	}

	[SpecialName]
	internal unsafe static Gdiplus.PointF* PointFAssign(Gdiplus.PointF* _this, Gdiplus.PointF* point)
	{
		*(int*)_this = *(int*)point;
		*(int*)((nint)_this + 4) = *(int*)((nint)point + 4);
		return _this;
	}

	[SpecialName]
	internal unsafe static Gdiplus.Point* PointAssign(Gdiplus.Point* _this, Gdiplus.Point* point)
	{
		*(int*)_this = *(int*)point;
		*(int*)((nint)_this + 4) = *(int*)((nint)point + 4);
		return _this;
	}

	/// <summary>
	/// Zeroes the native pointer slot, then lets GdipCloneStringFormat write the clone into it; the
	/// status of that call is kept at offset 4.
	/// </summary>
	[SpecialName]
	internal unsafe static Gdiplus.StringFormat* StringFormatCopy(Gdiplus.StringFormat* _this, Gdiplus.StringFormat* source)
	{
		*(int*)_this = 0;
		*(int*)((nint)_this + 4) = (int)GdipCloneStringFormat((Gdiplus.GpStringFormat*)(*(int*)source), (Gdiplus.GpStringFormat**)_this);
		return _this;
	}

	internal unsafe static void GraphicsPathSetNativePath(Gdiplus.GraphicsPath* _this, Gdiplus.GpPath* nativePath)
	{
		*(int*)_this = (int)nativePath;
	}

	/// <summary>
	/// Stores only a failing status at offset 4 and returns it. Ok is returned without touching the
	/// stored status.
	/// </summary>
	internal unsafe static Gdiplus.Status GraphicsPathSetStatus(Gdiplus.GraphicsPath* _this, Gdiplus.Status status)
	{
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)_this + 4) = (int)status;
			return status;
		}
		return Gdiplus.Status.Ok;
	}

	/// <summary>
	/// Calls RegisterClassFactoriesRelease and then ConstructTheApp, in that order, and always returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RunStartupHandlers()
	{
		RegisterClassFactoriesRelease();
		ConstructTheApp();
		return true;
	}

	/// <summary>
	/// Passes any negative code to _com_issue_error; zero and positive codes return normally.
	/// </summary>
	internal static void CheckHResult(int hr)
	{
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	/// <summary>
	/// VariantInit resets _this before VariantCopy runs, and a negative result from the copy goes
	/// to _com_issue_error.
	/// </summary>
	[SpecialName]
	internal unsafe static _variant_t* VariantTAssign(_variant_t* _this, _variant_t* varSrc)
	{
		VariantInit((tagVARIANT*)_this);
		int num = VariantCopy((tagVARIANT*)_this, (tagVARIANT*)varSrc);
		if (num < 0)
		{
			_com_issue_error(num);
		}
		return _this;
	}

	/// <summary>
	/// Both forwarders subtract 236 bytes from _this and pass that address on, to WinFormsSiteHandleEvent as a
	/// CWinFormsControlSite or to OleControlSiteHandleEvent as a COleControlSite. The sender and event arguments are not
	/// used.
	/// </summary>
	internal unsafe static void WinFormsSiteForwardEvent(Microsoft.VisualC.MFC.CWinFormsControlSite* _this, object A_0, EventArgs A_1)
	{
		WinFormsSiteHandleEvent((Microsoft.VisualC.MFC.CWinFormsControlSite*)((nint)_this - 236));
	}

	internal unsafe static void OleControlSiteForwardEvent(Microsoft.VisualC.MFC.CWinFormsControlSite* _this, object A_0, EventArgs A_1)
	{
		OleControlSiteHandleEvent((COleControlSite*)((nint)_this - 236));
	}

	/// <summary>
	/// Delegates to __ExceptionPtrCopy and returns _this.
	/// </summary>
	[SpecialName]
	internal unsafe static std.exception_ptr* ExceptionPtrAssign(std.exception_ptr* _this, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)_this, (void*)_Rhs);
		return _this;
	}

	/// <summary>
	/// Copies the parent's first field into the iterator only when a parent is given; a null parent
	/// leaves the iterator as it was.
	/// </summary>
	internal unsafe static void IteratorAdopt(std._Iterator_base12* _this, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)_this = *(int*)_Parent;
		}
	}

	/// <summary>
	/// TsAssign, IgnoreInit and TtAssign change nothing and return _this.
	/// </summary>
	[SpecialName]
	internal unsafe static std.ts* TsAssign(std.ts* _this, std.ts* A_0)
	{
		return _this;
	}

	internal unsafe static std._Ignore* IgnoreInit(std._Ignore* _this)
	{
		return _this;
	}

	[SpecialName]
	internal unsafe static std.tt* TtAssign(std.tt* _this, std.tt* A_0)
	{
		return _this;
	}

	/// <summary>
	/// Sets the data pointer, the length and the int at offset 8 to zero, the same state that
	/// BufferFree leaves behind.
	/// </summary>
	internal unsafe static ATL.CSimpleArray_ushort* BufferInit(ATL.CSimpleArray_ushort* _this)
	{
		*(int*)_this = 0;
		*(int*)((nint)_this + 4) = 0;
		*(int*)((nint)_this + 8) = 0;
		return _this;
	}

	/// <summary>
	/// The length at offset 4 is the bound that BufferGetAt checks against.
	/// </summary>
	internal unsafe static int BufferGetLength(ATL.CSimpleArray_ushort* _this)
	{
		return *(int*)((nint)_this + 4);
	}

	/// <summary>
	/// Frees the data pointer only if it is set, then zeroes the length and offset 8 in every case,
	/// so a second call finds nothing to free.
	/// </summary>
	internal unsafe static void BufferFree(ATL.CSimpleArray_ushort* _this)
	{
		uint num = (uint)(*(int*)_this);
		if (num != 0)
		{
			free((void*)num);
			*(int*)_this = 0;
		}
		*(int*)((nint)_this + 4) = 0;
		*(int*)((nint)_this + 8) = 0;
	}

	/// <summary>
	/// Elements are 2 bytes wide, so index 3 returns the data pointer plus 6. An index below 0, or
	/// at or above the length, raises a structured exception with a fixed code and flag 1, and the
	/// null return follows that call.
	/// </summary>
	internal unsafe static ushort* BufferGetAt(ATL.CSimpleArray_ushort* _this, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((nint)_this + 4))
		{
			return (ushort*)(nIndex * 2 + *(int*)_this);
		}
		RaiseException(3221225612u, 1u, 0u, null);
		return null;
	}

	/// <summary>
	/// Each InitTraceCategory overload returns its argument and never reads the category name.
	/// </summary>
	internal unsafe static ATL.vn* InitTraceCategory(ATL.vn* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.vp* InitTraceCategory(ATL.vp* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.vr* InitTraceCategory(ATL.vr* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.vt* InitTraceCategory(ATL.vt* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.vv* InitTraceCategory(ATL.vv* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.vx* InitTraceCategory(ATL.vx* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.vz* InitTraceCategory(ATL.vz* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wb* InitTraceCategory(ATL.wb* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wd* InitTraceCategory(ATL.wd* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wf* InitTraceCategory(ATL.wf* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wh* InitTraceCategory(ATL.wh* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wj* InitTraceCategory(ATL.wj* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wl* InitTraceCategory(ATL.wl* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wn* InitTraceCategory(ATL.wn* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wp* InitTraceCategory(ATL.wp* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wr* InitTraceCategory(ATL.wr* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wt* InitTraceCategory(ATL.wt* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wv* InitTraceCategory(ATL.wv* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wx* InitTraceCategory(ATL.wx* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.wz* InitTraceCategory(ATL.wz* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.xb* InitTraceCategory(ATL.xb* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.xd* InitTraceCategory(ATL.xd* _this, char* pszCategoryName)
	{
		return _this;
	}

	internal unsafe static ATL.xf* InitTraceCategory(ATL.xf* _this, char* pszCategoryName)
	{
		return _this;
	}

	/// <summary>
	/// Checks for room before adding. With tLeft 4294967290 and tRight 10, uint.MaxValue minus
	/// tLeft is 5, which is less than 10, so the fixed error code is returned and *ptResult is left
	/// unchanged.
	/// </summary>
	internal unsafe static int AddUInt(uint* ptResult, uint tLeft, uint tRight)
	{
		if (uint.MaxValue - tLeft < tRight)
		{
			return -2147024362;
		}
		*(int*)ptResult = (int)(tLeft + tRight);
		return 0;
	}

	/// <summary>
	/// Makes the same check against int.MaxValue: tLeft 2147483640 and tRight 10 leave room for 7,
	/// so the call fails.
	/// </summary>
	internal unsafe static int AddInt(int* ptResult, int tLeft, int tRight)
	{
		if (2147483647 - tLeft < tRight)
		{
			return -2147024362;
		}
		*ptResult = tLeft + tRight;
		return 0;
	}

	internal unsafe static void BufferDestroy(ATL.CSimpleArray_ushort* _this)
	{
		BufferFree(_this);
	}

	/// <summary>
	/// Rounds n up to a multiple of nAlign, which must be a power of two for the mask to work.
	/// Example: n 10 with nAlign 8 gives 17, masked with ~7 to give 16.
	/// </summary>
	internal static int AlignUp(int n, uint nAlign)
	{
		return (int)nAlign + n - 1 & ~((int)nAlign - 1);
	}

	/// <summary>
	/// Appends every element of pNewList to _this in order by passing each node's data, at offset
	/// 8, to ListAddTail. A null pNewList calls AfxThrowInvalidArgException. An empty list, whose head at
	/// offset 4 is null, returns at once.
	/// </summary>
	internal unsafe static void ListAddTailList(CList_uint* _this, CList_uint* pNewList)
	{
		if (pNewList == null)
		{
			AfxThrowInvalidArgException();
		}
		__POSITION* position = (__POSITION*)*(int*)((nint)pNewList + 4);
		if (position == null)
		{
			return;
		}
		do
		{
			CList_uint.CNode* cNode = (CList_uint.CNode*)position;
			// Each node keeps its next pointer at offset 0, and the loop reads it before calling
			// ListAddTail.
			position = (__POSITION*)*(int*)position;
			ListAddTail(_this, (uint*)((nint)cNode + 8));
		}
		while (position != null);
	}

	/// <summary>
	/// Zeroes the slots at offsets 4, 8, 12 and 16, passes the pointer at offset 20 to PlexFreeDataChain and then
	/// clears that slot.
	/// </summary>
	internal unsafe static void ListRemoveAll(CList_uint* _this)
	{
		CList_uint.CNode* cNode = (CList_uint.CNode*)*(int*)((nint)_this + 4);
		if (cNode != null)
		{
			do
			{
				cNode = (CList_uint.CNode*)*(int*)cNode;
			}
			while (cNode != null);
		}
		*(int*)((nint)_this + 12) = 0;
		*(int*)((nint)_this + 16) = 0;
		*(int*)((nint)_this + 8) = 0;
		*(int*)((nint)_this + 4) = 0;
		PlexFreeDataChain((CPlex*)*(int*)((nint)_this + 20));
		*(int*)((nint)_this + 20) = 0;
	}

	internal unsafe static void RestoredTabInfoDestroy(CMFCRestoredTabInfo* _this)
	{
		CStringDestroy((ATL.CStringW*)_this);
	}

	/// <summary>
	/// Moves nCount uints between the archive and pElements in chunks. A nonzero count with a null
	/// array calls AfxThrowInvalidArgException, and a count of 0 returns without touching the
	/// archive. Bit 0 of the int at offset 24 chooses the path: when clear, each chunk goes through
	/// ArchiveWrite; when set, through ArchiveRead.
	/// </summary>
	internal unsafe static void SerializeUIntElements(CArchive* ar, uint* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((*(int*)((nint)ar + 24) & 1) == 0)
		{
			uint num = (uint)nCount;
			uint* ptr = pElements;
			if (nCount == 0)
			{
				return;
			}
			do
			{
				int num2;
				// A chunk holds at most 536870911 elements, so its byte size, 2147483644, still
				// fits in an int. Example: 600000000 elements go as 536870911 and then 63129089.
				if (num >= 536870911)
				{
					num2 = 536870911;
				}
				else
				{
					num2 = (int)num;
				}
				uint num3 = (uint)num2;
				ArchiveWrite(ar, (void*)ptr, num3 * 4);
				num -= num3;
				ptr = (uint*)((int)(num3 * 4) + (nint)ptr);
			}
			while (num > 0);
		}
		else
		{
			uint num = (uint)nCount;
			uint* ptr2 = pElements;
			if (nCount == 0)
			{
				return;
			}
			do
			{
				int num4;
				if (num >= 536870911)
				{
					num4 = 536870911;
				}
				else
				{
					num4 = (int)num;
				}
				uint num5 = (uint)num4;
				uint num6 = num5 * 4;
				// ArchiveRead must report exactly the requested byte count; any other count calls
				// AfxThrowArchiveException with 3 and 0.
				if (ArchiveRead(ar, (void*)ptr2, num6) != num6)
				{
					AfxThrowArchiveException(3, 0);
					break;
				}
				num -= num5;
				ptr2 = (uint*)((int)(num5 * 4) + (nint)ptr2);
			}
			while (num > 0);
		}
	}

	/// <summary>
	/// The returned position is the head node pointer, the starting point for ListGetNext.
	/// </summary>
	internal unsafe static __POSITION* ListGetHeadPosition(CList_uint* _this)
	{
		return (__POSITION*)*(int*)((nint)_this + 4);
	}

	/// <summary>
	/// Moves *rPosition to the node's next pointer, which is null at the end, and returns the data
	/// at offset 8 of the current node. *rPosition must not be null on entry.
	/// </summary>
	internal unsafe static uint* ListGetNext(CList_uint* _this, __POSITION** rPosition)
	{
		CList_uint.CNode* cNode = (CList_uint.CNode*)*(int*)rPosition;
		*(int*)rPosition = *(int*)cNode;
		return (uint*)((nint)cNode + 8);
	}

	/// <summary>
	/// The six tables are embedded 28 bytes apart, at offsets 8, 36, 64, 92, 120 and 148.
	/// </summary>
	internal unsafe static CTable_WiFiSensorDB* GetWiFiSensorTable1(CWiFiSensorDatabase* _this)
	{
		return (CTable_WiFiSensorDB*)((nint)_this + 8);
	}

	internal unsafe static CTable_WiFiSensorDB* GetWiFiSensorTable2(CWiFiSensorDatabase* _this)
	{
		return (CTable_WiFiSensorDB*)((nint)_this + 36);
	}

	internal unsafe static CTable_WiFiSensorDB* GetWiFiSensorTable3(CWiFiSensorDatabase* _this)
	{
		return (CTable_WiFiSensorDB*)((nint)_this + 64);
	}

	internal unsafe static CTable_WiFiSensorDB* GetWiFiSensorTable4(CWiFiSensorDatabase* _this)
	{
		return (CTable_WiFiSensorDB*)((nint)_this + 92);
	}

	internal unsafe static CTable_WiFiSensorDB* GetWiFiSensorTable5(CWiFiSensorDatabase* _this)
	{
		return (CTable_WiFiSensorDB*)((nint)_this + 120);
	}

	internal unsafe static CTable_WiFiSensorDB* GetWiFiSensorTable6(CWiFiSensorDatabase* _this)
	{
		return (CTable_WiFiSensorDB*)((nint)_this + 148);
	}

	/// <summary>
	/// Tears down the six embedded tables in order, each with gwl and then gvp, the same pair that
	/// TableDestroy uses.
	/// </summary>
	internal unsafe static void WiFiSensorDatabaseDestroy(CWiFiSensorDatabase* _this)
	{
		CTable_WiFiSensorDB* ptr = (CTable_WiFiSensorDB*)((nint)_this + 8);
		gwl((CRow_DB_WiFiSensor*)ptr);
		gvp(ptr);
		CTable_WiFiSensorDB* ptr2 = (CTable_WiFiSensorDB*)((nint)_this + 36);
		gwl((CRow_DB_WiFiSensor*)ptr2);
		gvp(ptr2);
		CTable_WiFiSensorDB* ptr3 = (CTable_WiFiSensorDB*)((nint)_this + 64);
		gwl((CRow_DB_WiFiSensor*)ptr3);
		gvp(ptr3);
		CTable_WiFiSensorDB* ptr4 = (CTable_WiFiSensorDB*)((nint)_this + 92);
		gwl((CRow_DB_WiFiSensor*)ptr4);
		gvp(ptr4);
		CTable_WiFiSensorDB* ptr5 = (CTable_WiFiSensorDB*)((nint)_this + 120);
		gwl((CRow_DB_WiFiSensor*)ptr5);
		gvp(ptr5);
		CTable_WiFiSensorDB* ptr6 = (CTable_WiFiSensorDB*)((nint)_this + 148);
		gwl((CRow_DB_WiFiSensor*)ptr6);
		gvp(ptr6);
	}

	/// <summary>
	/// When nIndex is at least 0 and below the count at offset 16, RowArrayRemoveAt removes one entry at nIndex
	/// from the array at offset 8 and the method returns 1. Otherwise it returns 0 and changes
	/// nothing.
	/// </summary>
	internal unsafe static int TableRemoveAt(CTable_WiFiSensorDB* _this, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((nint)_this + 16))
		{
			RowArrayRemoveAt((CArray_CRow_DB_WiFiSensor_p*)((nint)_this + 8), nIndex, 1);
			return 1;
		}
		return 0;
	}

	internal unsafe static void TableDestroy(CTable_WiFiSensorDB* _this)
	{
		gwl((CRow_DB_WiFiSensor*)_this);
		gvp(_this);
	}

	/// <summary>
	/// Runs only the gwl step of TableDestroy, without gvp.
	/// </summary>
	internal unsafe static void TableClear(CTable_WiFiSensorDB* _this)
	{
		gwl((CRow_DB_WiFiSensor*)_this);
	}

	internal unsafe static int TableGetCount(CTable_WiFiSensorDB* _this)
	{
		return *(int*)((nint)_this + 16);
	}

	internal unsafe static CValueBase_WiFiSensor* ValueBaseInit(CValueBase_WiFiSensor* _this)
	{
		return _this;
	}

	internal unsafe static void ValueBaseDestroy(CValueBase_WiFiSensor* _this)
	{
	}

	/// <summary>
	/// The type code is the int at offset 0 of every value object.
	/// </summary>
	internal unsafe static int ValueBaseGetType(CValueBase_WiFiSensor* _this)
	{
		return *(int*)_this;
	}

	internal unsafe static void ValueIntDestroy(CValueInt_WiFiSensor* _this)
	{
	}

	internal unsafe static void ValueIntSet(CValueInt_WiFiSensor* _this, int nValue)
	{
		*(int*)((nint)_this + 4) = nValue;
	}

	internal unsafe static int ValueIntGet(CValueInt_WiFiSensor* _this)
	{
		return *(int*)((nint)_this + 4);
	}

	internal unsafe static void ValueDoubleDestroy(CValueDouble_WiFiSensor* _this)
	{
	}

	/// <summary>
	/// The double is at offset 8, not 4, and ValueDoubleSet and ValueDoubleGet both rely on that
	/// slot.
	/// </summary>
	internal unsafe static void ValueDoubleSet(CValueDouble_WiFiSensor* _this, double lfValue)
	{
		*(double*)((nint)_this + 8) = lfValue;
	}

	internal unsafe static double ValueDoubleGet(CValueDouble_WiFiSensor* _this)
	{
		return *(double*)((nint)_this + 8);
	}

	/// <summary>
	/// Zeroes the first two slots, then stores the pointer that gyw returns for _this in the first
	/// slot.
	/// </summary>
	internal unsafe static CRow_DB_WiFiSensor* RowInit(CRow_DB_WiFiSensor* _this)
	{
		*(int*)_this = 0;
		*(int*)((nint)_this + 4) = 0;
		*(int*)_this = (int)gyw((std.agt*)_this);
		return _this;
	}
}
