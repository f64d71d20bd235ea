/*
 * The dialogs and control classes of the global Module1: for each, its class table entry (size,
 * the control IDs of its template, the virtual functions it overrides), its constructor and its
 * message map, plus the handlers they call. A map holds only handlers whose message is plain from
 * their signature, or whose control ID the code shows; the others are listed in the README.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

internal unsafe partial class Module1
{
    /// <summary>
    /// One map pointer for each class below that has a message map, each passed by reference to its
    /// own MessageMap call. The last serves MyStatusBarCtrlGetThisMessageMap, whose class has no
    /// entry in this file.
    /// </summary>
    private static AFX_MSGMAP*
        s_mailTestLogMessageMap, s_netLedMessageMap, s_programMessageMap,
        s_programSleepMessageMap, s_progressMessageMap, s_remainPowerMessageMap,
        s_saveJpgPathMessageMap, s_selectDeviceMessageMap, s_setNetInfoMessageMap,
        s_setPicturePathMessageMap, s_setSensorLimitMessageMap, s_setSensorNameMessageMap,
        s_setSensorNameNocloseMessageMap, s_showModeMessageMap, s_showSdzMessageMap,
        s_userCloseBackupMessageMap, s_warningDeleteDeviceMessageMap,
        s_doNotInputEditMessageMap, s_listCtrlExMessageMap, s_myStatusBarCtrlMessageMap;

    /// <summary>The number that leads the text of an edit, after blanks; 0 when none leads, as _wtof gives.</summary>
    internal static double TextToDouble(string text)
    {
        // The pattern takes optional blanks, an optional sign, then either digits with an optional
        // point and fraction or a point followed by digits, then an optional exponent. " 12.5kg"
        // gives 12.5, "-.5e2" gives -50, and "1e" matches only "1" and gives 1; "abc", "" or "+"
        // give 0. text must not be null, since Regex.Match throws on null.
        Match number = Regex.Match(text, @"^\s*[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?");
        // Parsing with the invariant culture makes '.' the decimal point on every locale, so "1,5"
        // matches only "1" and gives 1.
        return number.Success ? double.Parse(number.Value.TrimStart(), NumberStyles.Float, CultureInfo.InvariantCulture) : 0.0;
    }

    /// <summary>Sets the text of a control from a C# string.</summary>
    internal static void SetControlText(CWnd* control, string text)
    {
        // fixed pins the string and yields a pointer to its characters, which the runtime ends
        // with a null character. The pointer is valid only inside this block.
        fixed (char* chars = text)
        {
            SetWindowText(control, chars);
        }
    }

    /// <summary>
    /// 192 bytes, with no template IDs and no message map.
    /// </summary>
    private static readonly AfxClass s_md5FailedClass = new AfxClass("CDlgMD5Failed", 192)
    {
        DoDataExchange = (o, dx) => MD5FailedDoDataExchange((CDlgMD5Failed*)o, (CDataExchange*)dx),
        OnInitDialog = o => MD5FailedOnInitDialog((CDlgMD5Failed*)o),
        PreTranslateMessage = (o, m) => MD5FailedPreTranslateMessage((CDlgMD5Failed*)o, (tagMSG*)m),
    };

    internal static CDlgMD5Failed* NewDlgMD5Failed() => (CDlgMD5Failed*)s_md5FailedClass.New();

    /// <summary>
    /// 316 bytes, with one control, 1137.
    /// </summary>
    private static readonly AfxClass s_mailTestLogClass = new AfxClass("CDlgMailTestLog", 316, 1137)
    {
        DoDataExchange = (o, dx) => MailTestLogDoDataExchange((CDlgMailTestLog*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)MailTestLogGetMessageMap((CDlgMailTestLog*)o),
    };

    internal static CDlgMailTestLog* NewDlgMailTestLog() => (CDlgMailTestLog*)s_mailTestLogClass.New();

    internal static AFX_MSGMAP* MailTestLogGetThisMessageMap() => MessageMap(ref s_mailTestLogMessageMap);

    /// <summary>The mail test's worker (MailTestLogThreadProc): nothing shows the mail it sends.</summary>
    internal static void MailTestLogThreadWork(CDlgMailTestLog* pThis) { }

    /// <summary>
    /// 316 bytes, with one control, 1111; its map has a timer handler.
    /// </summary>
    private static readonly AfxClass s_netLedClass = new AfxClass("CDlgNetLed", 316, 1111)
    {
        DoDataExchange = (o, dx) => NetLedDoDataExchange((CDlgNetLed*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)NetLedGetMessageMap((CDlgNetLed*)o),
    };

    internal static CDlgNetLed* NewDlgNetLed() => (CDlgNetLed*)s_netLedClass.New();

    /// <summary>
    /// 275 is WM_TIMER; wParam, the timer ID, is handed to NetLedOnTimer.
    /// </summary>
    internal static AFX_MSGMAP* NetLedGetThisMessageMap() => MessageMap(ref s_netLedMessageMap, On(275u, (o, w, l) => { NetLedOnTimer((CDlgNetLed*)o, w); return 0; }));

    /// <summary>
    /// 188 bytes, no controls and no map: only DoDataExchange is overridden.
    /// </summary>
    private static readonly AfxClass s_networkSettingsClass = new AfxClass("CDlgNetworkSettings", 188)
    {
        DoDataExchange = (o, dx) => NetworkSettingsDoDataExchange((CDlgNetworkSettings*)o, (CDataExchange*)dx),
    };

    internal static CDlgNetworkSettings* NewDlgNetworkSettings() => (CDlgNetworkSettings*)s_networkSettingsClass.New();

    /// <summary>
    /// 1508 bytes, with eleven template controls.
    /// </summary>
    private static readonly AfxClass s_programClass = new AfxClass("CDlgProgram", 1508, 1145, 1146, 1152, 1153, 1104, 1106, 1105, 1107, 1160, 1161, 1008)
    {
        DoDataExchange = (o, dx) => ProgramDoDataExchange((CDlgProgram*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => ProgramPreTranslateMessage((CDlgProgram*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)ProgramGetMessageMap((CDlgProgram*)o),
    };

    internal static CDlgProgram* NewDlgProgram() => (CDlgProgram*)s_programClass.New();

    /// <summary>
    /// MessageMap gets no handlers here, so this map has no entries of its own. The same holds for
    /// every map below that is built from its pointer alone.
    /// </summary>
    internal static AFX_MSGMAP* ProgramGetThisMessageMap() => MessageMap(ref s_programMessageMap);

    /// <summary>
    /// 428 bytes, with controls 1104 and 1005.
    /// </summary>
    private static readonly AfxClass s_programSleepClass = new AfxClass("CDlgProgramSleep", 428, 1104, 1005)
    {
        DoDataExchange = (o, dx) => ProgramSleepDoDataExchange((CDlgProgramSleep*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => ProgramSleepPreTranslateMessage((CDlgProgramSleep*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)ProgramSleepGetMessageMap((CDlgProgramSleep*)o),
    };

    internal static CDlgProgramSleep* NewDlgProgramSleep() => (CDlgProgramSleep*)s_programSleepClass.New();

    internal static AFX_MSGMAP* ProgramSleepGetThisMessageMap() => MessageMap(ref s_programSleepMessageMap);

    /// <summary>
    /// 304 bytes, with control 1109 and an OnInitDialog override.
    /// </summary>
    private static readonly AfxClass s_progressClass = new AfxClass("CDlgProgress", 304, 1109)
    {
        DoDataExchange = (o, dx) => ProgressDoDataExchange((CDlgProgress*)o, (CDataExchange*)dx),
        OnInitDialog = o => ProgressOnInitDialog((CDlgProgress*)o),
        GetMessageMap = o => (IntPtr)ProgressGetMessageMap((CDlgProgress*)o),
    };

    internal static CDlgProgress* NewDlgProgress() => (CDlgProgress*)s_progressClass.New();

    internal static AFX_MSGMAP* ProgressGetThisMessageMap() => MessageMap(ref s_progressMessageMap);

    /// <summary>
    /// 188 bytes and no template controls.
    /// </summary>
    private static readonly AfxClass s_remainPowerClass = new AfxClass("CDlgRemainPower", 188)
    {
        DoDataExchange = (o, dx) => RemainPowerDoDataExchange((CDlgRemainPower*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)RemainPowerGetMessageMap((CDlgRemainPower*)o),
    };

    internal static CDlgRemainPower* NewDlgRemainPower() => (CDlgRemainPower*)s_remainPowerClass.New();

    internal static AFX_MSGMAP* RemainPowerGetThisMessageMap() => MessageMap(ref s_remainPowerMessageMap);

    /// <summary>
    /// Same size (308) and control (1006) as CDlgSetPicturePath below, which also overrides
    /// PreTranslateMessage.
    /// </summary>
    private static readonly AfxClass s_saveJpgPathClass = new AfxClass("CDlgSaveJpgPath", 308, 1006)
    {
        DoDataExchange = (o, dx) => SaveJpgPathDoDataExchange((CDlgSaveJpgPath*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)SaveJpgPathGetMessageMap((CDlgSaveJpgPath*)o),
    };

    internal static CDlgSaveJpgPath* NewDlgSaveJpgPath() => (CDlgSaveJpgPath*)s_saveJpgPathClass.New();

    internal static AFX_MSGMAP* SaveJpgPathGetThisMessageMap() => MessageMap(ref s_saveJpgPathMessageMap);

    /// <summary>
    /// 308 bytes with control 1104, the same as CDlgSetNetInfo.
    /// </summary>
    private static readonly AfxClass s_selectDeviceClass = new AfxClass("CDlgSelectDevice", 308, 1104)
    {
        DoDataExchange = (o, dx) => SelectDeviceDoDataExchange((CDlgSelectDevice*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)SelectDeviceGetMessageMap((CDlgSelectDevice*)o),
    };

    internal static CDlgSelectDevice* NewDlgSelectDevice() => (CDlgSelectDevice*)s_selectDeviceClass.New();

    internal static AFX_MSGMAP* SelectDeviceGetThisMessageMap() => MessageMap(ref s_selectDeviceMessageMap);

    private static readonly AfxClass s_setNetInfoClass = new AfxClass("CDlgSetNetInfo", 308, 1104)
    {
        DoDataExchange = (o, dx) => SetNetInfoDoDataExchange((CDlgSetNetInfo*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => SetNetInfoPreTranslateMessage((CDlgSetNetInfo*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)SetNetInfoGetMessageMap((CDlgSetNetInfo*)o),
    };

    internal static CDlgSetNetInfo* NewDlgSetNetInfo() => (CDlgSetNetInfo*)s_setNetInfoClass.New();

    internal static AFX_MSGMAP* SetNetInfoGetThisMessageMap() => MessageMap(ref s_setNetInfoMessageMap);

    private static readonly AfxClass s_setPicturePathClass = new AfxClass("CDlgSetPicturePath", 308, 1006)
    {
        DoDataExchange = (o, dx) => SetPicturePathDoDataExchange((CDlgSetPicturePath*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => SetPicturePathPreTranslateMessage((CDlgSetPicturePath*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)SetPicturePathGetMessageMap((CDlgSetPicturePath*)o),
    };

    internal static CDlgSetPicturePath* NewDlgSetPicturePath() => (CDlgSetPicturePath*)s_setPicturePathClass.New();

    internal static AFX_MSGMAP* SetPicturePathGetThisMessageMap() => MessageMap(ref s_setPicturePathMessageMap);

    /// <summary>
    /// Enter in the picture path dialog: accepts it as OK does. No field is shown that keeps the
    /// path, so only the dialog's end is seen.
    /// </summary>
    internal static void SetPicturePathOnEnter(CDlgSetPicturePath* pThis) => EndDialog((CDialog*)pThis, 1);

    /// <summary>
    /// 704 bytes. The four IDs match the sensor editor's humidity edits (1051, 1052) and
    /// temperature edits (1045, 1046). OnOK is overridden here and in no other entry of this file.
    /// </summary>
    private static readonly AfxClass s_setSensorLimitClass = new AfxClass("CDlgSetSensorLimit", 704, 1051, 1052, 1045, 1046)
    {
        DoDataExchange = (o, dx) => SetSensorLimitDoDataExchange((CDlgSetSensorLimit*)o, (CDataExchange*)dx),
        OnInitDialog = o => SetSensorLimitOnInitDialog((CDlgSetSensorLimit*)o),
        OnOK = o => SetSensorLimitOnOK((CDlgSetSensorLimit*)o),
        PreTranslateMessage = (o, m) => SetSensorLimitPreTranslateMessage((CDlgSetSensorLimit*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)SetSensorLimitGetMessageMap((CDlgSetSensorLimit*)o),
    };

    /// <summary>CDlgSetSensorLimit::CDlgSetSensorLimit: the four limit strings at +188 to +200.</summary>
    internal static CDlgSetSensorLimit* NewDlgSetSensorLimit()
    {
        var dlg = (CDlgSetSensorLimit*)s_setSensorLimitClass.New();
        // Four passes at offsets 188, 192, 196 and 200, one pointer-wide CString each.
        for (int offset = 188; offset <= 200; offset += 4)
        {
            CStringConstruct((ATL.CStringW*)((byte*)dlg + offset));
        }
        return dlg;
    }

    internal static AFX_MSGMAP* SetSensorLimitGetThisMessageMap() => MessageMap(ref s_setSensorLimitMessageMap);

    /// <summary>
    /// OK: the four edits (humidity max and min, temperature max and min, as
    /// SetSensorLimitOnInitDialog fills them) become the doubles at +208 to +232 that
    /// SetSensorLimitGetLimits returns, and the dialog ends.
    /// </summary>
    internal static void SetSensorLimitOnOK(CDlgSetSensorLimit* pThis)
    {
        // Edit i sits at +240+116i and its double at +208+8i: i = 0 reads the edit at +240 into
        // +208, and i = 3 reads +588 into +232. Since 588 + 116 = 704 is the class size, the last
        // edit ends the object.
        for (int i = 0; i < 4; i++)
        {
            *(double*)((byte*)pThis + 208 + 8 * i) = TextToDouble(GetWindowText((CWnd*)((byte*)pThis + 240 + 116 * i)));
        }
        // The dialog ends with 1 (IDOK) only after all four values are stored, so a caller that
        // sees IDOK can read them.
        EndDialog((CDialog*)pThis, 1);
    }

    /// <summary>
    /// 1416 bytes with ten template controls. It shares seven IDs with CDlgSetSensorNameNoclose:
    /// 1010, 1037, 1038, 1051, 1052, 1045 and 1046.
    /// </summary>
    private static readonly AfxClass s_setSensorNameClass = new AfxClass("CDlgSetSensorName", 1416, 1010, 1037, 1038, 1051, 1052, 1045, 1046, 1059, 1104, 1130)
    {
        DoDataExchange = (o, dx) => SetSensorNameDoDataExchange((CDlgSetSensorName*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => SetSensorNamePreTranslateMessage((CDlgSetSensorName*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)SetSensorNameGetMessageMap((CDlgSetSensorName*)o),
    };

    internal static CDlgSetSensorName* NewDlgSetSensorName() => (CDlgSetSensorName*)s_setSensorNameClass.New();

    /// <summary>
    /// 1 is WM_CREATE: lParam points to the CREATESTRUCT, and the handler's result goes back
    /// unchanged; a result of -1 makes Windows abandon the window.
    /// </summary>
    internal static AFX_MSGMAP* SetSensorNameGetThisMessageMap() => MessageMap(ref s_setSensorNameMessageMap, On(1u, (o, w, l) => SetSensorNameOnCreate((CDlgSetSensorName*)o, (tagCREATESTRUCTW*)l)));

    /// <summary>
    /// 3280 bytes; after the seven shared IDs it has 1059, 1060 and 1061.
    /// </summary>
    private static readonly AfxClass s_setSensorNameNocloseClass = new AfxClass("CDlgSetSensorNameNoclose", 3280, 1010, 1037, 1038, 1051, 1052, 1045, 1046, 1059, 1060, 1061)
    {
        DoDataExchange = (o, dx) => SetSensorNameNocloseDoDataExchange((CDlgSetSensorNameNoclose*)o, (CDataExchange*)dx),
        OnInitDialog = o => SetSensorNameNocloseOnInitDialog((CDlgSetSensorNameNoclose*)o),
        GetMessageMap = o => (IntPtr)SetSensorNameNocloseGetMessageMap((CDlgSetSensorNameNoclose*)o),
    };

    /// <summary>CDlgSetSensorNameNoclose::CDlgSetSensorNameNoclose: the name string at +188.</summary>
    internal static CDlgSetSensorNameNoclose* NewDlgSetSensorNameNoclose()
    {
        var dlg = (CDlgSetSensorNameNoclose*)s_setSensorNameNocloseClass.New();
        // Only +188 is constructed here; the rest of the object stays as New returns it.
        CStringConstruct((ATL.CStringW*)((byte*)dlg + 188));
        return dlg;
    }

    /// <summary>
    /// WM_CREATE is routed the same way as in CDlgSetSensorName.
    /// </summary>
    internal static AFX_MSGMAP* SetSensorNameNocloseGetThisMessageMap() => MessageMap(ref s_setSensorNameNocloseMessageMap, On(1u, (o, w, l) => SetSensorNameNocloseOnCreate((CDlgSetSensorNameNoclose*)o, (tagCREATESTRUCTW*)l)));

    /// <summary>
    /// 556 bytes, with five IDs from 1019 to 1023.
    /// </summary>
    private static readonly AfxClass s_showModeClass = new AfxClass("CDlgShowMode", 556, 1019, 1020, 1021, 1022, 1023)
    {
        DoDataExchange = (o, dx) => ShowModeDoDataExchange((CDlgShowMode*)o, (CDataExchange*)dx),
        OnInitDialog = o => ShowModeOnInitDialog((CDlgShowMode*)o),
        PreTranslateMessage = (o, m) => ShowModePreTranslateMessage((CDlgShowMode*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)ShowModeGetMessageMap((CDlgShowMode*)o),
    };

    internal static CDlgShowMode* NewDlgShowMode() => (CDlgShowMode*)s_showModeClass.New();

    /// <summary>
    /// Only the two radios get command entries; IDs 1021 to 1023 have none here.
    /// </summary>
    internal static AFX_MSGMAP* ShowModeGetThisMessageMap() => MessageMap(ref s_showModeMessageMap,
        OnCommand(1019, o => ShowModeOnBnClickedFirstRadio((CDlgShowMode*)o)),
        OnCommand(1020, o => ShowModeOnBnClickedSecondRadio((CDlgShowMode*)o)));

    /// <summary>
    /// Shows the mode set by ShowModeSetModeAndTime: mode 0 checks radio 1019 and hides the three combo boxes; a
    /// mode n above 0 checks radio 1020, shows them and selects item n - 1 of the first. The first
    /// commit does not show what the combo boxes list, nor how the time appears.
    /// </summary>
    internal static void ShowModeInitControls(CDlgShowMode* pThis)
    {
        int mode = ShowModeGetMode(pThis);
        // Exactly one radio ends up checked: mode 0 checks 1019, and mode 2 checks 1020.
        DC_WFS200C_AP_PC.Module1.SetCheck((CButton*)GetDlgItem((CWnd*)pThis, 1019), mode == 0 ? 1 : 0);
        DC_WFS200C_AP_PC.Module1.SetCheck((CButton*)GetDlgItem((CWnd*)pThis, 1020), mode == 0 ? 0 : 1);
        // Three passes at offsets 208, 324 and 440, each a 116-byte combo-box object. The value
        // passed is 0 for mode 0 and 5 otherwise, the ShowWindow codes SW_HIDE and SW_SHOW.
        for (int offset = 208; offset <= 440; offset += 116)
        {
            hxo((CWnd*)((byte*)pThis + offset), mode == 0 ? 0 : 5);
        }
        // A negative mode checks radio 1020 and passes 5 above, but selects nothing, since only
        // modes above 0 reach this call.
        if (mode > 0)
        {
            // Only the first combo box, at +208, is set; mode 3 selects item 2.
            ComboBoxSetCurSel((CComboBox*)((byte*)pThis + 208), mode - 1);
        }
    }

    /// <summary>
    /// 200 bytes; the owner pointer at +196 fills its last four bytes.
    /// </summary>
    private static readonly AfxClass s_showSdzClass = new AfxClass("CDlgShowSdz", 200)
    {
        DoDataExchange = (o, dx) => ShowSdzDoDataExchange((CDlgShowSdz*)o, (CDataExchange*)dx),
        OnInitDialog = o => ShowSdzOnInitDialog((CDlgShowSdz*)o),
        PreTranslateMessage = (o, m) => ShowSdzPreTranslateMessage((CDlgShowSdz*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)ShowSdzGetMessageMap((CDlgShowSdz*)o),
    };

    /// <summary>CDlgShowSdz::CDlgShowSdz(pParent): the owner it reports to is kept at +196.</summary>
    internal static CDlgShowSdz* NewDlgShowSdz(CWnd* pParent)
    {
        var dlg = (CDlgShowSdz*)s_showSdzClass.New();
        *(int*)((byte*)dlg + 196) = (int)pParent;
        return dlg;
    }

    internal static AFX_MSGMAP* ShowSdzGetThisMessageMap() => MessageMap(ref s_showSdzMessageMap);

    /// <summary>
    /// Placeholder 1056 takes the top half and 1055 the bottom. OnInitDialog reads 1056 as the
    /// temperature chart and 1055 as the humidity chart, so temperature sits above humidity, as in
    /// the main dialog.
    /// </summary>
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
        // Each list root is followed by its curve root: the list at +224 pairs with the curve at
        // +228, and +232 with +236. CreateRootA builds the PointPairList roots and CreateRootB the
        // LineItem roots.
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
        // This must come first: the chart sites read at +348 and +464 come from this base
        // initialisation.
        DialogExOnInitDialog((CDialog*)dlg);
        var humidity = (ZedGraph.ZedGraphControl)enh((Microsoft.VisualC.MFC.CWinFormsControlSite*)*(int*)((byte*)dlg + 348));
        var temperature = (ZedGraph.ZedGraphControl)enh((Microsoft.VisualC.MFC.CWinFormsControlSite*)*(int*)((byte*)dlg + 464));
        ShowUpHumidityCurve(dlg, humidity);
        ShowUpTemperatureCurve(dlg, temperature);
        // Both charts are styled before LoadCurves adds their curves. AxisChange then recalculates
        // the axis ranges from the loaded points before Invalidate repaints them.
        LoadCurves(dlg);
        humidity.AxisChange();
        temperature.AxisChange();
        humidity.Invalidate();
        temperature.Invalidate();
        // Returning 1 lets Windows give focus to the default control.
        return 1;
    }

    /// <summary>
    /// 192 bytes, with no template controls.
    /// </summary>
    private static readonly AfxClass s_userCloseBackupClass = new AfxClass("CDlgUserCloseBackup", 192)
    {
        DoDataExchange = (o, dx) => UserCloseBackupDoDataExchange((CDlgUserCloseBackup*)o, (CDataExchange*)dx),
        PreTranslateMessage = (o, m) => UserCloseBackupPreTranslateMessage((CDlgUserCloseBackup*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)UserCloseBackupGetMessageMap((CDlgUserCloseBackup*)o),
    };

    internal static CDlgUserCloseBackup* NewDlgUserCloseBackup() => (CDlgUserCloseBackup*)s_userCloseBackupClass.New();

    internal static AFX_MSGMAP* UserCloseBackupGetThisMessageMap() => MessageMap(ref s_userCloseBackupMessageMap);

    /// <summary>
    /// 188 bytes and no template controls.
    /// </summary>
    private static readonly AfxClass s_warningDeleteDeviceClass = new AfxClass("CDlgWarningDeleteDevice", 188)
    {
        DoDataExchange = (o, dx) => WarningDeleteDeviceDoDataExchange((CDlgWarningDeleteDevice*)o, (CDataExchange*)dx),
        GetMessageMap = o => (IntPtr)WarningDeleteDeviceGetMessageMap((CDlgWarningDeleteDevice*)o),
    };

    internal static CDlgWarningDeleteDevice* NewDlgWarningDeleteDevice() => (CDlgWarningDeleteDevice*)s_warningDeleteDeviceClass.New();

    internal static AFX_MSGMAP* WarningDeleteDeviceGetThisMessageMap() => MessageMap(ref s_warningDeleteDeviceMessageMap);

    /// <summary>
    /// 188 bytes, DoDataExchange only, and no map.
    /// </summary>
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

    /// <summary>
    /// 116 bytes, the same size as each edit or combo-box object that the dialogs above embed at
    /// 116-byte steps.
    /// </summary>
    internal static CDoNotInputEdit* NewDoNotInputEdit() => (CDoNotInputEdit*)s_doNotInputEditClass.New();

    /// <summary>
    /// 258 is WM_CHAR: wParam is the character code, and lParam splits into the repeat count and
    /// the key flags.
    /// </summary>
    internal static AFX_MSGMAP* DoNotInputEditGetThisMessageMap() => MessageMap(ref s_doNotInputEditMessageMap, On(258u, (o, w, l) => { DoNotInputEditOnChar((CDoNotInputEdit*)o, w, (uint)l & 0xFFFF, (uint)l >> 16); return 0; }));

    /// <summary>
    /// 140 bytes; the last four, at +136, hold the row height.
    /// </summary>
    private static readonly AfxClass s_listCtrlExClass = new AfxClass("CListCtrlEx", 140)
    {
        PreTranslateMessage = (o, m) => ListCtrlExPreTranslateMessage((CListCtrlEx*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)ListCtrlExGetMessageMap((CListCtrlEx*)o),
    };

    /// <summary>CListCtrlEx::CListCtrlEx: the row height at +136, 0 for the list's own.</summary>
    internal static CListCtrlEx* NewListCtrlEx() => (CListCtrlEx*)s_listCtrlExClass.New();

    /// <summary>
    /// 513 is WM_LBUTTONDOWN; the point's coordinates are taken as signed 16-bit values, so points
    /// left of or above the client area come out negative. 44 is WM_MEASUREITEM, answered with 1 as
    /// handled. 131 is WM_NCCALCSIZE, whose wParam is passed on as the flag.
    /// </summary>
    internal static AFX_MSGMAP* ListCtrlExGetThisMessageMap() => MessageMap(ref s_listCtrlExMessageMap,
        On(513u, (o, w, l) => { ListCtrlExOnLButtonDown((CListCtrlEx*)o, w, new CPoint { x = (short)(l & 0xFFFF), y = (short)(l >> 16) }); return 0; }),
        On(44u, (o, w, l) => { ListCtrlExMeasureItem((CListCtrlEx*)o, (tagMEASUREITEMSTRUCT*)l); return 1; }),
        On(131u, (o, w, l) => { ListCtrlExOnNcCalcSize((CListCtrlEx*)o, (int)w, (tagNCCALCSIZE_PARAMS*)l); return 0; }));

    /// <summary>
    /// Built with no handlers, so the status bar's map adds none of its own.
    /// </summary>
    internal static AFX_MSGMAP* MyStatusBarCtrlGetThisMessageMap() => MessageMap(ref s_myStatusBarCtrlMessageMap);
}
