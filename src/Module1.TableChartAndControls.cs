/*
 * Hosts two ZedGraph WinForms charts inside an MFC dialog, one for humidity and one for
 * temperature. The dialog stores curve parameters with SetCurveInfo, and LoadCurves later turns
 * them into points. The dialog creates its chart controls in DoDataExchange, the ShowUp routines
 * style each pane, and LoadCurves attaches fresh point lists that CopySensorPoints fills from the
 * main dialog. Helpers for list controls, button arrays, device contexts, string-owning structs
 * and MD5 hashing work directly on fixed byte offsets into the native objects. Several dialogs
 * share the same keystroke filter, so Enter, Escape and Alt+F4 do not close them.
 */
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

internal partial class Module1
{
    /// <summary>
    /// Creates each hosted chart only when its wrapper has no window yet and GetControlUnknown
    /// finds no existing control, so repeated data exchange does not create it twice.
    /// </summary>
    internal static unsafe void ShowZedGraphForTableDoDataExchange(CDlgShowZedGraphForTable* A_0, CDataExchange* pDX)
    {
        // The first wrapper sits at offset 240 and gets control ID 1055; a nonzero int at its
        // offset 32 means the window already exists.
        Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl* ptr = (Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl*)((nint)A_0 + 240);
        if (*(int*)((nint)ptr + 32) == 0)
        {
            CWnd* ptr2 = GetControlUnknown((CWnd*)ptr);
            if (ptr2 == null)
            {
                // The int at pDX+4 is passed as the parent for the new control; a zero result
                // aborts the exchange with a not-supported exception.
                if (CreateManagedControl(ptr, 0u, 1055, *(int*)((nint)pDX + 4)) == 0)
                {
                    AfxThrowNotSupportedException();
                }
            }
        }
        // The second wrapper starts 116 bytes after the first (offset 356) and gets ID 1056. The
        // site pointers read later at 348 and 464 lie 108 bytes into these two wrappers.
        Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl* ptr3 = (Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl*)((nint)ptr + 116);
        if (*(int*)((nint)ptr3 + 32) == 0)
        {
            CWnd* ptr4 = GetControlUnknown((CWnd*)ptr3);
            if (ptr4 == null)
            {
                if (CreateManagedControl(ptr3, 0u, 1056, *(int*)((nint)pDX + 4)) == 0)
                {
                    AfxThrowNotSupportedException();
                }
            }
        }
    }

