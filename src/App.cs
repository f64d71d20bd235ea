/*
 * The application object and its main dialog: the start (Main and the module initialisation it
 * runs), the app's InitInstance, the main dialog's class table entry, constructor, message map,
 * OnInitDialog and layout, and the copy of one sensor's points for the table charts. The main
 * dialog keeps its humidity points at +848 and its temperature points at +1004, each a CArray
 * of gcroot<PointPairList> with one list per sensor.
 */
using System;
using System.Windows.Forms;
using ZedGraph;

internal unsafe partial class Module1
{
    internal static CAppForPo4851Dlg* g_pDlgMain;
    internal static uint g_TcpRevCount;
    internal static bool g_bInitialized;
    private static CAppForPo4851App* s_theApp;
    private static AFX_MSGMAP* s_appMessageMap, s_dialogMessageMap;

    private static readonly AfxClass s_appClass = new AfxClass("CAppForPo4851App", 208)
    {
        GetMessageMap = o => (IntPtr)GetAppMessageMap((CAppForPo4851App*)o),
    };

    private static readonly AfxClass s_dialogClass = new AfxClass("CAppForPo4851Dlg", 1048, 1041, 1042)
    {
        Width = 1000,
        Height = 700,
        DoDataExchange = (o, dx) => DialogDoDataExchange((CAppForPo4851Dlg*)o, (CDataExchange*)dx),
        OnInitDialog = o => DialogOnInitDialog((CAppForPo4851Dlg*)o),
        PreTranslateMessage = (o, m) => DialogPreTranslateMessage((CAppForPo4851Dlg*)o, (tagMSG*)m),
        GetMessageMap = o => (IntPtr)GetDialogMessageMap((CAppForPo4851Dlg*)o),
        OnNotify = (o, w, l, r) => DialogOnNotify((CAppForPo4851Dlg*)o, w, l, (int*)r),
        WindowProc = (o, m, w, l) => DialogWindowProc((CAppForPo4851Dlg*)o, m, w, l),
    };

    [STAThread]
    internal static int Main()
    {
        RunInitializationAndFlag();
        RunStartupHandlers();
        InitAppInstance(s_theApp);
        return 0;
    }

    /// <summary>Managed MFC initialisation of the module.</summary>
    internal static void InitManagedModule() => _AfxInitManaged();

    /// <summary>Registers the release of the managed class factories at exit.</summary>
    internal static void RegisterClassFactoriesRelease() => RegisterReleaseAtExit();

    /// <summary>Constructs the one app object (theApp) and registers its destruction at exit.</summary>
    internal static void ConstructTheApp()
    {
        s_theApp = (CAppForPo4851App*)s_appClass.New();
        RegisterExitHandler();
    }

    /// <summary>Releases the managed class factories: this module registers none.</summary>
    internal static void ReleaseClassFactories() { }

    /// <summary>Destroys theApp.</summary>
    internal static void DestroyTheApp()
    {
        delete(s_theApp);
        s_theApp = null;
    }

    internal static AFX_MSGMAP* GetAppThisMessageMap() => MessageMap(ref s_appMessageMap);

    /// <summary>
    /// The app's start, run by InitAppInstance: the base initialisation, then the main dialog runs
    /// modal. Returns 0 so the app ends when the dialog closes.
    /// </summary>
    internal static int RunMainDialog(CAppForPo4851App* app)
    {
        CallAppBase(app);
        g_pDlgMain = NewAppDialog();
        DoModal((CDialog*)g_pDlgMain);
        return 0;
    }

    /// <summary>CAppForPo4851Dlg::CAppForPo4851Dlg.</summary>
    internal static CAppForPo4851Dlg* NewAppDialog() => (CAppForPo4851Dlg*)s_dialogClass.New();

    internal static AFX_MSGMAP* GetDialogThisMessageMap() => MessageMap(ref s_dialogMessageMap,
        On(5u, (o, w, l) => { DialogOnSize((CAppForPo4851Dlg*)o, w, l & 0xFFFF, l >> 16); return 0; }),
        On(532u, (o, w, l) => { DialogOnSizing((CAppForPo4851Dlg*)o, w, (tagRECT*)l); return 1; }),
        On(6u, (o, w, l) => { DialogOnActivate((CAppForPo4851Dlg*)o, w & 0xFFFF, (CWnd*)l, (int)(w >> 16)); return 0; }),
        On(7u, (o, w, l) => { DialogOnSetFocus((CAppForPo4851Dlg*)o, (CWnd*)(int)w); return 0; }),
        On(8u, (o, w, l) => { DialogOnKillFocus((CAppForPo4851Dlg*)o, (CWnd*)(int)w); return 0; }),
        On(132u, (o, w, l) => DialogOnNcHitTest((CAppForPo4851Dlg*)o, new CPoint { x = (short)(l & 0xFFFF), y = (short)(l >> 16) })),
        On(310u, (o, w, l) => DialogOnCtlColorMessage((CAppForPo4851Dlg*)o, (int)w, l, 4u)),
        On(512u, (o, w, l) => { DialogOnMouseMove((CAppForPo4851Dlg*)o, w, new CPoint { x = (short)(l & 0xFFFF), y = (short)(l >> 16) }); return 0; }));

