/*
 * Stand-in for the MFC, ATL, Win32, GDI+ and MSVC standard library type names that the code takes
 * pointers to. Every access goes through byte offsets, so each type is an empty struct; only the
 * enums carry values.
 */
internal struct AFX_MSGMAP { }
internal struct CArchive { }
internal struct CBrush { }
internal struct CButton { }
internal struct CCmdUI { }
internal struct CComboBox { }
internal struct CDC { }
internal struct CDataExchange { }
internal struct CDialog { }
internal struct CDialogEx { }
internal struct CDumpContext { }
internal struct CEdit { }
internal struct CGdiObject { }
internal struct CIPAddressCtrl { }
internal struct CListCtrl { }
internal struct CMFCColorButton { }
internal struct CMFCRestoredTabInfo { }
internal struct CObject { }
internal struct COleControlSite { }
internal struct CPlex { }
internal struct CProgressCtrl { }
internal struct CRichEditCtrl { }
internal struct CRuntimeClass { }
internal struct CStringArray { }
internal struct CTreeCtrl { }
internal struct CWinApp { }
internal struct CWnd { }
internal struct CPoint { public int x, y; }
internal struct HBRUSH__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HWND__ { }
/// <summary>
/// Empty here, unlike Win32's GUID, which is a 16-byte structure with the fields Data1 to Data4.
/// </summary>
internal struct _GUID { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _SECURITY_ATTRIBUTES { }
/// <summary>
/// Empty here, unlike Win32's SYSTEMTIME, which holds eight 16-bit fields (year through
/// milliseconds), 16 bytes in all.
/// </summary>
internal struct _SYSTEMTIME { }
internal struct _TREEITEM { }
internal struct __POSITION { }
internal struct _iobuf { }
internal struct _variant_t { }
internal struct tagCREATESTRUCTW { }
internal struct tagMEASUREITEMSTRUCT { }
internal struct tagMSG { }
internal struct tagNCCALCSIZE_PARAMS { }
internal struct tagNMHDR { }
/// <summary>
/// Empty here, unlike Win32's RECT, which holds four 32-bit fields: left, top, right and bottom.
/// Because the stub has no fields, any reader must take the coordinates from byte offsets 0, 4, 8
/// and 12.
/// </summary>
internal struct tagRECT { }
internal struct tagVARIANT { }
/// <summary>CArray&lt;CButtonEx*&gt;</summary>
internal struct CArray_CButtonEx_p { }
/// <summary>CArray&lt;int&gt;</summary>
internal struct CArray_int { }
/// <summary>CArray&lt;gcroot&lt;PointPairList&gt;&gt;</summary>
internal struct CArray_gcroot_PointPairList { }
/// <summary>CArray&lt;gcroot&lt;LineItem&gt;&gt;</summary>
internal struct CArray_gcroot_LineItem { }
/// <summary>gcroot&lt;PointPairList&gt;</summary>
internal struct gcroot_PointPairList { }
/// <summary>gcroot&lt;LineItem&gt;</summary>
internal struct gcroot_LineItem { }
/// <summary>CArray&lt;CRow_DB_WiFiSensor*&gt;</summary>
internal struct CArray_CRow_DB_WiFiSensor_p { }
/// <summary>CArray&lt;CRxTxFlags*&gt;</summary>
internal struct CArray_CRxTxFlags_p { }
/// <summary>CList&lt;uint&gt;: head +4, tail +8, count +12, free list +16, blocks +20.</summary>
internal struct CList_uint { internal struct CNode { } }
internal struct CArray_char_p { }
internal struct string_stdwstring_std { }
internal struct wstring_val_std { }

namespace ATL
{
    internal struct CStringW { }
    internal struct CSimpleStringW { }
    internal struct CW2CW { }
    internal struct CSimpleArray_ushort { }
    internal struct CAtlBaseModule { }
    internal struct CAtlReleaseManagedClassFactories { }
    internal struct CAtlStringMgr { }
    internal struct CAtlTransactionManager { }
    internal struct CComBSTR { }
    internal struct CComCriticalSection { }
    internal struct CComVariant { }
    internal struct CFileTimeSpan { }
    internal struct CHandle { }
    internal struct CNilStringData { }
    internal struct COleDateTime { internal enum DateTimeStatus { error = -1, valid = 0, invalid = 1, @null = 2 } }
    internal struct CRegKey { }
    internal struct CWin32Heap { }
    internal struct IAtlStringMgr { }
    internal struct _ATL_WIN_MODULE70 { }
    internal struct vn { } internal struct vp { } internal struct vr { } internal struct vt { }
    internal struct vv { } internal struct vx { } internal struct vz { } internal struct wb { }
    internal struct wd { } internal struct wf { } internal struct wh { } internal struct wj { }
    internal struct wl { } internal struct wn { } internal struct wp { } internal struct wr { }
    internal struct wt { } internal struct wv { } internal struct wx { } internal struct wz { }
    internal struct xb { } internal struct xd { } internal struct xf { }
}

namespace std
{
    internal struct basic_string_char { }
    internal struct ct { }
    internal struct cu { }
    internal struct cv { }
    internal struct db { }
    internal struct exception_ptr { }
    internal struct basic_istream_char { }
    internal struct basic_ifstream_char { }
    internal struct basic_ostream_char { internal struct sentry { } }
    internal struct ts { }
    internal struct tt { }
    internal struct _Ignore { }
    internal struct _Iterator_base12 { }
    internal struct _Container_base12 { }
    internal struct agi { } internal struct agj { } internal struct agk { } internal struct agl { }
    internal struct agm { } internal struct agn { } internal struct ago { } internal struct agp { }
    internal struct agq { } internal struct agr { } internal struct ags { } internal struct agt { }
    internal struct agu { } internal struct agv { } internal struct agx { } internal struct agy { }
    internal struct agz { }
    internal struct ahc { } internal struct ahd { } internal struct ahh { } internal struct ahi { }
    internal struct ahj { } internal struct ahk { } internal struct ahl { } internal struct ahm { }
    internal struct ahn { } internal struct aho { } internal struct ahp { } internal struct ahq { }
    internal struct ahr { } internal struct ahs { } internal struct aht { } internal struct ahu { }
    internal struct ahv { } internal struct ahw { } internal struct ahx { } internal struct ahy { }
    internal struct ahz { } internal struct aia { } internal struct aib { } internal struct aic { }
    internal struct aid { } internal struct aie { } internal struct aif { } internal struct aig { }
    internal struct aij { }
}

namespace Microsoft.VisualC.MFC
{
    /// <summary>CWinFormsControl&lt;ZedGraphControl&gt;: a CWnd (HWND at +32) with its site at +108.</summary>
    internal struct CWinFormsControl_ZedGraphControl { }
    internal struct CWinFormsControlSite { }
}

namespace Gdiplus
{
    /// <summary>
    /// This stub's enumeration stops at UnknownImageFormat (13), whereas GDI+ goes on with further
    /// codes starting at FontFamilyNotFound (14), so those statuses have no name here.
    /// </summary>
    internal enum Status { Ok = 0, GenericError = 1, InvalidParameter = 2, OutOfMemory = 3, ObjectBusy = 4, InsufficientBuffer = 5, NotImplemented = 6, Win32Error = 7, WrongState = 8, Aborted = 9, FileNotFound = 10, ValueOverflow = 11, AccessDenied = 12, UnknownImageFormat = 13 }
    internal struct EncoderParameters { }
    internal struct GpImage { }
    internal struct GpPath { }
    internal struct GpStringFormat { }
    internal struct GraphicsPath { }
    internal struct Image { }
    internal struct ImageCodecInfo { }
    internal struct Point { }
    internal struct PointF { }
    internal struct Size { }
    internal struct SizeF { }
    internal struct StringFormat { }
}
