/*
 * The dialogs whose functions stand in namespace DC_WFS200C_AP_PC: their class table entries,
 * constructors and message maps, and the handlers they call.
 */
using System;
using System.Globalization;

namespace DC_WFS200C_AP_PC
{
    internal unsafe partial class Module1
    {
        /// <summary>
        /// Each pointer is passed by reference to its dialog's MessageMap call below, together with
        /// that dialog's handlers. CDlgAllErrorData and CDlgErrorDataZedGraph get none, as their
        /// class entries set no GetMessageMap.
        /// </summary>
        private static AFX_MSGMAP* s_clearDataWarningMessageMap, s_editOneOfSensorMessageMap, s_findWiFiSensorMessageMap, s_getIpAndConnectMessageMap;

        /// <summary>
        /// 336 bytes and no template control IDs; only PreTranslateMessage is overridden.
        /// </summary>
        private static readonly AfxClass s_allErrorDataClass = new AfxClass("CDlgAllErrorData", 336)
        {
            PreTranslateMessage = (o, m) => PreTranslateMessage((CDlgAllErrorData*)o, (tagMSG*)m),
        };

        internal static CDlgAllErrorData* NewDlgAllErrorData() => (CDlgAllErrorData*)s_allErrorDataClass.New();

        private static readonly AfxClass s_clearDataWarningClass = new AfxClass("CDlgClearDataWarning", 188)
        {
            DoDataExchange = (o, dx) => DoDataExchange((CDlgClearDataWarning*)o, (CDataExchange*)dx),
            PreTranslateMessage = (o, m) => PreTranslateMessage((CDlgClearDataWarning*)o, (tagMSG*)m),
            GetMessageMap = o => (IntPtr)GetMessageMap((CDlgClearDataWarning*)o),
        };

        internal static CDlgClearDataWarning* NewDlgClearDataWarning() => (CDlgClearDataWarning*)s_clearDataWarningClass.New();

        internal static AFX_MSGMAP* GetClearDataWarningThisMessageMap() => MessageMap(ref s_clearDataWarningMessageMap);

        /// <summary>
        /// 3404 bytes. The IDs include the six edits that FillSensorEdits and ReadSensorEdits use:
        /// 1127, 1061, 1045, 1046, 1051 and 1052.
        /// </summary>
        private static readonly AfxClass s_editOneOfSensorClass = new AfxClass("CDlgEditOneOfSensor", 3404, 1010, 1026, 1016, 1051, 1052, 1045, 1046, 1127, 1061, 1110, 1128)
        {
            DoDataExchange = (o, dx) => DoDataExchange((CDlgEditOneOfSensor*)o, (CDataExchange*)dx),
            OnInitDialog = o => OnInitDialog((CDlgEditOneOfSensor*)o),
            PreTranslateMessage = (o, m) => PreTranslateMessage((CDlgEditOneOfSensor*)o, (tagMSG*)m),
            GetMessageMap = o => (IntPtr)GetMessageMap((CDlgEditOneOfSensor*)o),
        };

        internal static CDlgEditOneOfSensor* NewDlgEditOneOfSensor() => (CDlgEditOneOfSensor*)s_editOneOfSensorClass.New();

        /// <summary>
        /// 256 is WM_KEYDOWN: wParam is the key code, and lParam splits into the repeat count (low
        /// word) and the key flags (high word).
        /// </summary>
        internal static AFX_MSGMAP* GetEditOneOfSensorThisMessageMap() => MessageMap(ref s_editOneOfSensorMessageMap, On(256u, (o, w, l) => { OnKeyDown((CDlgEditOneOfSensor*)o, w, (uint)l & 0xFFFF, (uint)l >> 16); return 0; }));