    /// <summary>WM_CTLCOLORDLG: DialogOnCtlColor with a CDC for the device context.</summary>
    private static int DialogOnCtlColorMessage(CAppForPo4851Dlg* dlg, int hdc, int hWnd, uint nCtlColor)
    {
        var dc = (CDC*)@new(12);
        *(int*)((byte*)dc + 4) = *(int*)((byte*)dc + 8) = hdc;
        int brush = (int)DialogOnCtlColor(dlg, dc, (CWnd*)(*(int*)((byte*)dlg + 32) == hWnd ? (int)dlg : 0), nCtlColor);
        delete(dc);
        return brush;
    }

    /// <summary>
    /// CAppForPo4851Dlg::OnInitDialog: the base initialisation (which binds the controls and
    /// creates the two charts), then the temperature chart (site +996) and the humidity chart
    /// (site +840) are set up, the timers started and both charts drawn.
    /// </summary>
    internal static int DialogOnInitDialog(CAppForPo4851Dlg* dlg)
    {
        DialogExOnInitDialog((CDialog*)dlg);
        InitTemperatureGraph(dlg, (ZedGraphControl)enh((Microsoft.VisualC.MFC.CWinFormsControlSite*)*(int*)((byte*)dlg + 996)));
        InitHumidityGraph(dlg, (ZedGraphControl)enh((Microsoft.VisualC.MFC.CWinFormsControlSite*)*(int*)((byte*)dlg + 840)));
        StartTimers(dlg);
        RedrawGraphs(dlg);
        return 1;
    }

    /// <summary>
    /// Lays out the main dialog: the temperature chart over the upper half of the client area,
    /// the humidity chart over the lower half. Called on WM_SIZE and, with widthChanged set, on
    /// WM_SIZING when the width changes; both lay out the same way.
    /// </summary>
    internal static void LayoutGraphs(CAppForPo4851Dlg* a, int widthChanged)
    {
        var rect = stackalloc int[4];
        GetClientRect(*(int*)((byte*)a + 32), (tagRECT*)rect);
        var temperatureSite = (Microsoft.VisualC.MFC.CWinFormsControlSite*)*(int*)((byte*)a + 996);
        var humiditySite = (Microsoft.VisualC.MFC.CWinFormsControlSite*)*(int*)((byte*)a + 840);
        if (temperatureSite == null || humiditySite == null)
        {
            return;
        }
        enh(temperatureSite).SetBounds(0, 0, rect[2], rect[3] / 2);
        enh(humiditySite).SetBounds(0, rect[3] / 2, rect[2], rect[3] - rect[3] / 2);
    }

    /// <summary>
    /// Copies the points of sensor nIndex from the main dialog's humidity lists (+848) into
    /// humList and from its temperature lists (+1004) into tempList, those at or after the given
    /// time (an XDate on the X axis). Nothing shows what bFlags selects; it is
    /// not read.
    /// </summary>
    internal static void CopySensorPoints(CAppForPo4851Dlg* a, int nIndex, PointPairList humList, PointPairList tempList, ushort wYear, ushort wMonth, ushort wDay, ushort wHour, ushort wMinute, int bFlags)
    {
        double from = new XDate(wYear, wMonth, wDay, wHour, wMinute, 0).XLDate;
        CopyPointsFrom((CArray_gcroot_PointPairList*)((byte*)a + 848), nIndex, humList, from);
        CopyPointsFrom((CArray_gcroot_PointPairList*)((byte*)a + 1004), nIndex, tempList, from);
    }

    private static void CopyPointsFrom(CArray_gcroot_PointPairList* lists, int nIndex, PointPairList target, double from)
    {
        if (nIndex < 0 || nIndex >= PointListArrayGetSize(lists))
        {
            return;
        }
        foreach (PointPair point in RootAOperatorArrow(PointListArrayElementAt(lists, nIndex)))
        {
            if (point.X >= from)
            {
                target.Add(point.Clone());
            }
        }
    }

    // Members the main dialog calls whose work nothing shows: each does nothing.

    /// <summary>ThreadCheckReceiveData's check: nothing shows what it reads.</summary>
    internal static void CheckReceiveData(CAppForPo4851Dlg* a) { }

    /// <summary>DelayedThreadA's work: not shown.</summary>
    internal static void ekc(CAppForPo4851Dlg* a) { }

    /// <summary>DelayedThreadB's work: not shown.</summary>
    internal static void ejn(CAppForPo4851Dlg* a) { }

    /// <summary>Called by ejh when +384 is set: not shown.</summary>
    internal static void ejg(CAppForPo4851Dlg* a) { }

    /// <summary>Called by ejk: not shown.</summary>
    internal static void ejj(CAppForPo4851Dlg* a) { }
}
