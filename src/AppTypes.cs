/*
 * The application's own native classes. All access is by byte offset, so each is an empty struct
 * that only names the pointer type; sizes and constructors live in App.cs, Dialogs.cs and
 * DC_WFS200C_AP_PC/Dialogs.cs.
 */
internal struct CAppForPo4851App { }
/// <summary>
/// Pointer type of the main dialog. Its class entry gives 1048 bytes. The chart sites sit at +996
/// (temperature) and +840 (humidity), the point-list arrays at +1004 and +848, and +32 holds the
/// window handle passed to GetClientRect.
/// </summary>
internal struct CAppForPo4851Dlg { }
internal struct CAboutDlg { }
internal struct CDlgAllErrorData { }
internal struct CDlgClearDataWarning { }
/// <summary>
/// Pointer type of the sensor editor, 3404 bytes: the address at +196, the port at +200 and four
/// coefficient doubles at +208 to +232.
/// </summary>
internal struct CDlgEditOneOfSensor { }
internal struct CDlgErrorDataZedGraph { }
internal struct CDlgFindWiFiSensor { }
internal struct CDlgGetIpAndConnect { }
internal struct CDlgMD5Failed { }
internal struct CDlgMailTestLog { }
internal struct CDlgNetLed { }
internal struct CDlgNetworkSettings { }
internal struct CDlgProgram { }
internal struct CDlgProgramSleep { }
internal struct CDlgProgress { }
internal struct CDlgRemainPower { }
internal struct CDlgSaveJpgPath { }
internal struct CDlgSelectDevice { }
internal struct CDlgSetNetInfo { }
internal struct CDlgSetPicturePath { }
internal struct CDlgSetSensorLimit { }
internal struct CDlgSetSensorName { }
internal struct CDlgSetSensorNameNoclose { }
internal struct CDlgShowMode { }
internal struct CDlgShowSdz { }
/// <summary>
/// Pointer type of the table chart dialog, 472 bytes: strings at +208 and +212, four roots at +224
/// to +236, and chart sites at +348 and +464.
/// </summary>
internal struct CDlgShowZedGraphForTable { }
internal struct CDlgUserCloseBackup { }
internal struct CDlgWarningDeleteDevice { }
internal struct CDoNotInputEdit { }
/// <summary>
/// 140 bytes; the field at +136 holds the row height.
/// </summary>
internal struct CListCtrlEx { }
internal struct CMyStatusBarCtrl { }
internal struct CButtonEx { }
internal struct CPicCtrl_WiFiSensor { }
internal struct CDev_Info_PciCtrl { }
internal struct CGlobalMember { }
internal struct CSensorInfo { }
internal struct CRxTxFlags { }
internal struct CSendMailInfo { }
internal struct MD5 { }
internal struct _StProgramUpdate { }
internal struct CRow_DB_WiFiSensor { }
internal struct CTable_WiFiSensorDB { }
internal struct CWiFiSensorDatabase { }
internal struct CValueBase_WiFiSensor { }
internal struct CValueInt_WiFiSensor { }
internal struct CValueDouble_WiFiSensor { }
internal struct CValueString_WiFiSensor { }
internal struct CWiFiSensorNetOpt { }
internal struct CZfSocketExt { }
internal struct CUdpReceiveData { }
