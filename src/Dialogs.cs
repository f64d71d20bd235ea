/*
 * The dialogs and control classes of the global Module1: for each, its class table entry (size,
 * the control IDs of its template, the virtual functions the first commit writes for it), its
 * constructor and its message map, plus the handlers that the first commit calls and does not
 * hold. A map holds only handlers whose message is plain from their signature, or whose control
 * ID the first commit shows; the others are listed in the README.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

internal unsafe partial class Module1
{
    private static AFX_MSGMAP* s_flx, s_fni, s_fok, s_fpt, s_fqi, s_fqy, s_frk, s_frv, s_fsi, s_fsv, s_fti, s_ftx, s_fvg, s_fwi, s_fxx, s_fzl, s_fzy, s_gai, s_gar, s_gei;

    /// <summary>The number that leads the text of an edit, after blanks; 0 when none leads, as _wtof gives.</summary>
    internal static double TextToDouble(string text)
    {
        Match number = Regex.Match(text, @"^\s*[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?");
        return number.Success ? double.Parse(number.Value.TrimStart(), NumberStyles.Float, CultureInfo.InvariantCulture) : 0.0;
    }

    /// <summary>Sets the text of a control from a C# string.</summary>
    internal static void SetControlText(CWnd* control, string text)
    {
        fixed (char* chars = text)
        {
            SetWindowText(control, chars);
        }
    }

    private static readonly AfxClass s_md5FailedClass = new AfxClass("CDlgMD5Failed", 192)
    {
        DoDataExchange = (o, dx) => fms((CDlgMD5Failed*)o, (CDataExchange*)dx),
        OnInitDialog = o => fmz((CDlgMD5Failed*)o),
        PreTranslateMessage = (o, m) => fmy((CDlgMD5Failed*)o, (tagMSG*)m),
    };

    internal static CDlgMD5Failed* NewDlgMD5Failed() => (CDlgMD5Failed*)s_md5FailedClass.New();

    private static readonly AfxClass s_mailTestLogClass = new AfxClass("CDlgMailTestLog", 316, 1137)
    {
        DoDataExchange = (o, dx) => flv((CDlgMailTestLog*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)flw((CDlgMailTestLog*)o),
    };

    internal static CDlgMailTestLog* NewDlgMailTestLog() => (CDlgMailTestLog*)s_mailTestLogClass.New();

    internal static AFX_MSGMAP* flx() => MessageMap(ref s_flx);

    /// <summary>The mail test's worker (flo): the first commit shows nothing of the mail it sends.</summary>
    internal static void fma(CDlgMailTestLog* pThis) { }

    private static readonly AfxClass s_netLedClass = new AfxClass("CDlgNetLed", 316, 1111)
    {
        DoDataExchange = (o, dx) => fng((CDlgNetLed*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)fnh((CDlgNetLed*)o),
    };

    internal static CDlgNetLed* NewDlgNetLed() => (CDlgNetLed*)s_netLedClass.New();

    internal static AFX_MSGMAP* fni() => MessageMap(ref s_fni, On(275u, (o, w, l) => { fnl((CDlgNetLed*)o, w); return 0; }));

    private static readonly AfxClass s_networkSettingsClass = new AfxClass("CDlgNetworkSettings", 188)
    {
        DoDataExchange = (o, dx) => fny((CDlgNetworkSettings*)o, (CDataExchange*)dx),
    };

    internal static CDlgNetworkSettings* NewDlgNetworkSettings() => (CDlgNetworkSettings*)s_networkSettingsClass.New();

    private static readonly AfxClass s_programClass = new AfxClass("CDlgProgram", 1508, 1145, 1146, 1152, 1153, 1104, 1106, 1105, 1107, 1160, 1161, 1008)
    {
        DoDataExchange = (o, dx) => foi((CDlgProgram*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => fpb((CDlgProgram*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)foj((CDlgProgram*)o),
    };

    internal static CDlgProgram* NewDlgProgram() => (CDlgProgram*)s_programClass.New();

    internal static AFX_MSGMAP* fok() => MessageMap(ref s_fok);

    private static readonly AfxClass s_programSleepClass = new AfxClass("CDlgProgramSleep", 428, 1104, 1005)
    {
        DoDataExchange = (o, dx) => fpr((CDlgProgramSleep*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => fpw((CDlgProgramSleep*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)fps((CDlgProgramSleep*)o),
    };

    internal static CDlgProgramSleep* NewDlgProgramSleep() => (CDlgProgramSleep*)s_programSleepClass.New();

    internal static AFX_MSGMAP* fpt() => MessageMap(ref s_fpt);

    private static readonly AfxClass s_progressClass = new AfxClass("CDlgProgress", 304, 1109)
    {
        DoDataExchange = (o, dx) => fqg((CDlgProgress*)o, (CDataExchange*)dx),
        OnInitDialog = o => fqj((CDlgProgress*)o),
        GetMessageMap = o => (IntPtr)fqh((CDlgProgress*)o),
    };

    internal static CDlgProgress* NewDlgProgress() => (CDlgProgress*)s_progressClass.New();

    internal static AFX_MSGMAP* fqi() => MessageMap(ref s_fqi);

    private static readonly AfxClass s_remainPowerClass = new AfxClass("CDlgRemainPower", 188)
    {
        DoDataExchange = (o, dx) => fqw((CDlgRemainPower*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)fqx((CDlgRemainPower*)o),
    };

    internal static CDlgRemainPower* NewDlgRemainPower() => (CDlgRemainPower*)s_remainPowerClass.New();

    internal static AFX_MSGMAP* fqy() => MessageMap(ref s_fqy);

    private static readonly AfxClass s_saveJpgPathClass = new AfxClass("CDlgSaveJpgPath", 308, 1006)
    {
        DoDataExchange = (o, dx) => fri((CDlgSaveJpgPath*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)frj((CDlgSaveJpgPath*)o),
    };

    internal static CDlgSaveJpgPath* NewDlgSaveJpgPath() => (CDlgSaveJpgPath*)s_saveJpgPathClass.New();

    internal static AFX_MSGMAP* frk() => MessageMap(ref s_frk);

    private static readonly AfxClass s_selectDeviceClass = new AfxClass("CDlgSelectDevice", 308, 1104)
    {
        DoDataExchange = (o, dx) => frt((CDlgSelectDevice*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)fru((CDlgSelectDevice*)o),
    };

    internal static CDlgSelectDevice* NewDlgSelectDevice() => (CDlgSelectDevice*)s_selectDeviceClass.New();

    internal static AFX_MSGMAP* frv() => MessageMap(ref s_frv);

    private static readonly AfxClass s_setNetInfoClass = new AfxClass("CDlgSetNetInfo", 308, 1104)
    {
        DoDataExchange = (o, dx) => fsg((CDlgSetNetInfo*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => fsk((CDlgSetNetInfo*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)fsh((CDlgSetNetInfo*)o),
    };

    internal static CDlgSetNetInfo* NewDlgSetNetInfo() => (CDlgSetNetInfo*)s_setNetInfoClass.New();

    internal static AFX_MSGMAP* fsi() => MessageMap(ref s_fsi);

    private static readonly AfxClass s_setPicturePathClass = new AfxClass("CDlgSetPicturePath", 308, 1006)
    {
        DoDataExchange = (o, dx) => fst((CDlgSetPicturePath*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => fsz((CDlgSetPicturePath*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)fsu((CDlgSetPicturePath*)o),
    };

    internal static CDlgSetPicturePath* NewDlgSetPicturePath() => (CDlgSetPicturePath*)s_setPicturePathClass.New();

    internal static AFX_MSGMAP* fsv() => MessageMap(ref s_fsv);

    /// <summary>
    /// Enter in the picture path dialog: accepts it as OK does. The first commit shows no field
    /// that keeps the path, so only the dialog's end is seen.
    /// </summary>
    internal static void fsw(CDlgSetPicturePath* pThis) => EndDialog((CDialog*)pThis, 1);

    private static readonly AfxClass s_setSensorLimitClass = new AfxClass("CDlgSetSensorLimit", 704, 1051, 1052, 1045, 1046)
    {
        DoDataExchange = (o, dx) => ftg((CDlgSetSensorLimit*)o, (CDataExchange*)dx),
        OnInitDialog = o => ftn((CDlgSetSensorLimit*)o),
        OnOK = o => SetSensorLimitOnOK((CDlgSetSensorLimit*)o),
        PreTranslateMessage = (o, m) => fto((CDlgSetSensorLimit*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)fth((CDlgSetSensorLimit*)o),
    };

    /// <summary>CDlgSetSensorLimit::CDlgSetSensorLimit: the four limit strings at +188 to +200.</summary>
    internal static CDlgSetSensorLimit* NewDlgSetSensorLimit()
    {
        var dlg = (CDlgSetSensorLimit*)s_setSensorLimitClass.New();
        for (int offset = 188; offset <= 200; offset += 4)
        {
            CStringConstruct((ATL.CStringW*)((byte*)dlg + offset));
        }
        return dlg;
    }

    internal static AFX_MSGMAP* fti() => MessageMap(ref s_fti);

    /// <summary>
    /// OK: the four edits (humidity max and min, temperature max and min, as ftn fills them)
    /// become the doubles at +208 to +232 that ftm returns, and the dialog ends.
    /// </summary>
    internal static void SetSensorLimitOnOK(CDlgSetSensorLimit* pThis)
    {
        for (int i = 0; i < 4; i++)
        {
            *(double*)((byte*)pThis + 208 + 8 * i) = TextToDouble(GetWindowText((CWnd*)((byte*)pThis + 240 + 116 * i)));
        }
        EndDialog((CDialog*)pThis, 1);
    }

    private static readonly AfxClass s_setSensorNameClass = new AfxClass("CDlgSetSensorName", 1416, 1010, 1037, 1038, 1051, 1052, 1045, 1046, 1059, 1104, 1130)
    {
        DoDataExchange = (o, dx) => ftv((CDlgSetSensorName*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => fuh((CDlgSetSensorName*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)ftw((CDlgSetSensorName*)o),
    };

    internal static CDlgSetSensorName* NewDlgSetSensorName() => (CDlgSetSensorName*)s_setSensorNameClass.New();

    internal static AFX_MSGMAP* ftx() => MessageMap(ref s_ftx, On(1u, (o, w, l) => fuq((CDlgSetSensorName*)o, (tagCREATESTRUCTW*)l)));

    private static readonly AfxClass s_setSensorNameNocloseClass = new AfxClass("CDlgSetSensorNameNoclose", 3280, 1010, 1037, 1038, 1051, 1052, 1045, 1046, 1059, 1060, 1061)
    {
        DoDataExchange = (o, dx) => fve((CDlgSetSensorNameNoclose*)o, (CDataExchange*)dx),
        OnInitDialog = o => fvk((CDlgSetSensorNameNoclose*)o),
        GetMessageMap = o => (IntPtr)fvf((CDlgSetSensorNameNoclose*)o),
    };

    /// <summary>CDlgSetSensorNameNoclose::CDlgSetSensorNameNoclose: the name string at +188.</summary>
    internal static CDlgSetSensorNameNoclose* NewDlgSetSensorNameNoclose()
    {
        var dlg = (CDlgSetSensorNameNoclose*)s_setSensorNameNocloseClass.New();
        CStringConstruct((ATL.CStringW*)((byte*)dlg + 188));
        return dlg;
    }

    internal static AFX_MSGMAP* fvg() => MessageMap(ref s_fvg, On(1u, (o, w, l) => fvy((CDlgSetSensorNameNoclose*)o, (tagCREATESTRUCTW*)l)));

    private static readonly AfxClass s_showModeClass = new AfxClass("CDlgShowMode", 556, 1019, 1020, 1021, 1022, 1023)
    {
        DoDataExchange = (o, dx) => fwg((CDlgShowMode*)o, (CDataExchange*)dx),
        OnInitDialog = o => fwk((CDlgShowMode*)o),
        PreTranslateMessage = (o, m) => fwx((CDlgShowMode*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)fwh((CDlgShowMode*)o),
    };

    internal static CDlgShowMode* NewDlgShowMode() => (CDlgShowMode*)s_showModeClass.New();

    internal static AFX_MSGMAP* fwi() => MessageMap(ref s_fwi,
        OnCommand(1019, o => fwu((CDlgShowMode*)o)),
        OnCommand(1020, o => fwv((CDlgShowMode*)o)));

    /// <summary>
    /// Shows the mode set by fwm: mode 0 checks radio 1019 and hides the three combo boxes; a
    /// mode n above 0 checks radio 1020, shows them and selects item n - 1 of the first. The first
    /// commit does not show what the combo boxes list, nor how the time appears.
    /// </summary>
    internal static void fwl(CDlgShowMode* pThis)
    {
        int mode = fwn(pThis);
        DC_WFS200C_AP_PC.Module1.SetCheck((CButton*)GetDlgItem((CWnd*)pThis, 1019), mode == 0 ? 1 : 0);
        DC_WFS200C_AP_PC.Module1.SetCheck((CButton*)GetDlgItem((CWnd*)pThis, 1020), mode == 0 ? 0 : 1);
        for (int offset = 208; offset <= 440; offset += 116)
        {
            hxo((CWnd*)((byte*)pThis + offset), mode == 0 ? 0 : 5);
        }
        if (mode > 0)
        {
            fpf((CComboBox*)((byte*)pThis + 208), mode - 1);
        }
    }

    private static readonly AfxClass s_showSdzClass = new AfxClass("CDlgShowSdz", 200)
    {
        DoDataExchange = (o, dx) => fxv((CDlgShowSdz*)o, (CDataExchange*)dx),
        OnInitDialog = o => fxy((CDlgShowSdz*)o),
        PreTranslateMessage = (o, m) => fyi((CDlgShowSdz*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)fxw((CDlgShowSdz*)o),
    };

    /// <summary>CDlgShowSdz::CDlgShowSdz(pParent): the owner it reports to is kept at +196.</summary>
    internal static CDlgShowSdz* NewDlgShowSdz(CWnd* pParent)
    {
        var dlg = (CDlgShowSdz*)s_showSdzClass.New();
        *(int*)((byte*)dlg + 196) = (int)pParent;
        return dlg;
    }

    internal static AFX_MSGMAP* fxx() => MessageMap(ref s_fxx);

    private static readonly AfxClass s_showZedGraphForTableClass = new AfxClass("CDlgShowZedGraphForTable", 472)
    {
        Width = 800,
        Height = 600,
        Placeholders = { [1056] = new System.Drawing.Rectangle(0, 0, 800, 300), [1055] = new System.Drawing.Rectangle(0, 300, 800, 300) },
        DoDataExchange = (o, dx) => ShowZedGraphForTableDoDataExchange((CDlgShowZedGraphForTable*)o, (CDataExchange*)dx),
        OnInitDialog = o => ShowZedGraphForTableOnInitDialog((CDlgShowZedGraphForTable*)o),
        PreTranslateMessage = (o, m) => ShowZedGraphForTablePreTranslateMessage((CDlgShowZedGraphForTable*)o, (tagMSG*)m),
    };

    /// <summary>
    /// CDlgShowZedGraphForTable::CDlgShowZedGraphForTable: the path and name strings at +208 and
    /// +212, the point list roots at +224 and +232 and the curve roots at +228 and +236.
    /// </summary>
    internal static CDlgShowZedGraphForTable* NewDlgShowZedGraphForTable()
    {
        var dlg = (CDlgShowZedGraphForTable*)s_showZedGraphForTableClass.New();
        CStringConstruct((ATL.CStringW*)((byte*)dlg + 208));
        CStringConstruct((ATL.CStringW*)((byte*)dlg + 212));
        CreateRootA((gcroot_PointPairList*)((byte*)dlg + 224));
        CreateRootB((gcroot_LineItem*)((byte*)dlg + 228));
        CreateRootA((gcroot_PointPairList*)((byte*)dlg + 232));
        CreateRootB((gcroot_LineItem*)((byte*)dlg + 236));
        return dlg;
    }

    /// <summary>
    /// CDlgShowZedGraphForTable::OnInitDialog: the base initialisation creates the humidity
    /// (1055, site +348) and temperature (1056, site +464) charts; they are styled, get their
    /// curves from LoadCurves and are drawn.
    /// </summary>
    internal static int ShowZedGraphForTableOnInitDialog(CDlgShowZedGraphForTable* dlg)
    {
        DialogExOnInitDialog((CDialog*)dlg);
        var humidity = (ZedGraph.ZedGraphControl)enh((Microsoft.VisualC.MFC.CWinFormsControlSite*)*(int*)((byte*)dlg + 348));
        var temperature = (ZedGraph.ZedGraphControl)enh((Microsoft.VisualC.MFC.CWinFormsControlSite*)*(int*)((byte*)dlg + 464));
        ShowUpHumidityCurve(dlg, humidity);
        ShowUpTemperatureCurve(dlg, temperature);
        LoadCurves(dlg);
        humidity.AxisChange();
        temperature.AxisChange();
        humidity.Invalidate();
        temperature.Invalidate();
        return 1;
    }

    private static readonly AfxClass s_userCloseBackupClass = new AfxClass("CDlgUserCloseBackup", 192)
    {
        DoDataExchange = (o, dx) => UserCloseBackupDoDataExchange((CDlgUserCloseBackup*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => UserCloseBackupPreTranslateMessage((CDlgUserCloseBackup*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)UserCloseBackupGetMessageMap((CDlgUserCloseBackup*)o),
    };

    internal static CDlgUserCloseBackup* NewDlgUserCloseBackup() => (CDlgUserCloseBackup*)s_userCloseBackupClass.New();

    internal static AFX_MSGMAP* fzl() => MessageMap(ref s_fzl);

    private static readonly AfxClass s_warningDeleteDeviceClass = new AfxClass("CDlgWarningDeleteDevice", 188)
    {
        DoDataExchange = (o, dx) => WarningDeleteDeviceDoDataExchange((CDlgWarningDeleteDevice*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)WarningDeleteDeviceGetMessageMap((CDlgWarningDeleteDevice*)o),
    };

    internal static CDlgWarningDeleteDevice* NewDlgWarningDeleteDevice() => (CDlgWarningDeleteDevice*)s_warningDeleteDeviceClass.New();

    internal static AFX_MSGMAP* fzy() => MessageMap(ref s_fzy);

    private static readonly AfxClass s_aboutDlgClass = new AfxClass("CAboutDlg", 188)
    {
        DoDataExchange = (o, dx) => AboutDlgDoDataExchange((CAboutDlg*)o, (CDataExchange*)dx),
    };

    internal static CAboutDlg* NewAboutDlg() => (CAboutDlg*)s_aboutDlgClass.New();

    // Control classes

    private static readonly AfxClass s_doNotInputEditClass = new AfxClass("CDoNotInputEdit", 116)
    {
        GetMessageMap = o => (IntPtr)DoNotInputEditGetMessageMap((CDoNotInputEdit*)o),
    };

    internal static CDoNotInputEdit* NewDoNotInputEdit() => (CDoNotInputEdit*)s_doNotInputEditClass.New();

    internal static AFX_MSGMAP* gai() => MessageMap(ref s_gai, On(258u, (o, w, l) => { DoNotInputEditOnChar((CDoNotInputEdit*)o, w, (uint)l & 0xFFFF, (uint)l >> 16); return 0; }));

    private static readonly AfxClass s_listCtrlExClass = new AfxClass("CListCtrlEx", 140)
    {
        PreTranslateMessage = (o, m) => ListCtrlExPreTranslateMessage((CListCtrlEx*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)ListCtrlExGetMessageMap((CListCtrlEx*)o),
    };

    /// <summary>CListCtrlEx::CListCtrlEx: the row height at +136, 0 for the list's own.</summary>
    internal static CListCtrlEx* NewListCtrlEx() => (CListCtrlEx*)s_listCtrlExClass.New();

    internal static AFX_MSGMAP* gar() => MessageMap(ref s_gar,
        On(513u, (o, w, l) => { ListCtrlExOnLButtonDown((CListCtrlEx*)o, w, new CPoint { x = (short)(l & 0xFFFF), y = (short)(l >> 16) }); return 0; }),
        On(44u, (o, w, l) => { ListCtrlExMeasureItem((CListCtrlEx*)o, (tagMEASUREITEMSTRUCT*)l); return 1; }),
        On(131u, (o, w, l) => { ListCtrlExOnNcCalcSize((CListCtrlEx*)o, (int)w, (tagNCCALCSIZE_PARAMS*)l); return 0; }));

    internal static AFX_MSGMAP* gei() => MessageMap(ref s_gei);
}
