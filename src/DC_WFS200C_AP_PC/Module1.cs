/*
 * Runs the dialogs of the sensor tool as static functions that take a raw pointer to an MFC dialog
 * object and read or write its members at fixed byte offsets. Each dialog follows the same
 * pattern: DoDataExchange binds control IDs to member controls, OnInitDialog runs the base
 * initialization and then its set-up helpers, and PreTranslateMessage filters keys before passing
 * other messages to hyw. Small wrappers send Win32 list-view, edit and button messages straight to
 * a control's window handle, which every control here keeps 32 bytes into its object. The
 * error-data dialog hosts humidity and temperature ZedGraph charts whose time axes are built from
 * the hour and minute stored by SetDataToGraphPaneHumidity. The last group handles an array of
 * CRxTxFlags pointers: bounds-checked access, range removal and archive serialization.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZedGraph;

namespace DC_WFS200C_AP_PC 
{
    internal partial class Module1
    {
        // CDlgAllErrorData

        // Keeps the latest record time seen so far
        internal static unsafe void UpdateLatestTime(CDlgAllErrorData* dialog, ushort wYear, ushort wMonth, ushort wDay, ushort wHour, ushort wMinute, ushort wSecond)
        {
            // The latest time is six consecutive ushorts at +208 of the dialog: year, month, day,
            // hour, minute and second, indexed 0 to 5 here.
            ushort* latest = (ushort*)((byte*)dialog + 208);

            // Fields are compared from the year downwards. At the first field that is larger, that
            // field and every lower one are overwritten, and the higher fields are already equal.
            // For example, if the stored time is month 5 day 10 hour 8, a same-year record at
            // month 5 day 12 hour 1 updates day, hour, minute and second. A record equal to or
            // earlier than the stored time changes nothing.
            if (wYear > latest[0])
            {
                latest[0] = wYear;
                latest[1] = wMonth;
                latest[2] = wDay;
                latest[3] = wHour;
                latest[4] = wMinute;
                latest[5] = wSecond;
            }
            else if (wYear == latest[0])
            {
                if (wMonth > latest[1])
                {
                    latest[1] = wMonth;
                    latest[2] = wDay;
                    latest[3] = wHour;
                    latest[4] = wMinute;
                    latest[5] = wSecond;
                }
                else if (wMonth == latest[1])
                {
                    if (wDay > latest[2])
                    {
                        latest[2] = wDay;
                        latest[3] = wHour;
                        latest[4] = wMinute;
                        latest[5] = wSecond;
                    }
                    else if (wDay == latest[2])
                    {
                        if (wHour > latest[3])
                        {
                            latest[3] = wHour;
                            latest[4] = wMinute;
                            latest[5] = wSecond;
                        }
                        else if (wHour == latest[3])
                        {
                            if (wMinute > latest[4])
                            {
                                latest[4] = wMinute;
                                latest[5] = wSecond;
                            }
                            else if (wMinute == latest[4] && wSecond > latest[5])
                            {
                                latest[5] = wSecond;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties the list whose window handle is at +252 and sets the flag at +188 to 1, which
        /// IsCleared reports back.
        /// </summary>
        internal static unsafe void ClearErrorList(CDlgAllErrorData* dialog)
        {
            // LVM_DELETEALLITEMS
            SendMessageW((HWND__*)*(int*)((byte*)dialog + 252), 4105u, 0u, 0);
            *(int*)((byte*)dialog + 188) = 1;
        }

        /// <summary>
        /// Returns the flag that ClearErrorList sets to 1; no code here sets it back to 0.
        /// </summary>
        internal static unsafe int IsCleared(CDlgAllErrorData* dialog)
        {
            return *(int*)((byte*)dialog + 188);
        }

        internal static unsafe int PreTranslateMessage(CDlgAllErrorData* dialog, tagMSG* pMsg)
        {
            // In the MSG structure the message is at +4 and wParam, the virtual-key code, at +8.
            // Returning 1 marks the message as handled, so the dialog never receives it. Enter
            // (13) and Esc (27) therefore cannot trigger the default OK or Cancel, and
            // WM_SYSKEYDOWN (260) with VK_F4 (115) cannot close the dialog. All other messages go
            // on to hyw.
            uint message = *(uint*)((byte*)pMsg + 4);
            if (message == 256u) // WM_KEYDOWN
            {
                uint key = *(uint*)((byte*)pMsg + 8);
                if (key == 13u || key == 27u) // 屏蔽回车和Esc关闭窗口
                {
                    return 1;
                }
            }
            else if (message == 260u && *(int*)((byte*)pMsg + 8) == 115) // 屏蔽Alt + F4关闭窗口
            {
                return 1;
            }

            return hyw((CDialogEx*)dialog, pMsg);
        }

        /// <summary>
        /// Stores nIndex at +192; nothing in this file reads it back.
        /// </summary>
        internal static unsafe void SetIndex(CDlgAllErrorData* dialog, int nIndex)
        {
            *(int*)((byte*)dialog + 192) = nIndex;
        }

        /// <summary>
        /// The list's window handle is at +32, as for every control wrapper in this file; the
        /// list-view's own return value is passed back.
        /// </summary>
        internal static unsafe int DeleteAllItems(CListCtrl* list)
        {
            // LVM_DELETEALLITEMS
            return SendMessageW((HWND__*)*(int*)((byte*)list + 32), 4105u, 0u, 0);
        }

        // CDlgClearDataWarning

        internal static unsafe CRuntimeClass* GetClearDataWarningBaseClass()
        {
            // Every dialog's base-class getter in this file returns the same iac result.
            return iac();
        }

        /// <summary>
        /// No controls are bound, so data exchange does nothing for this dialog.
        /// </summary>
        internal static unsafe void DoDataExchange(CDlgClearDataWarning* dialog, CDataExchange* pDX)
        {
        }

        internal static unsafe AFX_MSGMAP* GetMessageMap(CDlgClearDataWarning* dialog)
        {
            return GetClearDataWarningThisMessageMap();
        }

        internal static unsafe int PreTranslateMessage(CDlgClearDataWarning* dialog, tagMSG* pMsg)
        {
            // Same filter as the error-list dialog: Enter, Esc and Alt+F4 are swallowed and
            // everything else goes to hyw.
            uint message = *(uint*)((byte*)pMsg + 4);
            if (message == 256u) // WM_KEYDOWN
            {
                uint key = *(uint*)((byte*)pMsg + 8);
                if (key == 13u || key == 27u)
                    return 1;                // Do not process further
            }
            else if (message == 260u && *(int*)((byte*)pMsg + 8) == 115) // WM_SYSKEYDOWN, VK_F4
            {
                return 1;                // Do not process further
            }

            return hyw((CDialogEx*)dialog, pMsg);
        }

        // CDlgEditOneOfSensor

        internal static unsafe CRuntimeClass* GetEditOneOfSensorBaseClass()
        {
            return iac();
        }

        internal static unsafe void DoDataExchange(CDlgEditOneOfSensor* dialog, CDataExchange* pDX)
        {
            // Each call binds the dialog item with the given ID to the control member at the given
            // offset, so IDs and offsets must stay paired with the object's layout. The member at
            // +256, ID 1010, is the edit that ResetFirstEditCaret works on.
            DDX_Control(pDX, 1010, (CWnd*)((byte*)dialog + 256));
            DDX_Control(pDX, 1026, (CWnd*)((byte*)dialog + 372));
            DDX_Control(pDX, 1016, (CWnd*)((byte*)dialog + 2360));
            DDX_Control(pDX, 1051, (CWnd*)((byte*)dialog + 2476));
            DDX_Control(pDX, 1052, (CWnd*)((byte*)dialog + 2592));
            DDX_Control(pDX, 1045, (CWnd*)((byte*)dialog + 2708));
            DDX_Control(pDX, 1046, (CWnd*)((byte*)dialog + 2824));
            DDX_Control(pDX, 1127, (CWnd*)((byte*)dialog + 2940));
            DDX_Control(pDX, 1061, (CWnd*)((byte*)dialog + 3056));
            DDX_Control(pDX, 1110, (CWnd*)((byte*)dialog + 3172));
            DDX_Control(pDX, 1128, (CWnd*)((byte*)dialog + 3288));
        }

        internal static unsafe AFX_MSGMAP* GetMessageMap(CDlgEditOneOfSensor* dialog)
        {
            return GetEditOneOfSensorThisMessageMap();
        }

        internal static unsafe int OnInitDialog(CDlgEditOneOfSensor* dialog)
        {
            // Base initialization through DialogExOnInitDialog runs before FillSensorEdits. Returning 1 lets the framework give
            // focus to the first control.
            DialogExOnInitDialog((CDialog*)dialog);
            FillSensorEdits(dialog);
            return 1;
        }

        /// <summary>
        /// The stored address is a raw 32-bit value at +196, and the port follows it as an int at
        /// +200.
        /// </summary>
        internal static unsafe uint GetIpAddr(CDlgEditOneOfSensor* dialog)
        {
            return *(uint*)((byte*)dialog + 196);
        }

        internal static unsafe int GetPortNum(CDlgEditOneOfSensor* dialog)
        {
            return *(int*)((byte*)dialog + 200);
        }

        internal static unsafe void OnKeyDown(CDlgEditOneOfSensor* dialog, uint nChar, uint nRepCnt, uint nFlags)
        {
            hzf((CWnd*)dialog);
        }

        internal static unsafe int PreTranslateMessage(CDlgEditOneOfSensor* dialog, tagMSG* pMsg)
        {
            uint message = *(uint*)((byte*)pMsg + 4);
            if (message == 256u) // WM_KEYDOWN
            {
                uint key = *(uint*)((byte*)pMsg + 8);
                if (key == 13u) // Enter
                {
                    // Enter runs ReadSensorEdits instead of reaching the default button, then returns 1 so the
                    // dialog stays open.
                    ReadSensorEdits(dialog);
                    return 1;
                }
                if (key == 27u) // Esc
                {
                    return 1;
                }
            }
            else if (message == 260u && *(int*)((byte*)pMsg + 8) == 115) // WM_SYSKEYDOWN, VK_F4
            {
                return 1;
            }

            return hyw((CDialogEx*)dialog, pMsg);
        }

        /// <summary>
        /// The four new values are consecutive doubles at +208, +216, +224 and +232, read in that
        /// order by GetNewTa, GetNewTb, GetNewHa and GetNewHb.
        /// </summary>
        internal static unsafe double GetNewTa(CDlgEditOneOfSensor* dialog)
        {
            return *(double*)((byte*)dialog + 208);
        }

        internal static unsafe double GetNewTb(CDlgEditOneOfSensor* dialog)
        {
            return *(double*)((byte*)dialog + 216);
        }

        internal static unsafe double GetNewHa(CDlgEditOneOfSensor* dialog)
        {
            return *(double*)((byte*)dialog + 224);
        }

        internal static unsafe double GetNewHb(CDlgEditOneOfSensor* dialog)
        {
            return *(double*)((byte*)dialog + 232);
        }

        internal static unsafe void ResetFirstEditCaret(CDlgEditOneOfSensor* dialog)
        {
            // +256 is the first bound edit and +32 inside it is its window handle. EM_SETSEL with
            // start 0 and end 0 puts the caret at the start with nothing selected, and
            // EM_SCROLLCARET then scrolls that start into view.
            HWND__* hWnd = (HWND__*)*(int*)((byte*)dialog + 256 + 32);
            SendMessageW(hWnd, 177u, 0u, 0);  // EM_SETSEL
            SendMessageW(hWnd, 183u, 0u, 0);  // EM_SCROLLCARET
        }

        internal static unsafe void SetSel(CEdit* edit, int nStartChar, int nEndChar, int bNoScroll)
        {
            HWND__* hWnd = (HWND__*)*(int*)((byte*)edit + 32);
            SendMessageW(hWnd, 177u, (uint)nStartChar, nEndChar);  // EM_SETSEL
            // A zero bNoScroll scrolls the caret into view after selecting; any nonzero value
            // leaves the scroll position as it is.
            if (bNoScroll == 0)
            {
                SendMessageW(hWnd, 183u, 0u, 0);  // EM_SCROLLCARET
            }
        }

        internal static unsafe void OnKeyDown(CWnd* window, uint nChar, uint nRepCnt, uint nFlags)
        {
            hzf(window);
        }

        /// <summary>
        /// Returns the check state sent back by BM_GETCHECK: 0 unchecked, 1 checked, 2
        /// indeterminate.
        /// </summary>
        internal static unsafe int GetCheck(CButton* button)
        {
            // BM_GETCHECK
            return SendMessageW((HWND__*)*(int*)((byte*)button + 32), 240u, 0u, 0);
        }

        /// <summary>
        /// Reads the colour held at +1904 in the button object directly instead of querying the
        /// window.
        /// </summary>
        internal static unsafe uint GetColor(CMFCColorButton* button)
        {
            return *(uint*)((byte*)button + 1904);
        }

        /// <summary>
        /// A nonzero bReadOnly makes the edit read-only and zero makes it editable; the result is
        /// nonzero on success.
        /// </summary>
        internal static unsafe int SetReadOnly(CEdit* edit, int bReadOnly)
        {
            // EM_SETREADONLY
            return SendMessageW((HWND__*)*(int*)((byte*)edit + 32), 207u, (uint)bReadOnly, 0);
        }

        internal static unsafe void SetCheck(CButton* button, int nCheck)
        {
            // BM_SETCHECK
            SendMessageW((HWND__*)*(int*)((byte*)button + 32), 241u, (uint)nCheck, 0);
        }

        // CDlgErrorDataZedGraph

        internal static unsafe CRuntimeClass* GetErrorDataZedGraphBaseClass()
        {
            return iac();
        }

        internal static unsafe void DoDataExchange(CDlgErrorDataZedGraph* dialog, CDataExchange* pDX)
        {
            // The humidity host is at +232 and the temperature host at +348. A host is created
            // only when it has no window handle yet and GetControlUnknown also returns null. CreateManagedControl then gets the
            // item ID and the int at +4 of pDX, and a zero result raises
            // AfxThrowNotSupportedException.
            Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl* humidityCtl = (Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl*)((byte*)dialog + 232);
            if ((HWND__*)*(int*)((byte*)humidityCtl + 32) == null && GetControlUnknown((CWnd*)humidityCtl) == null && CreateManagedControl(humidityCtl, 0u, 1053, *(int*)((byte*)pDX + 4)) == 0)
            {
                AfxThrowNotSupportedException();
            }

            Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl* temperatureCtl = (Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl*)((byte*)dialog + 348);
            if ((HWND__*)*(int*)((byte*)temperatureCtl + 32) == null && GetControlUnknown((CWnd*)temperatureCtl) == null && CreateManagedControl(temperatureCtl, 0u, 1054, *(int*)((byte*)pDX + 4)) == 0)
            {
                AfxThrowNotSupportedException();
            }
        }

        // Site offsets of the humidity (340) and temperature (456) graph controls
        private static unsafe ZedGraphControl GetGraphControl(CDlgErrorDataZedGraph* dialog, int siteOffset)
        {
            // Each chart's site pointer lives 108 bytes into its host control (232 + 108 = 340,
            // 348 + 108 = 456). A null site gives a null result, and every caller here uses the
            // result directly, so the site must be set first.
            Microsoft.VisualC.MFC.CWinFormsControlSite* site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)*(int*)((byte*)dialog + siteOffset);
            ZedGraphControl control = null;
            if (site != null)
            {
                control = (ZedGraphControl)enh(site);
            }
            return control;
        }

        internal static unsafe int OnInitDialog(CDlgErrorDataZedGraph* dialog)
        {
            // Base initialization runs first. The graphs are then styled, the time axes are set
            // from the stored hour and minute, and LoadErrorData runs, all before any redraw.
            DialogExOnInitDialog((CDialog*)dialog);

            InitHumidityGraph(dialog, GetGraphControl(dialog, 340));
            InitTemperatureGraph(dialog, GetGraphControl(dialog, 456));
            SetTimeAxes(dialog);
            LoadErrorData(dialog);

            // AxisChange recalculates the axes once all scale settings are in place, and
            // Invalidate then repaints. The humidity chart is reached through WinFormsControlGetControl on its host at
            // +232, the temperature chart through its site.
            WinFormsControlGetControl((Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl*)((byte*)dialog + 232)).AxisChange();
            GetGraphControl(dialog, 340).Invalidate();

            GetGraphControl(dialog, 456).AxisChange();
            GetGraphControl(dialog, 456).Invalidate();

            WndInvalidate((CWnd*)((byte*)dialog + 232), 0);
            WndInvalidate((CWnd*)((byte*)dialog + 348), 0);
            return 1;
        }

        internal static unsafe void InitHumidityGraph(CDlgErrorDataZedGraph* dialog, ZedGraphControl pUpHumidityCtl)
        {
            // The pane comes from the passed control, but the interaction settings below go to the
            // control at site offset 340. Callers must therefore pass that same control, as
            // OnInitDialog does.
            GraphPane myPane = pUpHumidityCtl.GraphPane;
            SetCommonPaneStyle(dialog, myPane);
            SetHumidityScale(dialog, myPane);

            // Context menu, cursor values, wheel zoom and mouse-button zoom are all turned off, so
            // the chart cannot be zoomed.
            GetGraphControl(dialog, 340).IsShowContextMenu = false;
            GetGraphControl(dialog, 340).IsShowCursorValues = false;
            GetGraphControl(dialog, 340).ZoomStepFraction = 0.0;
            GetGraphControl(dialog, 340).IsEnableWheelZoom = false;
            GetGraphControl(dialog, 340).ZoomButtons = MouseButtons.None;
            GetGraphControl(dialog, 340).ZoomButtons2 = MouseButtons.None;
        }

        internal static unsafe void InitTemperatureGraph(CDlgErrorDataZedGraph* dialog, ZedGraphControl pUpRemperatureCtl)
        {
            // As with humidity, the pane comes from the argument while the settings below go to
            // the control at site offset 456.
            GraphPane myPane1 = pUpRemperatureCtl.GraphPane;
            SetCommonPaneStyle(dialog, myPane1);
            SetTemperatureScale(dialog, myPane1);

            GetGraphControl(dialog, 456).IsShowContextMenu = false;
            GetGraphControl(dialog, 456).IsShowCursorValues = false;
            GetGraphControl(dialog, 456).ZoomStepFraction = 0.0;
            GetGraphControl(dialog, 456).IsEnableWheelZoom = false;
            GetGraphControl(dialog, 456).ZoomButtons = MouseButtons.None;
            GetGraphControl(dialog, 456).ZoomButtons2 = MouseButtons.None;
        }

        internal static unsafe void SetCommonPaneStyle(CDlgErrorDataZedGraph* dialog, GraphPane myPane)
        {
            // Only the primary X and Y axes are drawn.
            myPane.Y2Axis.IsVisible = false;
            myPane.X2Axis.IsVisible = false;

            // Show the Y (value/major) axis grid lines
            myPane.YAxis.MajorGrid.IsVisible = true;

            // No legend
            myPane.Legend.IsVisible = false;

            // 只往内部显示大小刻度
            myPane.XAxis.MajorTic.IsInside = true;
            myPane.XAxis.MajorTic.IsOutside = false;
            myPane.XAxis.MajorTic.IsOpposite = false;
            myPane.XAxis.MinorTic.IsInside = true;
            myPane.XAxis.MinorTic.IsOutside = false;
            myPane.XAxis.MinorTic.IsOpposite = false;

            myPane.YAxis.MajorTic.IsInside = true;
            myPane.YAxis.MajorTic.IsOutside = false;
            myPane.YAxis.MajorTic.IsOpposite = false;
            myPane.YAxis.MinorTic.IsInside = true;
            myPane.YAxis.MinorTic.IsOutside = false;
            myPane.YAxis.MinorTic.IsOpposite = false;

            // Set the font size of scale
            myPane.XAxis.Scale.FontSpec.Size = 20;
            myPane.YAxis.Scale.FontSpec.Size = 20;

            // The chart frame is hidden, so the inward tics and the Y grid mark the plot area.
            myPane.Chart.Border.IsVisible = false;
        }

        internal static unsafe void SetTemperatureScale(CDlgErrorDataZedGraph* dialog, GraphPane myPane)
        {
            // Set the titles and axis labels
            myPane.Title.Text = "Temperature";
            myPane.YAxis.Title.Text = "Temperature(unit：℃)";

            // With Min -40, Max 80 and MajorStep 20, labelled tics fall at -40, -20, 0, 20, 40, 60
            // and 80, with a minor tic every 5 degrees, three between each pair of labels.
            myPane.YAxis.Scale.Min = -40;
            myPane.YAxis.Scale.Max = 80;
            myPane.YAxis.Scale.MajorStep = 20;
            myPane.YAxis.Scale.MinorStep = 5;
        }

        internal static unsafe void SetHumidityScale(CDlgErrorDataZedGraph* dialog, GraphPane myPane)
        {
            // Set the titles and axis labels
            myPane.Title.Text = "Humidity";
            myPane.YAxis.Title.Text = "Humidity(unit：%)";

            // 0 to 100 in steps of 20 gives six labelled tics, with minor tics every 5.
            myPane.YAxis.Scale.Min = 0;
            myPane.YAxis.Scale.Max = 100;
            myPane.YAxis.Scale.MajorStep = 20;
            myPane.YAxis.Scale.MinorStep = 5;
        }

        internal static unsafe void SetTimeAxes(CDlgErrorDataZedGraph* dialog)
        {
            GraphPane pane1 = GetGraphControl(dialog, 340).GraphPane;
            GraphPane pane2 = GetGraphControl(dialog, 456).GraphPane;

            // Hour and minute come from +200 and +204, the fields filled by
            // SetDataToGraphPaneHumidity, so they must be set before OnInitDialog calls this.
            uint m_ulHour = *(uint*)((byte*)dialog + 200);
            uint m_ulMinute = *(uint*)((byte*)dialog + 204);

            // 设置时间轴为时间类型
            pane1.XAxis.Title.Text = "Time(unit:Minute)";
            // On a Date axis ZedGraph measures X in days. MajorStep 1 with MajorUnit Minute labels
            // every minute as HH:mm, and MinorStep 20 with MinorUnit Second adds a minor tic every
            // 20 seconds.
            pane1.XAxis.Type = AxisType.Date;
            pane1.XAxis.Scale.Format = "HH:mm";
            pane1.XAxis.Scale.MajorUnit = DateUnit.Minute;
            pane1.XAxis.Scale.MinorUnit = DateUnit.Second;
            pane1.XAxis.Scale.MajorStep = 1;
            pane1.XAxis.Scale.MinorStep = 20;

            // Min is the time of day as a fraction of a day, lowered by 0.0000001 day, which is
            // under 0.01 s. Max adds 0.0034722 day, which is 5 / 1440, so the window spans five
            // minutes. For hour 14 and minute 30: 14/24 + 30/1440 = 0.6041667, so the axis runs
            // from just before 14:30 to 14:35.
            pane1.XAxis.Scale.Min = m_ulHour * (1.0 / 24) + 0 + m_ulMinute * (1.0 / (60 * 24)) - 0.0000001;
            pane1.XAxis.Scale.Max = pane1.XAxis.Scale.Min + 0.0034722222222222225;

            // The temperature pane gets the identical time window, so both charts line up minute
            // for minute.
            pane2.XAxis.Title.Text = "Time(unit:Minute)";
            pane2.XAxis.Type = AxisType.Date;
            pane2.XAxis.Scale.Format = "HH:mm";
            pane2.XAxis.Scale.MajorUnit = DateUnit.Minute;
            pane2.XAxis.Scale.MinorUnit = DateUnit.Second;
            pane2.XAxis.Scale.MajorStep = 1;
            pane2.XAxis.Scale.MinorStep = 20;

            pane2.XAxis.Scale.Min = m_ulHour * (1.0 / 24) + 0 + m_ulMinute * (1.0 / (60 * 24)) - 0.0000001;
            pane2.XAxis.Scale.Max = pane2.XAxis.Scale.Min + 0.0034722222222222225;
        }

        internal static unsafe void SetDataToGraphPaneHumidity(CDlgErrorDataZedGraph* dialog, ATL.CStringW* strPath, uint dwColor, uint ulYear, uint ulMonth, uint ulDay, uint ulHour, uint ulMinute)
        {
            // CStringAssign copies strPath into the member at +208. The year, month, day, hour and minute go
            // to +188 through +204, and the colour goes to +212. In this file only the hour and
            // minute are read back, by SetTimeAxes.
            CStringAssign((ATL.CStringW*)((byte*)dialog + 208), strPath);
            *(uint*)((byte*)dialog + 188) = ulYear;
            *(uint*)((byte*)dialog + 192) = ulMonth;
            *(uint*)((byte*)dialog + 196) = ulDay;
            *(uint*)((byte*)dialog + 200) = ulHour;
            *(uint*)((byte*)dialog + 204) = ulMinute;
            *(uint*)((byte*)dialog + 212) = dwColor;
        }

        internal static unsafe int PreTranslateMessage(CDlgErrorDataZedGraph* dialog, tagMSG* pMsg)
        {
            uint message = *(uint*)((byte*)pMsg + 4);
            // Mouse-wheel messages are dropped for the whole dialog, so the wheel cannot scroll or
            // zoom the charts. The key filtering that follows matches the other dialogs.
            if (message == 522u) // WM_MOUSEWHEEL
            {
                return 1;
            }

            if (message == 256u) // WM_KEYDOWN
            {
                uint key = *(uint*)((byte*)pMsg + 8);
                if (key == 13u || key == 27u) // 屏蔽回车和Esc关闭窗口
                {
                    return 1;
                }
            }
            else if (message == 260u && *(int*)((byte*)pMsg + 8) == 115) // 屏蔽Alt + F4关闭窗口
            {
                return 1;
            }

            return hyw((CDialogEx*)dialog, pMsg);
        }

        [System.Security.SecurityCritical]
        [System.Diagnostics.DebuggerStepThrough]
        internal static unsafe gcroot_PointPairList* AssignPointList(gcroot_PointPairList* holder, PointPairList t)
        {
            // The first 32-bit int at holder is taken as a GCHandle value. Setting Target points
            // that handle at t, and the handle no longer refers to the object it held before. Only
            // 32 bits are read, so the handle value must fit in an int.
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
            handle.Target = t;
            return holder;
        }

        [System.Diagnostics.DebuggerStepThrough]
        [System.Security.SecurityCritical]
        internal static unsafe gcroot_LineItem* AssignLineItem(gcroot_LineItem* holder, LineItem t)
        {
            // Same as AssignPointList, but the handle is pointed at a LineItem.
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
            handle.Target = t;
            return holder;
        }

        // CDlgFindWiFiSensor

        internal static unsafe CRuntimeClass* GetFindWiFiSensorBaseClass()
        {
            return iac();
        }

        internal static unsafe void DoDataExchange(CDlgFindWiFiSensor* dialog, CDataExchange* pDX)
        {
            // Binds the list with ID 1106 to the member at +192.
            DDX_Control(pDX, 1106, (CWnd*)((byte*)dialog + 192));
        }

        internal static unsafe AFX_MSGMAP* GetMessageMap(CDlgFindWiFiSensor* dialog)
        {
            return GetFindWiFiSensorThisMessageMap();
        }

        internal static unsafe int OnInitDialog(CDlgFindWiFiSensor* dialog)
        {
            // Base initialization comes first, then FillResultList and SetResultItemData in that order.
            DialogExOnInitDialog((CDialog*)dialog);
            FillResultList(dialog);
            SetResultItemData(dialog);
            return 1;
        }

        /// <summary>
        /// Only the pointer is kept at +188, so the list it points to must outlive its use by this
        /// dialog.
        /// </summary>
        internal static unsafe void SetListData(CDlgFindWiFiSensor* dialog, CArray_int* m_pListResult)
        {
            *(int*)((byte*)dialog + 188) = (int)m_pListResult;
        }

        /// <summary>
        /// Inserts an item at nItem with mask 4 (LVIF_PARAM), so only dwData is set, as the item's
        /// lParam, and no text. The value ListCtrlSetItem returns is passed back.
        /// </summary>
        internal static unsafe int AddListItem(CListCtrl* pList, int nItem, uint dwData)
        {
            // LVIF_PARAM
            return ListCtrlSetItem(pList, nItem, 0, 4u, 0, 0, 0u, 0u, (int)dwData);
        }

        internal static unsafe int GetNextSelectedItem(CListCtrl* pList, __POSITION** pos)
        {
            // A position is the item index plus one, so 0 means there are no more items. Example
            // with items 2 and 5 selected: the first position is 3. This call returns 2 and sets
            // pos to 6. The next call returns 5, searches after 5, gets -1 and sets pos to 0,
            // which ends the loop.
            uint nOldPos = (uint)((int)*pos - 1);
            HWND__* hWnd = (HWND__*)*(int*)((byte*)pList + 32);
            // LVM_GETNEXTITEM, LVNI_SELECTED
            *pos = (__POSITION*)(SendMessageW(hWnd, 4108u, nOldPos, 2) + 1);
            return (int)nOldPos;
        }

        /// <summary>
        /// Only the low 16 bits of nFlags are passed as lParam. The result is the next matching
        /// index, or -1 when there is none.
        /// </summary>
        internal static unsafe int GetNextItem(CListCtrl* pList, int nItem, int nFlags)
        {
            // LVM_GETNEXTITEM
            return SendMessageW((HWND__*)*(int*)((byte*)pList + 32), 4108u, (uint)nItem, (ushort)nFlags);
        }

        /// <summary>
        /// Starting from -1 (uint.MaxValue) searches from the first item. With nothing selected,
        /// the -1 result becomes position 0.
        /// </summary>
        internal static unsafe __POSITION* GetFirstSelectedItemPosition(CListCtrl* pList)
        {
            // LVM_GETNEXTITEM from -1, LVNI_SELECTED
            return (__POSITION*)(SendMessageW((HWND__*)*(int*)((byte*)pList + 32), 4108u, uint.MaxValue, 2) + 1);
        }

        // CDlgGetIpAndConnect

        internal static unsafe CRuntimeClass* GetGetIpAndConnectBaseClass()
        {
            return iac();
        }

        internal static unsafe void DoDataExchange(CDlgGetIpAndConnect* dialog, CDataExchange* pDX)
        {
            // Binds ID 1117 to the member at +208 and ID 1163 to the member at +324, which
            // SetReadOnlyCheckItemState later uses.
            DDX_Control(pDX, 1117, (CWnd*)((byte*)dialog + 208));
            DDX_Control(pDX, 1163, (CWnd*)((byte*)dialog + 324));
        }

        internal static unsafe AFX_MSGMAP* GetMessageMap(CDlgGetIpAndConnect* dialog)
        {
            return GetGetIpAndConnectThisMessageMap();
        }

        internal static unsafe int PreTranslateMessage(CDlgGetIpAndConnect* dialog, tagMSG* pMsg)
        {
            uint message = *(uint*)((byte*)pMsg + 4);
            if (message == 256u) // WM_KEYDOWN
            {
                uint key = *(uint*)((byte*)pMsg + 8);
                if (key == 13u || key == 27u)
                    return 1;                // Do not process further
            }
            else if (message == 260u && *(int*)((byte*)pMsg + 8) == 115) // WM_SYSKEYDOWN, VK_F4
            {
                return 1;                // Do not process further
            }

            return hyw((CDialogEx*)dialog, pMsg);
        }

        /// <summary>
        /// nType, cx and cy are ignored; only hzf runs.
        /// </summary>
        internal static unsafe void OnSize(CDlgGetIpAndConnect* dialog, uint nType, int cx, int cy)
        {
            hzf((CWnd*)dialog);
        }

        internal static unsafe void* DeleteRxTxFlags(CRxTxFlags* flags, uint deleteFlags)
        {
            // Bit 0 of deleteFlags decides whether the object's memory is freed. The same pointer
            // is returned either way, and nothing else is released because DestroyRxTxFlags is
            // empty.
            if ((deleteFlags & 1u) != 0u)
            {
                delete((void*)flags);
            }
            return (void*)flags;
        }

        internal static unsafe void OnClose(CDlgGetIpAndConnect* dialog)
        {
            // Stop sending the broadcast IP
            *(int*)((byte*)g_pDlgMain + 420) = 0;
            // The int at +420 of g_pDlgMain is cleared before Sleep(1) briefly gives up the time
            // slice, and only then does hzf run.
            Sleep(1u);
            hzf((CWnd*)dialog);
        }

        /// <summary>
        /// Zeroes the two ints at offsets 0 and 4 and returns the same pointer, so the object can
        /// be used right after allocation.
        /// </summary>
        internal static unsafe CRxTxFlags* InitRxTxFlags(CRxTxFlags* flags)
        {
            *(int*)flags = 0;
            *(int*)((byte*)flags + 4) = 0;
            return flags;
        }

        internal static unsafe void DestroyRxTxFlags(CRxTxFlags* flags)
        {
        }

        internal static unsafe void SetReadOnlyCheckItemState(CDlgGetIpAndConnect* dialog, int bFlags)
        {
            // +324 is the control bound to ID 1163 in DoDataExchange.
            hxo(GetDlgItem((CWnd*)dialog, GetDlgCtrlID((CWnd*)((byte*)dialog + 324))), bFlags);
        }

        // Array of CRxTxFlags pointers

        internal static unsafe int GetCount(CArray_CRxTxFlags_p* array)
        {
            // The element count is the int at +8; the element buffer pointer is at +4.
            return *(int*)((byte*)array + 8);
        }

        internal static unsafe CRxTxFlags** ElementAt(CArray_CRxTxFlags_p* array, int nIndex)
        {
            // Any index outside 0 to count-1, negatives included, raises
            // AfxThrowInvalidArgException. A valid index returns the address of that 4-byte
            // pointer slot, so the caller can read or replace the element in place.
            if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
            {
                return (CRxTxFlags**)(nIndex * 4 + *(int*)((byte*)array + 4));
            }

            AfxThrowInvalidArgException();
            return null;
        }

        internal static unsafe void RemoveAt(CArray_CRxTxFlags_p* array, int nIndex, int nCount)
        {
            int nEnd = nIndex + nCount;
            int count = *(int*)((byte*)array + 8);
            // The nEnd < nIndex and nEnd < nCount tests catch an int overflow in nIndex + nCount,
            // which would otherwise pass the nEnd > count test.
            if (nIndex < 0 || nCount < 0 || nEnd > count || nEnd < nIndex || nEnd < nCount)
            {
                AfxThrowInvalidArgException();
                return;
            }

            // just remove a range
            int nMoveCount = count - nEnd;
            // Elements after the range shift down, 4 bytes each. Example: count 5, nIndex 1,
            // nCount 2 gives nEnd 3 and nMoveCount 2, so elements 3 and 4 move into slots 1 and 2
            // and the count drops to 3. Removed pointers are only dropped, not deleted, and the
            // buffer keeps its size.
            if (nMoveCount != 0)
            {
                byte* data = (byte*)*(int*)((byte*)array + 4);
                uint size = (uint)(nMoveCount * 4);
                int error = memmove_s(data + nIndex * 4, size, data + nEnd * 4, size);
                if (error != 0 && error != 80) // STRUNCATE counts as success
                {
                    if (error == 12) // ENOMEM
                    {
                        AfxThrowMemoryException();
                    }
                    // Every failing code other than 12 and 80 ends here with an invalid-argument
                    // exception.
                    AfxThrowInvalidArgException();
                }
            }

            *(int*)((byte*)array + 8) -= nCount;
        }

        internal static unsafe void Serialize(CArray_CRxTxFlags_p* array, CArchive* ar)
        {
            // Bit 0 of the int at +24 of the archive selects the direction. When it is clear, the
            // element count is written with ArchiveWriteCount. When it is set, a length is read with ArchiveReadCount and
            // passed to ArraySetSize with -1.
            if ((*(int*)((byte*)ar + 24) & 1) == 0)
            {
                ArchiveWriteCount(ar, *(uint*)((byte*)array + 8));
            }
            else
            {
                uint nLen = ArchiveReadCount(ar);
                ArraySetSize(array, (int)nLen, -1);
            }

            // The buffer pointer and count are read after the branch, so SerializeRxTxFlagsElements sees any change ArraySetSize
            // made to them.
            SerializeRxTxFlagsElements(ar, (CRxTxFlags**)*(int*)((byte*)array + 4), *(int*)((byte*)array + 8));
        }
    }
}