        // The edits of one sensor's settings: the IP address control 1127 (+2940) shows +196, the
        // port edit 1061 (+3056) +200, the temperature edits 1045 and 1046 (+2708, +2824) Ta and
        // Tb at +208 and +216, the humidity edits 1051 and 1052 (+2476, +2592) Ha and Hb at +224
        // and +232.
        private static readonly int[] s_coefficientEdits = { 2708, 2824, 2476, 2592 };

        /// <summary>Fills the edits from the sensor's address, port and coefficients.</summary>
        internal static void FillSensorEdits(CDlgEditOneOfSensor* dialog)
        {
            byte* d = (byte*)dialog;
            // 1125 is IPM_SETADDRESS, which takes the packed address as its lParam. The control's
            // window handle is read at +32 of the control object at +2940, just as the dialog
            // keeps its own at +32.
            SendMessageW(*(int*)(d + 2940 + 32), 1125u, 0u, *(int*)(d + 196));
            // The port is written as plain invariant digits, so 502 gives "502" and
            // ReadSensorEdits can parse it back.
            SetControlText((CWnd*)(d + 3056), (*(int*)(d + 200)).ToString(CultureInfo.InvariantCulture));
            for (int i = 0; i < 4; i++)
            {
                // Index i pairs field +208+8i with edit s_coefficientEdits[i]: i = 0 puts Ta
                // (+208) into +2708, and i = 3 puts Hb (+232) into +2592. The invariant culture
                // keeps '.' as the decimal point, which TextToDouble expects.
                SetControlText((CWnd*)(d + s_coefficientEdits[i]), (*(double*)(d + 208 + 8 * i)).ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>Enter: the edits become the address, port and coefficients the getters return.</summary>
        internal static void ReadSensorEdits(CDlgEditOneOfSensor* dialog)
        {
            byte* d = (byte*)dialog;
            // 1126 is IPM_GETADDRESS. lParam is the address of the field at +196, so the control
            // writes the packed address straight into it.
            SendMessageW(*(int*)(d + 2940 + 32), 1126u, 0u, (int)(d + 196));
            *(int*)(d + 200) = (int)TextToDouble(GetWindowText((CWnd*)(d + 3056)));
            // This uses the same index pairing as FillSensorEdits, so each value returns to the
            // field it came from. The port above is truncated ("80.9" gives 80), and any edit
            // whose text does not start with a number gives 0.
            for (int i = 0; i < 4; i++)
            {
                *(double*)(d + 208 + 8 * i) = TextToDouble(GetWindowText((CWnd*)(d + s_coefficientEdits[i])));
            }
        }

        /// <summary>
        /// The 800 by 600 template is split into two 800 by 300 placeholders, 1054 on top and 1053
        /// below.
        /// </summary>
        private static readonly AfxClass s_errorDataZedGraphClass = new AfxClass("CDlgErrorDataZedGraph", 464)
        {
            Width = 800,
            Height = 600,
            Placeholders = { [1054] = new System.Drawing.Rectangle(0, 0, 800, 300), [1053] = new System.Drawing.Rectangle(0, 300, 800, 300) },
            DoDataExchange = (o, dx) => DoDataExchange((CDlgErrorDataZedGraph*)o, (CDataExchange*)dx),
            OnInitDialog = o => OnInitDialog((CDlgErrorDataZedGraph*)o),
            PreTranslateMessage = (o, m) => PreTranslateMessage((CDlgErrorDataZedGraph*)o, (tagMSG*)m),
        };

        /// <summary>CDlgErrorDataZedGraph::CDlgErrorDataZedGraph: the data path string at +208.</summary>
        internal static CDlgErrorDataZedGraph* NewDlgErrorDataZedGraph()
        {
            var dialog = (CDlgErrorDataZedGraph*)s_errorDataZedGraphClass.New();
            // The CString at +208 is constructed in place on the object that New returns, before
            // the dialog is handed back.
            CStringConstruct((ATL.CStringW*)((byte*)dialog + 208));
            return dialog;
        }

        /// <summary>Loads the error data into the charts: nothing shows the file at +208 it reads.</summary>
        internal static void LoadErrorData(CDlgErrorDataZedGraph* dialog) { }

        /// <summary>
        /// 308 bytes; 1106 is the result list, whose object sits at +192.
        /// </summary>
        private static readonly AfxClass s_findWiFiSensorClass = new AfxClass("CDlgFindWiFiSensor", 308, 1106)
        {
            DoDataExchange = (o, dx) => DoDataExchange((CDlgFindWiFiSensor*)o, (CDataExchange*)dx),
            OnInitDialog = o => OnInitDialog((CDlgFindWiFiSensor*)o),
            GetMessageMap = o => (IntPtr)GetMessageMap((CDlgFindWiFiSensor*)o),
        };

        internal static CDlgFindWiFiSensor* NewDlgFindWiFiSensor() => (CDlgFindWiFiSensor*)s_findWiFiSensorClass.New();

        internal static AFX_MSGMAP* GetFindWiFiSensorThisMessageMap() => MessageMap(ref s_findWiFiSensorMessageMap);

        /// <summary>Empties the result list (1106, +192) and gives it one item per result set by SetListData.</summary>
        internal static void FillResultList(CDlgFindWiFiSensor* dialog)
        {
            // +188 holds a pointer to a CArray of int results. When it is null the loop condition
            // fails at once and the list stays empty.
            CArray_int* results = (CArray_int*)*(int*)((byte*)dialog + 188);
            DeleteAllItems((CListCtrl*)((byte*)dialog + 192));
            for (int i = 0; results != null && i < IntArrayGetSize(results); i++)
            {
                // Items go in at index i in order, with no text, so item i stands for result i
                // when SetResultItemData runs.
                ListCtrlInsertItem((CListCtrl*)((byte*)dialog + 192), 0u, i, null, 0u, 0u, 0, 0);
            }
        }

        /// <summary>Attaches each result to its item as the item's data.</summary>
        internal static void SetResultItemData(CDlgFindWiFiSensor* dialog)
        {
            // Relies on FillResultList having created one item per result; both walk the same
            // array at +188.
            CArray_int* results = (CArray_int*)*(int*)((byte*)dialog + 188);
            for (int i = 0; results != null && i < IntArrayGetSize(results); i++)
            {
                // Each int is cast to uint, so a negative result such as -1 is stored as
                // 4294967295.
                AddListItem((CListCtrl*)((byte*)dialog + 192), i, (uint)*IntArrayElementAt(results, i));
            }
        }

        /// <summary>
        /// 440 bytes, with controls 1117 and 1163.
        /// </summary>
        private static readonly AfxClass s_getIpAndConnectClass = new AfxClass("CDlgGetIpAndConnect", 440, 1117, 1163)
        {
            DoDataExchange = (o, dx) => DoDataExchange((CDlgGetIpAndConnect*)o, (CDataExchange*)dx),
            PreTranslateMessage = (o, m) => PreTranslateMessage((CDlgGetIpAndConnect*)o, (tagMSG*)m),
            GetMessageMap = o => (IntPtr)GetMessageMap((CDlgGetIpAndConnect*)o),
        };

        internal static CDlgGetIpAndConnect* NewDlgGetIpAndConnect() => (CDlgGetIpAndConnect*)s_getIpAndConnectClass.New();

        /// <summary>
        /// 5 is WM_SIZE: wParam is the size type, and lParam holds the width in its low word and
        /// the height in its high word. 16 is WM_CLOSE.
        /// </summary>
        internal static AFX_MSGMAP* GetGetIpAndConnectThisMessageMap() => MessageMap(ref s_getIpAndConnectMessageMap,
            On(5u, (o, w, l) => { OnSize((CDlgGetIpAndConnect*)o, w, l & 0xFFFF, l >> 16); return 0; }),
            On(16u, (o, w, l) => { OnClose((CDlgGetIpAndConnect*)o); return 0; }));
    }
}