    /// <summary>
    /// Styles the pane of the control passed in, then turns off the context menu, cursor value
    /// tooltips and mouse zooming. Those interaction flags go to the control behind the site
    /// pointer at offset 348, not to pUpHumidityCtl. If that site pointer is zero the control stays
    /// null and the property assignment throws.
    /// </summary>
    internal static unsafe void ShowUpHumidityCurve(CDlgShowZedGraphForTable* A_0, ZedGraphControl pUpHumidityCtl)
    {
        GraphPane graphPane = pUpHumidityCtl.GraphPane;
        SetupCommonPane(A_0, graphPane);
        SetupHumidityPane(A_0, graphPane);
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 348));
        Control? control = null;
        if (ptr != null)
        {
            control = enh(ptr);
        }
        ((ZedGraphControl)control).IsShowContextMenu = false;
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr2 = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 348));
        Control? control2 = null;
        if (ptr2 != null)
        {
            control2 = enh(ptr2);
        }
        ((ZedGraphControl)control2).IsShowCursorValues = false;
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr3 = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 348));
        Control? control3 = null;
        if (ptr3 != null)
        {
            control3 = enh(ptr3);
        }
        ((ZedGraphControl)control3).ZoomStepFraction = 0.0;
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr4 = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 348));
        Control? control4 = null;
        if (ptr4 != null)
        {
            control4 = enh(ptr4);
        }
        ((ZedGraphControl)control4).ZoomButtons = MouseButtons.None;
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr5 = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 348));
        Control? control5 = null;
        if (ptr5 != null)
        {
            control5 = enh(ptr5);
        }
        ((ZedGraphControl)control5).ZoomButtons2 = MouseButtons.None;
    }

    /// <summary>
    /// Same steps as ShowUpHumidityCurve, with the temperature scale and the control behind the
    /// site pointer at offset 464.
    /// </summary>
    internal static unsafe void ShowUpTemperatureCurve(CDlgShowZedGraphForTable* A_0, ZedGraphControl pUpRemperatureCtl)
    {
        GraphPane graphPane = pUpRemperatureCtl.GraphPane;
        SetupCommonPane(A_0, graphPane);
        SetupTemperaturePane(A_0, graphPane);
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 464));
        Control? control = null;
        if (ptr != null)
        {
            control = enh(ptr);
        }
        ((ZedGraphControl)control).IsShowContextMenu = false;
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr2 = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 464));
        Control? control2 = null;
        if (ptr2 != null)
        {
            control2 = enh(ptr2);
        }
        ((ZedGraphControl)control2).IsShowCursorValues = false;
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr3 = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 464));
        Control? control3 = null;
        if (ptr3 != null)
        {
            control3 = enh(ptr3);
        }
        ((ZedGraphControl)control3).ZoomStepFraction = 0.0;
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr4 = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 464));
        Control? control4 = null;
        if (ptr4 != null)
        {
            control4 = enh(ptr4);
        }
        ((ZedGraphControl)control4).ZoomButtons = MouseButtons.None;
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr5 = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 464));
        Control? control5 = null;
        if (ptr5 != null)
        {
            control5 = enh(ptr5);
        }
        ((ZedGraphControl)control5).ZoomButtons2 = MouseButtons.None;
    }

    /// <summary>
    /// Common look for both charts: only the primary X and Y axes are shown, and there is no legend
    /// and no chart border. Y major grid lines are on, tick marks point inward on the axis side
    /// only, and scale labels use size 20. Call this before the pane-specific setup, which
    /// overrides only the title and Y scale.
    /// </summary>
    internal static unsafe void SetupCommonPane(CDlgShowZedGraphForTable* A_0, GraphPane myPane)
    {
        ((Axis)myPane.Y2Axis).IsVisible = false;
        ((Axis)myPane.X2Axis).IsVisible = false;
        ((MinorGrid)((Axis)myPane.YAxis).MajorGrid).IsVisible = true;
        ((PaneBase)myPane).Legend.IsVisible = false;
        ((MinorTic)((Axis)myPane.XAxis).MajorTic).IsInside = true;
        ((MinorTic)((Axis)myPane.XAxis).MajorTic).IsOutside = false;
        ((MinorTic)((Axis)myPane.XAxis).MajorTic).IsOpposite = false;
        ((Axis)myPane.XAxis).MinorTic.IsInside = true;
        ((Axis)myPane.XAxis).MinorTic.IsOutside = false;
        ((Axis)myPane.XAxis).MinorTic.IsOpposite = false;
        ((MinorTic)((Axis)myPane.YAxis).MajorTic).IsInside = true;
        ((MinorTic)((Axis)myPane.YAxis).MajorTic).IsOutside = false;
        ((MinorTic)((Axis)myPane.YAxis).MajorTic).IsOpposite = false;
        ((Axis)myPane.YAxis).MinorTic.IsInside = true;
        ((Axis)myPane.YAxis).MinorTic.IsOutside = false;
        ((Axis)myPane.YAxis).MinorTic.IsOpposite = false;
        ((Axis)myPane.XAxis).Scale.FontSpec.Size = 20f;
        ((Axis)myPane.YAxis).Scale.FontSpec.Size = 20f;
        ((LineBase)myPane.Chart.Border).IsVisible = false;
    }

    /// <summary>
    /// Fixed Y range of -40 to 80 with a major step of 20 gives seven labels: -40, -20, 0, 20, 40,
    /// 60, 80. A minor step of 5 puts three minor ticks between each pair of labels.
    /// </summary>
    internal static unsafe void SetupTemperaturePane(CDlgShowZedGraphForTable* A_0, GraphPane myPane)
    {
        ((PaneBase)myPane).Title.Text = "Temperature";
        ((ZedGraph.Label)((Axis)myPane.YAxis).Title).Text = "Temperature(unit：℃)";
        ((Axis)myPane.YAxis).Scale.Min = -40.0;
        ((Axis)myPane.YAxis).Scale.Max = 80.0;
        ((Axis)myPane.YAxis).Scale.MajorStep = 20.0;
        ((Axis)myPane.YAxis).Scale.MinorStep = 5.0;
    }

    /// <summary>
    /// Fixed Y range of 0 to 100 with a major step of 20 gives six labels, 0 through 100, and minor
    /// ticks every 5.
    /// </summary>
    internal static unsafe void SetupHumidityPane(CDlgShowZedGraphForTable* A_0, GraphPane myPane)
    {
        ((PaneBase)myPane).Title.Text = "Humidity";
        ((ZedGraph.Label)((Axis)myPane.YAxis).Title).Text = "Humidity(unit：%)";
        ((Axis)myPane.YAxis).Scale.Min = 0.0;
        ((Axis)myPane.YAxis).Scale.Max = 100.0;
        ((Axis)myPane.YAxis).Scale.MajorStep = 20.0;
        ((Axis)myPane.YAxis).Scale.MinorStep = 5.0;
    }

    /// <summary>
    /// Only stores values into the dialog's fields, at offsets 188–220. LoadCurves reads the index,
    /// color and time parts back from these same offsets, so this must run before LoadCurves.
    /// </summary>
    internal static unsafe void SetCurveInfo(CDlgShowZedGraphForTable* A_0, int nIndex, ATL.CStringW* strName, ATL.CStringW* strPath, uint dwColor, uint ulYear, uint ulMonth, uint ulDay, uint ulHour, uint ulMinute)
    {
        CStringAssign((ATL.CStringW*)((nint)A_0 + 212), strName);
        CStringAssign((ATL.CStringW*)((nint)A_0 + 208), strPath);
        *(int*)((nint)A_0 + 188) = (int)ulYear;
        *(int*)((nint)A_0 + 192) = (int)ulMonth;
        *(int*)((nint)A_0 + 196) = (int)ulDay;
        *(int*)((nint)A_0 + 200) = (int)ulHour;
        *(int*)((nint)A_0 + 204) = (int)ulMinute;
        *(int*)((nint)A_0 + 220) = (int)dwColor;
        *(int*)((nint)A_0 + 216) = nIndex;
    }

    /// <summary>
    /// Replaces both point lists with empty ones and adds one diamond-marked curve to each chart.
    /// It then asks the main dialog to fill the lists. Because each curve holds the list object
    /// itself, points added after AddCurve appear in that curve.
    /// </summary>
    internal static unsafe void LoadCurves(CDlgShowZedGraphForTable* A_0)
    {
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 348));
        Control? control = null;
        if (ptr != null)
        {
            control = enh(ptr);
        }
        GraphPane graphPane = ((ZedGraphControl)control).GraphPane;
        Microsoft.VisualC.MFC.CWinFormsControlSite* ptr2 = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)A_0 + 464));
        Control? control2 = null;
        if (ptr2 != null)
        {
            control2 = enh(ptr2);
        }
        GraphPane graphPane2 = ((ZedGraphControl)control2).GraphPane;
        // Offsets 224 and 232 each hold a managed reference to a point list; assigning new lists
        // drops any points from an earlier load.
        DC_WFS200C_AP_PC.Module1.AssignPointList((gcroot_PointPairList*)((nint)A_0 + 224), new PointPairList());
        DC_WFS200C_AP_PC.Module1.AssignPointList((gcroot_PointPairList*)((nint)A_0 + 232), new PointPairList());
        // The curve label is not visible while the legend stays hidden, as SetupCommonPane sets
        // it.
        string text = "123";
        uint num = (uint)(*(int*)((nint)A_0 + 220));
        // The color int is read as R in the low byte, G in the next byte and B in the third byte
        // (offset 222). For example, 0x00FF8000 gives R=0x00, G=0x80, B=0xFF.
        System.Drawing.Color color = Color.FromArgb((int)(byte)num, (int)(byte)((ushort)num >>> 8), (int)(*(byte*)((nint)A_0 + 222)));
        // The pane behind site 348 (the one ShowUpHumidityCurve configures) draws the list at 232;
        // its line item is kept at offset 236.
        DC_WFS200C_AP_PC.Module1.AssignLineItem((gcroot_LineItem*)((nint)A_0 + 236), graphPane.AddCurve(text, (IPointList)RootAToPointList((gcroot_PointPairList*)((nint)A_0 + 232)), color, SymbolType.Diamond));
        uint num2 = (uint)(*(int*)((nint)A_0 + 220));
        System.Drawing.Color color2 = Color.FromArgb((int)(byte)num2, (int)(byte)((ushort)num2 >>> 8), (int)(*(byte*)((nint)A_0 + 222)));
        // The pane behind site 464 draws the list at 224; its line item is kept at offset 228.
        DC_WFS200C_AP_PC.Module1.AssignLineItem((gcroot_LineItem*)((nint)A_0 + 228), graphPane2.AddCurve(text, (IPointList)RootAToPointList((gcroot_PointPairList*)((nint)A_0 + 224)), color2, SymbolType.Diamond));
        // Passes the list at 232 first and the list at 224 second, plus the stored index and time
        // fields truncated to 16 bits; a stored value of 65537 would arrive as 1.
        CopySensorPoints(g_pDlgMain, *(int*)((nint)A_0 + 216), RootAToPointList((gcroot_PointPairList*)((nint)A_0 + 232)), RootAToPointList((gcroot_PointPairList*)((nint)A_0 + 224)), (ushort)(*(int*)((nint)A_0 + 188)), (ushort)(*(int*)((nint)A_0 + 192)), (ushort)(*(int*)((nint)A_0 + 196)), (ushort)(*(int*)((nint)A_0 + 200)), (ushort)(*(int*)((nint)A_0 + 204)), 1);
    }

    /// <summary>
    /// Message 256 is WM_KEYDOWN. Returning 1 for virtual keys 13 (Enter) and 27 (Escape) consumes
    /// them, so the dialog's default OK/Cancel handling never sees them.
    /// </summary>
    internal static unsafe int ShowZedGraphForTablePreTranslateMessage(CDlgShowZedGraphForTable* A_0, tagMSG* pMsg)
    {
        uint message = (uint)(*(int*)((nint)pMsg + 4));
        if (message == 256)
        {
            uint wParam = (uint)(*(int*)((nint)pMsg + 8));
            if (wParam == 13 || wParam == 27)
            {
                return 1;
            }
        }
        else if (message == 260 && *(int*)((nint)pMsg + 8) == 115)
        {
            // Message 260 is WM_SYSKEYDOWN and key 115 is F4, so Alt+F4 is consumed as well.
            return 1;
        }
        // Every other message goes to hyw with the dialog treated as a CDialogEx.
        return hyw((CDialogEx*)A_0, pMsg);
    }

    internal static unsafe CRuntimeClass* UserCloseBackupGetBaseClass()
    {
        return iac();
    }

    internal static unsafe void UserCloseBackupDoDataExchange(CDlgUserCloseBackup* A_0, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* UserCloseBackupGetMessageMap(CDlgUserCloseBackup* A_0)
    {
        return UserCloseBackupGetThisMessageMap();
    }

    /// <summary>
    /// Same Enter, Escape and Alt+F4 filter as the chart dialog.
    /// </summary>
    internal static unsafe int UserCloseBackupPreTranslateMessage(CDlgUserCloseBackup* A_0, tagMSG* pMsg)
    {
        uint message = (uint)(*(int*)((nint)pMsg + 4));
        if (message == 256)
        {
            uint wParam = (uint)(*(int*)((nint)pMsg + 8));
            if (wParam == 13 || wParam == 27)
            {
                return 1;
            }
        }
        else if (message == 260 && *(int*)((nint)pMsg + 8) == 115)
        {
            return 1;
        }
        return hyw((CDialogEx*)A_0, pMsg);
    }

    /// <summary>
    /// Returns the raw int stored at offset 188; no value is set in the code shown here.
    /// </summary>
    internal static unsafe int UserCloseBackupGetChoice(CDlgUserCloseBackup* A_0)
    {
        return *(int*)((nint)A_0 + 188);
    }

    internal static unsafe CRuntimeClass* WarningDeleteDeviceGetBaseClass()
    {
        return iac();
    }

    internal static unsafe void WarningDeleteDeviceDoDataExchange(CDlgWarningDeleteDevice* A_0, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* WarningDeleteDeviceGetMessageMap(CDlgWarningDeleteDevice* A_0)
    {
        return WarningDeleteDeviceGetThisMessageMap();
    }

    internal static unsafe CRuntimeClass* DoNotInputEditGetBaseClass()
    {
        return EditGetThisClass();
    }

    internal static unsafe AFX_MSGMAP* DoNotInputEditGetMessageMap(CDoNotInputEdit* A_0)
    {
        return DoNotInputEditGetThisMessageMap();
    }

    /// <summary>
    /// Does nothing with the character and forwards it to no default handler.
    /// </summary>
    internal static unsafe void DoNotInputEditOnChar(CDoNotInputEdit* A_0, uint nChar, uint nRepCnt, uint nFlags)
    {
    }

    internal static unsafe CRuntimeClass* ListCtrlExGetBaseClass()
    {
        return ListCtrlGetThisClass();
    }

    internal static unsafe AFX_MSGMAP* ListCtrlExGetMessageMap(CListCtrlEx* A_0)
    {
        return ListCtrlExGetThisMessageMap();
    }

    internal static unsafe void ListCtrlExOnItemSelected(CListCtrlEx* A_0, int nItem)
    {
    }

    /// <summary>
    /// Ignores the click flags and position and only calls hzf on the control.
    /// </summary>
    internal static unsafe void ListCtrlExOnLButtonDown(CListCtrlEx* A_0, uint nFlags, CPoint point)
    {
        CWnd* pThis = (CWnd*)A_0;
        hzf(pThis);
    }

    /// <summary>
    /// Overrides the row height only when the value at offset 136 is positive. Offset 16 of
    /// MEASUREITEMSTRUCT is itemHeight, so zero or negative leaves the system's default height.
    /// </summary>
    internal static unsafe void ListCtrlExMeasureItem(CListCtrlEx* A_0, tagMEASUREITEMSTRUCT* lpMeasureItemStruct)
    {
        int num = *(int*)((nint)A_0 + 136);
        if (num > 0)
        {
            *(int*)((nint)lpMeasureItemStruct + 16) = num;
        }
    }

    internal static unsafe int ListCtrlExPreTranslateMessage(CListCtrlEx* A_0, tagMSG* pMsg)
    {
        return WndPreTranslateMessage((CWnd*)A_0, pMsg);
    }

    internal static unsafe void ListCtrlExOnNcCalcSize(CListCtrlEx* A_0, int bCalcValidRects, tagNCCALCSIZE_PARAMS* lpncsp)
    {
        CWnd* pThis = (CWnd*)A_0;
        // Style bits 0x300000 are WS_VSCROLL and WS_HSCROLL; removing them on every non-client
        // size calculation keeps both scroll bars off before hzf runs.
        ModifyStyle(pThis, 3145728u, 0u, 0u);
        hzf(pThis);
    }

    /// <summary>
    /// The element count sits at offset 8 and the data pointer at offset 4, the layout every
    /// ButtonArray helper here relies on.
    /// </summary>
    internal static unsafe int ButtonArrayGetSize(CArray_CButtonEx_p* A_0)
    {
        return *(int*)((nint)A_0 + 8);
    }

    internal static unsafe void ButtonArrayRemoveAll(CArray_CButtonEx_p* A_0)
    {
        ArraySetSize(A_0, 0, -1);
    }

    /// <summary>
    /// Returns the address of a slot, not its value, so callers can overwrite the stored pointer.
    /// Any index outside 0..size-1 throws an invalid-argument exception.
    /// </summary>
    internal static unsafe CButtonEx** ButtonArrayElementAt(CArray_CButtonEx_p* A_0, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)A_0 + 8))
        {
            // Elements are 4-byte pointers, so slot n is at data + n*4.
            return (CButtonEx**)(nIndex * 4 + *(int*)((nint)A_0 + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Removes nCount pointers starting at nIndex by shifting the tail down. For example, size 5
    /// with RemoveAt(1,2) gives end 3 and tail 2, so slots 3 and 4 move to 1 and 2 and the size
    /// becomes 3.
    /// </summary>
    internal static unsafe void ButtonArrayRemoveAt(CArray_CButtonEx_p* A_0, int nIndex, int nCount)
    {
        int num = nIndex + nCount;
        if (nIndex >= 0 && nCount >= 0)
        {
            int num2 = *(int*)((nint)A_0 + 8);
            // The checks num >= nIndex and num >= nCount catch an int overflow in nIndex + nCount.
            if (num <= num2 && num >= nIndex && num >= nCount)
            {
                int num3;
                // When the removed range reaches the end, nothing needs to move and only the size
                // shrinks.
                if ((num3 = num2 - num) != 0)
                {
                    int num5 = *(int*)((nint)A_0 + 4);
                    uint num4 = (uint)(num3 * 4);
                    int error = memmove_s((void*)(nIndex * 4 + num5), num4, (void*)(num * 4 + num5), num4);
                    // Error 80 is treated like success. Error 12 raises a memory exception; any
                    // other error raises an invalid-argument exception.
                    if (error != 0 && error != 80)
                    {
                        if (error == 12)
                        {
                            AfxThrowMemoryException();
                        }
                        AfxThrowInvalidArgException();
                    }
                }
                *(int*)((nint)A_0 + 8) = *(int*)((nint)A_0 + 8) - nCount;
                return;
            }
        }
        AfxThrowInvalidArgException();
    }

    /// <summary>
    /// Bit 1 of the archive flags at offset 24 marks loading. Storing writes the count first;
    /// loading reads it and resizes the array before the elements are read into it.
    /// </summary>
    internal static unsafe void ButtonArraySerialize(CArray_CButtonEx_p* A_0, CArchive* A_1)
    {
        if ((*(int*)((nint)A_1 + 24) & 1) == 0)
        {
            ArchiveWriteCount(A_1, (uint)(*(int*)((nint)A_0 + 8)));
        }
        else
        {
            uint num = ArchiveReadCount(A_1);
            ArraySetSize(A_0, (int)num, -1);
        }
        // Element values are the raw pointer bits, written or read as they are.
        SerializeButtonElements(A_1, (CButtonEx**)(*(int*)((nint)A_0 + 4)), *(int*)((nint)A_0 + 8));
    }

    /// <summary>
    /// A null element buffer is accepted only when the count is zero.
    /// </summary>
    internal static unsafe void SerializeButtonElements(CArchive* ar, CButtonEx** pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            CButtonEx** ptr = pElements;
            if ((uint)nCount > 0)
            {
                do
                {
                    // Moves at most 0x1FFFFFFF pointers per call so the byte count (at most
                    // 0x7FFFFFFC) fits in a signed 32-bit length.
                    uint num2 = ((num < 536870911) ? num : 536870911);
                    ArchiveWrite(ar, (void*)ptr, num2 * 4);
                    num -= num2;
                    ptr = (CButtonEx**)((int)(num2 * 4) + (nint)ptr);
                }
                while (num > 0);
            }
        }
        else
        {
            uint num3 = (uint)nCount;
            CButtonEx** ptr2 = pElements;
            if ((uint)nCount <= 0)
            {
                return;
            }
            while (true)
            {
                uint num4 = ((num3 < 536870911) ? num3 : 536870911);
                uint num5 = num4 * 4;
                // A short read raises an archive exception with cause 3, endOfFile.
                if (ArchiveRead(ar, (void*)ptr2, num5) != num5)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                num3 -= num4;
                ptr2 = (CButtonEx**)((int)(num4 * 4) + (nint)ptr2);
                if (num3 <= 0)
                {
                    break;
                }
            }
        }
    }

    internal static unsafe void OnNcCalcSize(CWnd* A_0, int bCalcValidRects, tagNCCALCSIZE_PARAMS* lpncsp)
    {
        hzf(A_0);
    }

    /// <summary>
    /// A null CBrush passes a null brush handle; otherwise the handle at offset 4 of the brush is
    /// used. Drawing uses the output DC handle at offset 4.
    /// </summary>
    internal static unsafe void FrameRectWithBrush(CDC* A_0, tagRECT* lpRect, CBrush* pBrush)
    {
        void* pBrush2;
        if (pBrush == null)
        {
            pBrush2 = null;
        }
        else
        {
            pBrush2 = (void*)(*(int*)((nint)pBrush + 4));
        }
        FrameRect(*(int*)((nint)A_0 + 4), lpRect, (HBRUSH__*)pBrush2);
    }

    /// <summary>
    /// Color queries read from the attribute DC handle at offset 8, not the output DC used for
    /// drawing.
    /// </summary>
    internal static unsafe uint GetDeviceBkColor(CDC* A_0)
    {
        return GetBkColor(*(int*)((nint)A_0 + 8));
    }

    internal static unsafe uint GetDeviceTextColor(CDC* A_0)
    {
        return GetTextColor(*(int*)((nint)A_0 + 8));
    }

    /// <summary>
    /// Message 4115 is LVM_ENSUREVISIBLE; only the low 16 bits of bPartialOK reach lParam.
    /// </summary>
    internal static unsafe int ListCtrlEnsureVisible(CListCtrl* A_0, int nItem, int bPartialOK)
    {
        return SendMessageW(*(int*)((nint)A_0 + 32), 4115u, (uint)nItem, (ushort)bPartialOK);
    }

    /// <summary>
    /// Destroys the string at offset 0 and frees the object only when bit 1 of A_1 is set. The same
    /// pointer is returned either way.
    /// </summary>
    internal static unsafe void* SendMailInfoDelete(CSendMailInfo* A_0, uint A_1)
    {
        CStringDestroy((ATL.CStringW*)A_0);
        if ((A_1 & 1) != 0)
        {
            delete((void*)A_0);
        }
        return A_0;
    }

    internal static unsafe void SendMailInfoDestroy(CSendMailInfo* A_0)
    {
        CStringDestroy((ATL.CStringW*)A_0);
    }

    /// <summary>
    /// Only the string at offset 0 is constructed.
    /// </summary>
    internal static unsafe CSendMailInfo* SendMailInfoConstruct(CSendMailInfo* A_0)
    {
        CStringConstruct((ATL.CStringW*)A_0);
        return A_0;
    }

    /// <summary>
    /// The destination is always assumed to hold 1024 bytes; the strcat_s error code is returned,
    /// with 0 meaning success.
    /// </summary>
    internal static unsafe int AppendToBuffer(sbyte* _Dest, sbyte* _Source)
    {
        return strcat_s(_Dest, 1024u, _Source);
    }

    /// <summary>
    /// Leaves the context ready for incremental updates.
    /// </summary>
    internal static unsafe MD5* MD5Construct(MD5* A_0)
    {
        MD5Init(A_0);
        return A_0;
    }

    /// <summary>
    /// These overloads hash the whole source at once, so the digest is final as soon as
    /// construction returns.
    /// </summary>
    internal static unsafe MD5* MD5Construct(MD5* A_0, _iobuf* file)
    {
        MD5Init(A_0);
        MD5Update(A_0, file);
        MD5Final(A_0);
        return A_0;
    }

    internal static unsafe MD5* MD5Construct(MD5* A_0, std.basic_istream_char* stream)
    {
        MD5Init(A_0);
        MD5Update(A_0, stream);
        MD5Final(A_0);
        return A_0;
    }

    internal static unsafe MD5* MD5Construct(MD5* A_0, std.basic_ifstream_char* stream)
    {
        MD5Init(A_0);
        MD5Update(A_0, stream);
        MD5Final(A_0);
        return A_0;
    }

    /// <summary>
    /// Zeroes the byte at 104 and the words at 16 and 20, then loads the four standard MD5 initial
    /// state words at offsets 0, 4, 8 and 12.
    /// </summary>
    internal static unsafe void MD5Init(MD5* A_0)
    {
        *(sbyte*)((nint)A_0 + 104) = 0;
        *(int*)((nint)A_0 + 16) = 0;
        *(int*)((nint)A_0 + 20) = 0;
        *(int*)A_0 = 1732584193;
        *(int*)((nint)A_0 + 4) = -271733879;
        *(int*)((nint)A_0 + 8) = -1732584194;
        *(int*)((nint)A_0 + 12) = 271733878;
    }

    /// <summary>
    /// Writes each 32-bit word as four bytes, least significant first.
    /// </summary>
    internal static unsafe void MD5Encode(byte* dest, uint* src, uint length)
    {
        if (0u < length)
        {
            uint* ptr = (uint*)((nint)src + 2);
            byte* ptr2 = dest + 1;
            // The loop runs ceil(length/4) times for length ≥ 1; length 16 gives 4 words.
            uint num = (((length - 1) >> 2) + 1);
            do
            {
                *(sbyte*)(ptr2 - 1) = (sbyte)(*(int*)((nint)ptr - 2));
                *ptr2 = *(byte*)((nint)ptr - 1);
                *(byte*)(ptr2 + 1) = *(byte*)ptr;
                *(byte*)(ptr2 + 2) = *(byte*)((nint)ptr + 1);
                ptr = (uint*)((nint)ptr + 4);
                ptr2 += 4;
            }
            while (--num != 0);
        }
    }

    /// <summary>
    /// Builds each 32-bit word from four bytes with the first byte least significant. Bytes 01 02
    /// 03 04 become 0x04030201.
    /// </summary>
    internal static unsafe void MD5Decode(uint* dest, byte* src, uint length)
    {
        if (0u < length)
        {
            byte* ptr = src + 2;
            uint* ptr2 = dest;
            uint num = (((length - 1) >> 2) + 1);
            // ptr starts two bytes in, so ptr-2 through ptr+1 are the word's four source bytes.
            do
            {
                *(int*)ptr2 = ((*(byte*)(ptr + 1) << 8 | *(byte*)ptr) << 8 | *(byte*)(ptr - 1)) << 8 | *(byte*)(ptr - 2);
                ptr2 = (uint*)((nint)ptr2 + 4);
                ptr += 4;
            }
            while (--num != 0);
        }
    }

    /// <summary>
    /// Copies forward one byte at a time through a fixed src−dest offset; length 0 copies nothing.
    /// </summary>
    internal static unsafe void CopyBytes(byte* dest, byte* src, uint length)
    {
        if (0u < length)
        {
            byte* ptr = dest;
            uint num = length;
            int num2 = (int)(src - dest);
            do
            {
                *ptr = *(byte*)(num2 + (nint)ptr);
                ptr++;
                num--;
            }
            while (num != 0);
        }
    }

    /// <summary>
    /// Intended for n from 1 to 31; for n = 0 both shifts are zero and x is returned unchanged.
    /// </summary>
    internal static uint RotateLeft(uint x, uint n)
    {
        return x >> 32 - (int)n | x << (int)n;
    }

    /// <summary>
    /// MD5 round-one function: selects y where x has 1 bits and z where x has 0 bits.
    /// </summary>
    internal static uint MD5F(uint x, uint y, uint z)
    {
        return (~x & z) | (x & y);
    }

    /// <summary>
    /// MD5 round-two function: selects x where z has 1 bits and y elsewhere.
    /// </summary>
    internal static uint MD5G(uint x, uint y, uint z)
    {
        return (~z & y) | (x & z);
    }

    /// <summary>
    /// MD5 round-three function: bitwise parity of the three inputs.
    /// </summary>
    internal static uint MD5H(uint x, uint y, uint z)
    {
        return x ^ y ^ z;
    }

    /// <summary>
    /// MD5 round-four function: y XOR (x OR NOT z).
    /// </summary>
    internal static uint MD5I(uint x, uint y, uint z)
    {
        return (~z | x) ^ y;
    }

    /// <summary>
    /// One MD5 step: a = b + rotl(a + F(b,c,d) + x + ac, s), with all arithmetic wrapping modulo
    /// 2^32. The logical &gt;&gt;&gt; on int gives an unsigned right shift, so the rotation stays
    /// correct for high-bit values. GG, HH and II repeat this with G, H and I.
    /// </summary>
    internal static unsafe void MD5FF(uint* A_0, uint A_1, uint A_2, uint A_3, uint x, uint s, uint ac)
    {
        uint num = (~A_1 & A_3 | A_1 & A_2) + (uint)(*(int*)A_0) + x + ac;
        *(int*)A_0 = ((int)num >>> 32 - (int)s | (int)num << (int)s) + (int)A_1;
    }

    internal static unsafe void MD5GG(uint* A_0, uint A_1, uint A_2, uint A_3, uint x, uint s, uint ac)
    {
        uint num = (~A_3 & A_2 | A_1 & A_3) + (uint)(*(int*)A_0) + x + ac;
        *(int*)A_0 = ((int)num >>> 32 - (int)s | (int)num << (int)s) + (int)A_1;
    }

    internal static unsafe void MD5HH(uint* A_0, uint A_1, uint A_2, uint A_3, uint x, uint s, uint ac)
    {
        uint num = (A_1 ^ A_2 ^ A_3) + (uint)(*(int*)A_0) + x + ac;
        *(int*)A_0 = ((int)num >>> 32 - (int)s | (int)num << (int)s) + (int)A_1;
    }

    internal static unsafe void MD5II(uint* A_0, uint A_1, uint A_2, uint A_3, uint x, uint s, uint ac)
    {
        uint num = ((~A_3 | A_1) ^ A_2) + (uint)(*(int*)A_0) + x + ac;
        *(int*)A_0 = ((int)num >>> 32 - (int)s | (int)num << (int)s) + (int)A_1;
    }

    /// <summary>
    /// Reports the sentry's ok flag stored at offset 4.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SentryIsOk(std.basic_ostream_char.sentry* A_0)
    {
        return *(byte*)((nint)A_0 + 4) != 0;
    }

    /// <summary>
    /// The stream end-of-file marker used with IntTypeEquals comparisons.
    /// </summary>
    internal static int TraitsEof()
    {
        return -1;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IntTypeEquals(int* _Left, int* _Right)
    {
        return (byte)((*_Left == *_Right) ? 1 : 0) != 0;
    }

    internal static unsafe CRuntimeClass* MyStatusBarCtrlGetBaseClass()
    {
        return StatusBarCtrlGetThisClass();
    }

    internal static unsafe AFX_MSGMAP* MyStatusBarCtrlGetMessageMap(CMyStatusBarCtrl* A_0)
    {
        return MyStatusBarCtrlGetThisMessageMap();
    }

    /// <summary>
    /// Initialize, Update and Redraw have empty bodies, and GetStatus always returns 0.
    /// </summary>
    internal static unsafe void WiFiSensorPicCtrlInitialize(CPicCtrl_WiFiSensor* A_0)
    {
    }

    internal static unsafe int WiFiSensorPicCtrlGetStatus(CPicCtrl_WiFiSensor* A_0)
    {
        return 0;
    }

    internal static unsafe void WiFiSensorPicCtrlUpdate(CPicCtrl_WiFiSensor* A_0)
    {
    }

    internal static unsafe void WiFiSensorPicCtrlRedraw(CPicCtrl_WiFiSensor* A_0)
    {
    }

    /// <summary>
    /// Frees the std::string at offset 0 and deletes the object only when bit 1 of A_1 is set.
    /// </summary>
    internal static unsafe void* DevInfoPciCtrlDelete(CDev_Info_PciCtrl* A_0, uint A_1)
    {
        StringTidy((std.basic_string_char*)A_0, true, 0u);
        if ((A_1 & 1) != 0)
        {
            delete((void*)A_0);
        }
        return A_0;
    }

    /// <summary>
    /// Frees the resources only when the string at offset 48 is non-empty. In that case it deletes
    /// the GDI object at offset 116 and then releases the view and handle.
    /// </summary>
    internal static unsafe void WiFiSensorPicCtrlRelease(CPicCtrl_WiFiSensor* A_0)
    {
        ATL.CSimpleStringW* ptr = (ATL.CSimpleStringW*)((nint)A_0 + 48);
        if (!CStringIsEmpty(ptr))
        {
            CGdiObject* ptr2 = (CGdiObject*)((nint)A_0 + 116);
            GdiObjectDeleteObject(ptr2);
            // A zero view address at offset 100 means nothing is mapped, so UnmapViewOfFile is
            // skipped.
            uint num = (uint)(*(int*)((nint)A_0 + 100));
            if (num != 0)
            {
                UnmapViewOfFile(num);
            }
            uint num2;
            // The all-ones value (INVALID_HANDLE_VALUE) at offset 96 means there is no handle to
            // close.
            if ((num2 = (uint)(*(int*)((nint)A_0 + 96))) != uint.MaxValue)
            {
                CloseHandle(num2);
            }
        }
    }

    /// <summary>
    /// The index is stored in the object's first four bytes.
    /// </summary>
    internal static unsafe void WiFiSensorPicCtrlSetIndex(CPicCtrl_WiFiSensor* A_0, int nIndex)
    {
        *(int*)A_0 = nIndex;
    }

    /// <summary>
    /// Same string cleanup as DevInfoPciCtrlDelete, without freeing the object.
    /// </summary>
    internal static unsafe void DevInfoPciCtrlDestroy(CDev_Info_PciCtrl* A_0)
    {
        StringTidy((std.basic_string_char*)A_0, true, 0u);
    }
}
