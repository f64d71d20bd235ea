/*
 * Helpers for a dialog that shows two ZedGraph charts, one reached through the control-site
 * pointer at dialog offset 840 and the other through the one at offset 996. Almost every routine
 * takes the raw dialog pointer and reads or writes its fields by byte offset, so these offsets
 * must match the dialog's memory layout. Sizing handlers re-lay out and repaint the charts,
 * RedrawGraphs refreshes them after data changes, and ClearSensorPoints empties per-index point
 * lists kept as GCHandle-rooted PointPairList slots. Tree-item routines keep each item's integer
 * data in step with inserts and deletes, and CheckReadingFormat validates and normalises
 * fixed-width text readings in place. The remainder are thin wrappers over std::string, CString
 * and MFC CArray storage, where offset 4 holds the element pointer and offset 8 the size.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Microsoft.VisualC.MFC;
using ZedGraph;

internal partial class Module1
{
    /// <summary>
    /// Applies the shared axis style first and then the humidity scale, so the Y-axis title and
    /// range come from SetHumidityScale. The pane is taken from pUpHumidityCtl, but the mouse
    /// settings below go to the control re-read from offset 840. If that site pointer is null, the
    /// control stays null and the first property access throws NullReferenceException.
    /// </summary>
    internal static unsafe void InitHumidityGraph(CAppForPo4851Dlg* a, ZedGraphControl pUpHumidityCtl)
    {
        GraphPane myPane = pUpHumidityCtl.GraphPane;
        SetCommonPaneStyle(a, myPane);
        SetHumidityScale(a, myPane);
        CWinFormsControlSite* cWinFormsControlSite6 = (CWinFormsControlSite*)*(int*)((IntPtr)a + 840);
        Control control = null;
        if (cWinFormsControlSite6 != null)
        {
            control = enh(cWinFormsControlSite6);
        }
        ((ZedGraphControl)control).IsShowContextMenu = false;
        CWinFormsControlSite* cWinFormsControlSite7 = (CWinFormsControlSite*)*(int*)((IntPtr)a + 840);
        Control control2 = null;
        if (cWinFormsControlSite7 != null)
        {
            control2 = enh(cWinFormsControlSite7);
        }
        ((ZedGraphControl)control2).IsShowCursorValues = false;
        CWinFormsControlSite* cWinFormsControlSite8 = (CWinFormsControlSite*)*(int*)((IntPtr)a + 840);
        Control control3 = null;
        if (cWinFormsControlSite8 != null)
        {
            control3 = enh(cWinFormsControlSite8);
        }
        ((ZedGraphControl)control3).ZoomStepFraction = 0;
        CWinFormsControlSite* cWinFormsControlSite9 = (CWinFormsControlSite*)*(int*)((IntPtr)a + 840);
        Control control4 = null;
        if (cWinFormsControlSite9 != null)
        {
            control4 = enh(cWinFormsControlSite9);
        }
        ((ZedGraphControl)control4).ZoomButtons = MouseButtons.None;
        CWinFormsControlSite* cWinFormsControlSite10 = (CWinFormsControlSite*)*(int*)((IntPtr)a + 840);
        Control control5 = null;
        if (cWinFormsControlSite10 != null)
        {
            control5 = enh(cWinFormsControlSite10);
        }
        ((ZedGraphControl)control5).ZoomButtons2 = MouseButtons.None;
    }

    /// <summary>
    /// Sets only style: hides the secondary axes, the legend and the chart border, draws major and
    /// minor tics inside only on both main axes, and uses 20-point scale labels. The Y labels are
    /// formatted with "F0", so values print with no decimals, for example 37.6 shows as 38. Titles
    /// and ranges are left for the Set...Scale methods, which must run after this one if they are
    /// to take effect.
    /// </summary>
    internal static unsafe void SetCommonPaneStyle(CAppForPo4851Dlg* a, GraphPane myPane)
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
        ((Axis)myPane.XAxis).Scale.FontSpec.Size = 20;
        ((Axis)myPane.YAxis).Scale.FontSpec.Size = 20;
        ((Axis)myPane.YAxis).Scale.Format = "F0";
        ((LineBase)myPane.Chart.Border).IsVisible = false;
    }

    /// <summary>
    /// Fixes the Y range at -40 to 80 instead of auto-scaling. A major step of 20 gives labelled
    /// gridlines at -40, -20, 0, 20, 40, 60 and 80, and a minor step of 5 adds three minor tics
    /// between each pair.
    /// </summary>
    internal static unsafe void SetTemperatureScale(CAppForPo4851Dlg* a, GraphPane myPane)
    {
        myPane.Title.Text = "Temperature";
        ((ZedGraph.Label)((Axis)myPane.YAxis).Title).Text = "Temperature(unit：℃)";
        ((Axis)myPane.YAxis).Scale.Min = -40;
        ((Axis)myPane.YAxis).Scale.Max = 80;
        ((Axis)myPane.YAxis).Scale.MajorStep = 20;
        ((Axis)myPane.YAxis).Scale.MinorStep = 5;
    }

    /// <summary>
    /// Fixes the Y range at 0 to 100, labelled every 20 (0, 20, …, 100), with minor tics every 5.
    /// </summary>
    internal static unsafe void SetHumidityScale(CAppForPo4851Dlg* a, GraphPane myPane)
    {
        myPane.Title.Text = "Humidity";
        ((ZedGraph.Label)((Axis)myPane.YAxis).Title).Text = "Humidity(unit：%)";
        ((Axis)myPane.YAxis).Scale.Min = 0;
        ((Axis)myPane.YAxis).Scale.Max = 100;
        ((Axis)myPane.YAxis).Scale.MajorStep = 20;
        ((Axis)myPane.YAxis).Scale.MinorStep = 5;
    }

    internal static unsafe void DialogOnSize(CAppForPo4851Dlg* a, uint nType, int cx, int cy)
    {
        // The result of this call is discarded; only its side effect is needed before the graphs
        // are re-laid out.
        hzf((CWnd*)a);
        LayoutGraphs(a, 0);
        // The last argument of 1 asks for the background to be erased. UpdateWindow then paints at
        // once instead of waiting for the next paint message.
        InvalidateRect((HWND__*)*(int*)((IntPtr)a + 32), null, 1);
        UpdateWindow((HWND__*)*(int*)((IntPtr)a + 32));
    }

    /// <summary>
    /// Re-lays out the graphs during a drag only when the rectangle's width (right at byte 8 minus
    /// left at byte 0) differs from the width cached at offset 196. For example, left 100 and right
    /// 900 give 800. If 800 is already cached, a height-only drag does no layout work.
    /// </summary>
    internal static unsafe void DialogOnSizing(CAppForPo4851Dlg* a, uint fwSide, tagRECT* pRect)
    {
        hzf((CWnd*)a);
        if (*(int*)((IntPtr)a + 196) != *(int*)((IntPtr)pRect + 8) - *(int*)pRect)
        {
            // The cache is updated after the layout call, so LayoutGraphs still sees the previous
            // width at offset 196.
            LayoutGraphs(a, 1);
            *(int*)((IntPtr)a + 196) = *(int*)((IntPtr)pRect + 8) - *(int*)pRect;
        }
    }

    /// <summary>
    /// The flag at offset 428 is set to 1 before the timers start. eif writes the same field.
    /// </summary>
    internal static unsafe void StartTimers(CAppForPo4851Dlg* a)
    {
        *(int*)((IntPtr)a + 428) = 1;
        // Passing a null callback makes Windows post WM_TIMER to the dialog window: ID 1 fires
        // every 1000 ms and ID 200 every 200 ms.
        SetTimer((HWND__*)*(int*)((IntPtr)a + 32), 1u, 1000u, null);
        SetTimer((HWND__*)*(int*)((IntPtr)a + 32), 200u, 200u, null);
    }

    /// <summary>
    /// Destroys the CStringArray member at offset 4, then frees the block itself only when bit 0 of
    /// openFlags is set. This lets the same routine serve both for destroy-only and for
    /// destroy-and-delete. The pointer is returned either way, so after a delete it must not be
    /// dereferenced.
    /// </summary>
    internal static unsafe void* ProgramUpdateDelete(_StProgramUpdate* _st, uint openFlags)
    {
        CStringArrayDestroy((CStringArray*)((IntPtr)_st + 4));
        if ((openFlags & 1) != 0)
        {
            delete(_st);
        }
        return (void*)_st;
    }

    internal static unsafe void ProgramUpdateDestroy(_StProgramUpdate* _st)
    {
        CStringArrayDestroy((CStringArray*)((IntPtr)_st + 4));
    }

    /// <summary>
    /// Returns the pane of the chart at offset 840. A null site leaves control null, and reading
    /// GraphPane on it throws NullReferenceException.
    /// </summary>
    internal static unsafe GraphPane GetHumidityPane(CAppForPo4851Dlg* a)
    {
        CWinFormsControlSite* cWinFormsControlSite = (CWinFormsControlSite*)*(int*)((IntPtr)a + 840);
        Control control = null;
        if (cWinFormsControlSite != null)
        {
            control = enh(cWinFormsControlSite);
        }
        return ((ZedGraphControl)control).GraphPane;
    }

    /// <summary>
    /// Same as GetHumidityPane but for the chart whose site pointer is at offset 996.
    /// </summary>
    internal static unsafe GraphPane GetTemperaturePane(CAppForPo4851Dlg* a)
    {
        CWinFormsControlSite* cWinFormsControlSite = (CWinFormsControlSite*)*(int*)((IntPtr)a + 996);
        Control control = null;
        if (cWinFormsControlSite != null)
        {
            control = enh(cWinFormsControlSite);
        }
        return ((ZedGraphControl)control).GraphPane;
    }

    internal static unsafe void DialogOnActivate(CAppForPo4851Dlg* a, uint nState, CWnd* pWndOther, int bMinimized)
    {
        DialogExOnActivate((CDialogEx*)a, nState, pWndOther, bMinimized);
    }

    internal static unsafe int DialogOnNotify(CAppForPo4851Dlg* a, uint wParam, int lParam, int* pResult)
    {
        return WndOnNotify((CWnd*)a, wParam, lParam, pResult);
    }

    /// <summary>
    /// Passes the hit-test result through unchanged and records at offset 212 whether it equalled
    /// 1, storing 1 in that case and 0 for any other result.
    /// </summary>
    internal static unsafe int DialogOnNcHitTest(CAppForPo4851Dlg* a, CPoint point)
    {
        uint num = (uint)hzf((CWnd*)a);
        if (1 == num)
        {
            *(int*)((IntPtr)a + 212) = 1;
        }
        else
        {
            *(int*)((IntPtr)a + 212) = 0;
        }
        return (int)num;
    }

    internal static unsafe void efk(CAppForPo4851Dlg* a, CCmdUI* pCmdUI)
    {
    }

    internal static unsafe void efl(CAppForPo4851Dlg* a, CCmdUI* pCmdUI)
    {
    }

    /// <summary>
    /// Reports 0 for every message and does nothing else.
    /// </summary>
    internal static unsafe int efn(CAppForPo4851Dlg* a, uint wParam, int lParam)
    {
        return 0;
    }

    internal static unsafe void efv(CAppForPo4851Dlg* a, int nValue)
    {
        *(int*)((IntPtr)a + 700) = nValue;
    }

    /// <summary>
    /// For each chart, AxisChange recalculates the axis ranges and layout from the current data
    /// before Invalidate queues a repaint. Reversing the order could paint with stale scales. The
    /// chart at 840 is handled first, then the one at 996.
    /// </summary>
    internal static unsafe void RedrawGraphs(CAppForPo4851Dlg* a)
    {
        CWinFormsControlSite* cWinFormsControlSite = (CWinFormsControlSite*)*(int*)((IntPtr)a + 840);
        Control control = null;
        if (cWinFormsControlSite != null)
        {
            control = enh(cWinFormsControlSite);
        }
        ((ZedGraphControl)control).AxisChange();
        CWinFormsControlSite* cWinFormsControlSite2 = (CWinFormsControlSite*)*(int*)((IntPtr)a + 840);
        Control control2 = null;
        if (cWinFormsControlSite2 != null)
        {
            control2 = enh(cWinFormsControlSite2);
        }
        control2.Invalidate();
        CWinFormsControlSite* cWinFormsControlSite3 = (CWinFormsControlSite*)*(int*)((IntPtr)a + 996);
        Control control3 = null;
        if (cWinFormsControlSite3 != null)
        {
            control3 = enh(cWinFormsControlSite3);
        }
        ((ZedGraphControl)control3).AxisChange();
        CWinFormsControlSite* cWinFormsControlSite4 = (CWinFormsControlSite*)*(int*)((IntPtr)a + 996);
        Control control4 = null;
        if (cWinFormsControlSite4 != null)
        {
            control4 = enh(cWinFormsControlSite4);
        }
        control4.Invalidate();
    }

    internal static unsafe void ReleaseCursorClip(CAppForPo4851Dlg* a)
    {
        // Passing null to ClipCursor removes any cursor confinement, so the cursor can move over
        // the whole screen again.
        ClipCursor(null);
    }

    /// <summary>
    /// Checks a fixed-width ASCII record in place and returns 1 if it fits, 0 otherwise. Digit and
    /// sign positions are only checked, while separator and line-end positions are overwritten with
    /// the expected character rather than tested. A buffer can therefore be partly rewritten even
    /// when 0 is returned later. The buffer needs at least 13 bytes when bFlagsWiFiSensor is
    /// non-zero, and 16 otherwise.
    /// </summary>
    internal static unsafe int CheckReadingFormat(CAppForPo4851Dlg* a, sbyte* pBuf, int bFlagsWiFiSensor)
    {
        // The non-zero layout is sign, two digits, '.', digit, ',', sign, two digits, '.', digit,
        // CR, LF. For example, "+23.5,-12.3\r\n" passes. "+23x5,-12.3\r\n" also passes, with byte
        // 3 rewritten to '.'.
        if (0 != bFlagsWiFiSensor)
        {
            sbyte* ptr = pBuf;
            sbyte b = *ptr;
            switch (b)
            {
                // 43 and 45 are ASCII '+' and '-', and the range 48 to 57 is the digits '0' to
                // '9'. Any other first byte returns 0 at once.
                case 43:
                case 45:
                    {
                        sbyte* ptr2 = (sbyte*)((IntPtr)pBuf + 1);
                        sbyte b2 = *ptr2;
                        if (b2 < 48 || b2 > 57)
                        {
                            return 0;
                        }
                        sbyte* ptr3 = (sbyte*)((IntPtr)pBuf + 2);
                        sbyte b3 = *ptr3;
                        if (b3 < 48 || b3 > 57)
                        {
                            return 0;
                        }
                        sbyte* ptr4 = (sbyte*)((IntPtr)pBuf + 3);
                        if (*ptr4 != 46)
                        {
                            *ptr4 = 46;
                        }
                        sbyte* ptr5 = (sbyte*)((IntPtr)pBuf + 4);
                        sbyte b4 = *ptr5;
                        if (b4 < 48 || b4 > 57)
                        {
                            return 0;
                        }
                        sbyte* ptr6 = (sbyte*)((IntPtr)pBuf + 5);
                        if (*ptr6 != 44)
                        {
                            *ptr6 = 44;
                        }
                        sbyte* ptr7 = (sbyte*)((IntPtr)pBuf + 6);
                        sbyte b5 = *ptr7;
                        switch (b5)
                        {
                            case 43:
                            case 45:
                                {
                                    sbyte* ptr8 = (sbyte*)((IntPtr)pBuf + 7);
                                    b5 = *ptr8;
                                    if (b5 < 48 || b5 > 57)
                                    {
                                        return 0;
                                    }
                                    sbyte* ptr9 = (sbyte*)((IntPtr)pBuf + 8);
                                    b5 = *ptr9;
                                    if (b5 < 48 || b5 > 57)
                                    {
                                        return 0;
                                    }
                                    sbyte* ptr10 = (sbyte*)((IntPtr)pBuf + 9);
                                    if (*ptr10 != 46)
                                    {
                                        *ptr10 = 46;
                                    }
                                    sbyte* ptr11 = (sbyte*)((IntPtr)pBuf + 10);
                                    b5 = *ptr11;
                                    if (b5 < 48 || b5 > 57)
                                    {
                                        return 0;
                                    }
                                    sbyte* ptr12 = (sbyte*)((IntPtr)pBuf + 11);
                                    if (*ptr12 != 13)
                                    {
                                        *ptr12 = 13;
                                    }
                                    sbyte* ptr13 = (sbyte*)((IntPtr)pBuf + 12);
                                    if (*ptr13 != 10)
                                    {
                                        *ptr13 = 10;
                                    }
                                    break;
                                }
                            default:
                                return 0;
                        }
                        break;
                    }
                default:
                    return 0;
            }
        }
        else
        {
            // The zero-flag layout is two digits, ',', sign, two digits, '.', digit, ',', sign,
            // two digits, '.', digit, CR, LF. For example, "01,+23.5,-12.3\r\n" passes, as does
            // the same text with a ';' in byte 2, which gets rewritten to ','.
            sbyte* ptr14 = pBuf;
            sbyte b6 = *ptr14;
            if (b6 < 48 || b6 > 57)
            {
                return 0;
            }
            sbyte* ptr15 = (sbyte*)((IntPtr)pBuf + 1);
            b6 = *ptr15;
            if (b6 < 48 || b6 > 57)
            {
                return 0;
            }
            sbyte* ptr16 = (sbyte*)((IntPtr)pBuf + 2);
            if (*ptr16 != 44)
            {
                *ptr16 = 44;
            }
            sbyte* ptr17 = (sbyte*)((IntPtr)pBuf + 3);
            sbyte b7 = *ptr17;
            switch (b7)
            {
                default:
                    return 0;
                case 43:
                case 45:
                    break;
            }
            sbyte* ptr18 = (sbyte*)((IntPtr)pBuf + 4);
            b7 = *ptr18;
            if (b7 < 48 || b7 > 57)
            {
                return 0;
            }
            sbyte* ptr19 = (sbyte*)((IntPtr)pBuf + 5);
            b7 = *ptr19;
            if (b7 < 48 || b7 > 57)
            {
                return 0;
            }
            sbyte* ptr20 = (sbyte*)((IntPtr)pBuf + 6);
            if (*ptr20 != 46)
            {
                *ptr20 = 46;
            }
            sbyte* ptr21 = (sbyte*)((IntPtr)pBuf + 7);
            b7 = *ptr21;
            if (b7 < 48 || b7 > 57)
            {
                return 0;
            }
            sbyte* ptr22 = (sbyte*)((IntPtr)pBuf + 8);
            if (*ptr22 != 44)
            {
                *ptr22 = 44;
            }
            sbyte* ptr23 = (sbyte*)((IntPtr)pBuf + 9);
            sbyte b8 = *ptr23;
            switch (b8)
            {
                default:
                    return 0;
                case 43:
                case 45:
                    break;
            }
            sbyte* ptr24 = (sbyte*)((IntPtr)pBuf + 10);
            b8 = *ptr24;
            if (b8 < 48 || b8 > 57)
            {
                return 0;
            }
            sbyte* ptr25 = (sbyte*)((IntPtr)pBuf + 11);
            b8 = *ptr25;
            if (b8 < 48 || b8 > 57)
            {
                return 0;
            }
            sbyte* ptr26 = (sbyte*)((IntPtr)pBuf + 12);
            if (*ptr26 != 46)
            {
                *ptr26 = 46;
            }
            sbyte* ptr27 = (sbyte*)((IntPtr)pBuf + 13);
            b8 = *ptr27;
            if (b8 < 48 || b8 > 57)
            {
                return 0;
            }
            sbyte* ptr28 = (sbyte*)((IntPtr)pBuf + 14);
            if (*ptr28 != 13)
            {
                *ptr28 = 13;
            }
            sbyte* ptr29 = (sbyte*)((IntPtr)pBuf + 15);
            if (*ptr29 != 10)
            {
                *ptr29 = 10;
            }
        }
        return 1;
    }

    /// <summary>
    /// Walks items with repeated SendMessageW calls on the tree window handle at offset 464. A
    /// first call gets a starting item, the call with flag 4 gets the first item to scan, and flag
    /// 1 steps to the next item. It returns the first item whose data equals nData, or null if none
    /// matches. Only that one sibling chain is scanned; children of those items are not searched.
    /// </summary>
    internal static unsafe _TREEITEM* FindTreeItemByData(CAppForPo4851Dlg* a, int nData)
    {
        _TREEITEM* ptr = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 0u, 0);
        _TREEITEM* ptr2 = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 4u, (int)ptr);
        if (ptr2 != null)
        {
            do
            {
                if (nData == (int)TreeCtrlGetItemData((CTreeCtrl*)((IntPtr)a + 432), ptr2))
                {
                    return ptr2;
                }
                ptr2 = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 1u, (int)ptr2);
            }
            while (ptr2 != null);
        }
        return null;
    }

    internal static unsafe void RepaintDialog(CAppForPo4851Dlg* a)
    {
        InvalidateRect((HWND__*)*(int*)((IntPtr)a + 32), null, 1);
        UpdateWindow((HWND__*)*(int*)((IntPtr)a + 32));
    }

    /// <summary>
    /// Keeps item data dense after an entry is removed. Each item whose data is greater than
    /// nIndexDel is rewritten to num - 1, so data 0, 1, 3, 4 after deleting 2 becomes 0, 1, 2, 3.
    /// An item still holding nIndexDel itself is left unchanged, so the caller is expected to have
    /// removed it first.
    /// </summary>
    internal static unsafe void RenumberTreeItemsAfterDelete(CAppForPo4851Dlg* a, int nIndexDel)
    {
        _TREEITEM* ptr = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 0u, 0);
        _TREEITEM* ptr2 = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 4u, (int)ptr);
        if (ptr2 != null)
        {
            int num;
            do
            {
                num = (int)TreeCtrlGetItemData((CTreeCtrl*)((IntPtr)a + 432), ptr2);
                if (num > nIndexDel)
                {
                    TreeCtrlSetItem((CTreeCtrl*)((IntPtr)a + 432), ptr2, 4u, 0, 0, 0, 0u, 0u, num - 1);
                }
                ptr2 = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 1u, (int)ptr2);
            }
            while (ptr2 != null);
        }
    }

    /// <summary>
    /// Opens a gap for an inserted entry by rewriting data greater than nIndexAdd to num + 1. For
    /// example, with nIndexAdd 2, data 3 and 4 become 4 and 5. An item equal to nIndexAdd keeps its
    /// value, so the new item can then take nIndexAdd + 1.
    /// </summary>
    internal static unsafe void RenumberTreeItemsAfterAdd(CAppForPo4851Dlg* a, int nIndexAdd)
    {
        _TREEITEM* ptr = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 0u, 0);
        _TREEITEM* ptr2 = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 4u, (int)ptr);
        if (ptr2 != null)
        {
            int num;
            do
            {
                num = (int)TreeCtrlGetItemData((CTreeCtrl*)((IntPtr)a + 432), ptr2);
                if (num > nIndexAdd)
                {
                    TreeCtrlSetItem((CTreeCtrl*)((IntPtr)a + 432), ptr2, 4u, 0, 0, 0, 0u, 0u, num + 1);
                }
                ptr2 = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 1u, (int)ptr2);
            }
            while (ptr2 != null);
        }
    }

    /// <summary>
    /// Returns the last item visited before the first item whose data is at least nIndex. With
    /// items in ascending order 0, 1, 3 and nIndex 2, it returns the item holding 1. It returns
    /// null when the tree is empty or the first item already holds nIndex or more, and returns the
    /// last item when none reaches nIndex.
    /// </summary>
    internal static unsafe _TREEITEM* FindTreeItemBefore(CAppForPo4851Dlg* a, int nIndex)
    {
        _TREEITEM* ptr = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 0u, 0);
        _TREEITEM* ptr2 = null;
        _TREEITEM* ptr3 = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 4u, (int)ptr);
        if (ptr3 != null)
        {
            do
            {
                if (nIndex <= (int)TreeCtrlGetItemData((CTreeCtrl*)((IntPtr)a + 432), ptr3))
                {
                    break;
                }
                ptr2 = ptr3;
                ptr3 = (_TREEITEM*)SendMessageW((HWND__*)*(int*)((IntPtr)a + 464), 4362u, 1u, (int)ptr3);
            }
            while (ptr3 != null);
        }
        return ptr2;
    }

    internal static unsafe int DialogWindowProc(CAppForPo4851Dlg* a, uint message, uint wParam, int lParam)
    {
        return WndWindowProc((CWnd*)a, message, wParam, lParam);
    }

    internal static unsafe void egq(CAppForPo4851Dlg* a)
    {
    }

    /// <summary>
    /// Empties, in place, the point list at position nIndex in each of the two arrays, at offsets
    /// 848 and 1004. Their sizes are read at 856 and 1012. A negative or too-large index is skipped
    /// silently for that array instead of throwing. Each array slot is 4 bytes holding a GCHandle
    /// value, which RootAOperatorArrow turns back into the list.
    /// </summary>
    internal static unsafe void ClearSensorPoints(CAppForPo4851Dlg* a, int nIndex)
    {
        if (*(int*)((IntPtr)a + 856) > nIndex && nIndex >= 0)
        {
            if (nIndex >= *(int*)((IntPtr)a + 848 + 8))
            {
                AfxThrowInvalidArgException();
            }
            RootAOperatorArrow((gcroot_PointPairList*)(nIndex * 4 + *(int*)((IntPtr)a + 848 + 4))).Clear();
        }
        if (*(int*)((IntPtr)a + 1012) > nIndex && nIndex >= 0)
        {
            if (nIndex >= *(int*)((IntPtr)a + 1004 + 8))
            {
                AfxThrowInvalidArgException();
            }
            RootAOperatorArrow((gcroot_PointPairList*)(nIndex * 4 + *(int*)((IntPtr)a + 1004 + 4))).Clear();
        }
    }

    internal static unsafe void eif(CAppForPo4851Dlg* a, int bFlags)
    {
        *(int*)((IntPtr)a + 428) = bFlags;
    }

    internal static unsafe void ein(CAppForPo4851Dlg* a, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
    }

    internal static unsafe void eip(CAppForPo4851Dlg* a, uint nFlags, CPoint point)
    {
        hzf((CWnd*)a);
    }

    internal static unsafe void eir(CAppForPo4851Dlg* a, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
    }

    internal static unsafe _StProgramUpdate* ProgramUpdateConstruct(_StProgramUpdate* _st)
    {
        CStringArrayConstruct((CStringArray*)((IntPtr)_st + 4));
        return _st;
    }

    internal static unsafe void ejf(CAppForPo4851Dlg* a, tagNMHDR* pNMHDR, int* pResult)
    {
        *(int*)((IntPtr)a + 204) = 1;
        *pResult = 0;
    }

    /// <summary>
    /// ejg runs only when the field at offset 384 is non-zero. *pResult is set to 0 in both cases.
    /// </summary>
    internal static unsafe void ejh(CAppForPo4851Dlg* a, tagNMHDR* pNMHDR, int* pResult)
    {
        if (*(int*)((IntPtr)a + 384) != 0)
        {
            ejg(a);
        }
        *pResult = 0;
    }

    internal static unsafe void ejk(CAppForPo4851Dlg* a)
    {
        ejj(a);
    }

    internal static unsafe void ejo(CAppForPo4851Dlg* a)
    {
    }

    internal static unsafe int ejr(CAppForPo4851Dlg* a)
    {
        return *(int*)((IntPtr)a + 232);
    }

    /// <summary>
    /// Clears the flag at offset 208 only when it is exactly 1, so any other value is kept.
    /// </summary>
    internal static unsafe void ejt(CAppForPo4851Dlg* a, uint nFlags, CPoint point)
    {
        if (*(int*)((IntPtr)a + 208) == 1)
        {
            *(int*)((IntPtr)a + 208) = 0;
        }
        hzf((CWnd*)a);
    }

    internal static unsafe void DialogOnSetFocus(CAppForPo4851Dlg* a, CWnd* pOldWnd)
    {
        WndOnSetFocus((CWnd*)a, pOldWnd);
    }

    /// <summary>
    /// Maps indices 0 to 8 to fixed values, for example 4 gives 170. Any other index, including
    /// negatives, falls through to the default of 20.
    /// </summary>
    internal static unsafe int ejy(CAppForPo4851Dlg* a, int nIndex)
    {
        int result = 20;
        switch (nIndex)
        {
            case 0:
                result = 45;
                break;
            case 1:
                result = 60;
                break;
            case 2:
                result = 80;
                break;
            case 3:
                result = 95;
                break;
            case 4:
                result = 170;
                break;
            case 5:
                result = 80;
                break;
            case 6:
                result = 105;
                break;
            case 7:
                result = 75;
                break;
            case 8:
                result = 65;
                break;
        }
        return result;
    }

    internal static unsafe HBRUSH__* DialogOnCtlColor(CAppForPo4851Dlg* a, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        return DialogExOnCtlColor((CDialogEx*)a, pDC, pWnd, nCtlColor);
    }

    internal static unsafe int ekd(CAppForPo4851Dlg* a)
    {
        return *(int*)((IntPtr)a + 192);
    }

    /// <summary>
    /// CStringCompare returns 0 only for equal strings, so the method returns true whenever the two
    /// strings differ by content.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringsNotEqual(ATL.CStringW* str1, ATL.CStringW* str2)
    {
        return CStringCompare(str1, CStringGetString((ATL.CSimpleStringW*)str2)) != 0;
    }

    internal static unsafe std.basic_string_char* StringOperatorAssign(std.basic_string_char* _this, std.basic_string_char* X)
    {
        // Compares the addresses, so assigning a string to itself is a no-op. A count of
        // uint.MaxValue copies the source from offset 0 to its end.
        if ((int)_this != (int)X)
        {
            StringAssign(_this, X, 0u, uint.MaxValue);
        }
        return _this;
    }

    internal static unsafe std.basic_string_char* StringOperatorAssign(std.basic_string_char* _this, sbyte* _Ptr)
    {
        sbyte* ptr2;
        uint sz;
        // Finds the length of the null-terminated source by scanning to the terminator, as strlen
        // does. An empty string gives 0. For "abc" the scan stops 3 bytes in, so 3 characters are
        // assigned.
        if (*_Ptr == 0)
        {
            sz = 0u;
        }
        else
        {
            ptr2 = _Ptr;
            do
            {
                ptr2 = (sbyte*)((IntPtr)ptr2 + 1);
            }
            while (*ptr2 != 0);
            sz = (uint)(int)((long)ptr2 - (long)_Ptr);
        }
        return StringAssign(_this, _Ptr, sz);
    }

    internal static unsafe std.basic_string_char* StringOperatorAppend(std.basic_string_char* _this, std.basic_string_char* X)
    {
        return StringAppend(_this, X, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Appends the null-terminated text after measuring its length the same way as the assign
    /// overload. For "xy" the measured length is 2, and the terminator is not appended.
    /// </summary>
    internal static unsafe std.basic_string_char* StringOperatorAppend(std.basic_string_char* _this, sbyte* _Ptr)
    {
        sbyte* ptr2;
        uint sz;
        if (*_Ptr == 0)
        {
            sz = 0u;
        }
        else
        {
            ptr2 = _Ptr;
            do
            {
                ptr2 = (sbyte*)((IntPtr)ptr2 + 1);
            }
            while (*ptr2 != 0);
            sz = (uint)(int)((long)ptr2 - (long)_Ptr);
        }
        return StringAppend(_this, _Ptr, sz);
    }

    /// <summary>
    /// Allocates a normal GCHandle so the managed list stays alive while referenced only from
    /// native memory. The handle value is stored as a 32-bit integer in the slot, as all pointer
    /// slots in this file are read as int. Nothing here frees the handle.
    /// </summary>
    internal static unsafe gcroot_PointPairList* CreateRootA(gcroot_PointPairList* ptr, PointPairList t)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(t);
        *(int*)ptr = (int)handle.ToPointer();
        return ptr;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the 32-bit value written by CreateRootA and returns its target
    /// cast back to PointPairList. RootAOperatorArrow below does exactly the same.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe PointPairList RootAToPointList(gcroot_PointPairList* ptr)
    {
        IntPtr ptr2 = new IntPtr(*(int*)ptr);
        GCHandle gCHandle = (GCHandle)ptr2;
        return (PointPairList)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe PointPairList RootAOperatorArrow(gcroot_PointPairList* ptr)
    {
        IntPtr ptr2 = new IntPtr(*(int*)ptr);
        GCHandle gCHandle = (GCHandle)ptr2;
        return (PointPairList)gCHandle.Target;
    }

    /// <summary>
    /// The LineItem counterpart of CreateRootA, using the same single 32-bit slot layout.
    /// RootBToLineItem reads it back.
    /// </summary>
    internal static unsafe gcroot_LineItem* CreateRootB(gcroot_LineItem* ptr, LineItem t)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(t);
        *(int*)ptr = (int)handle.ToPointer();
        return ptr;
    }

    [SecuritySafeCritical]
    internal static unsafe LineItem RootBToLineItem(gcroot_LineItem* ptr)
    {
        IntPtr ptr2 = new IntPtr(*(int*)ptr);
        GCHandle gCHandle = (GCHandle)ptr2;
        return (LineItem)gCHandle.Target;
    }

    internal static unsafe std.basic_string_char* StringAppend(std.basic_string_char* _this, std.basic_string_char* X)
    {
        return StringAppend(_this, X, 0u, uint.MaxValue);
    }

    internal static unsafe std.basic_string_char* StringAppend(std.basic_string_char* _this, sbyte* _Ptr)
    {
        sbyte* ptr2;
        uint sz;
        if (*_Ptr == 0)
        {
            sz = 0u;
        }
        else
        {
            ptr2 = _Ptr;
            do
            {
                ptr2 = (sbyte*)((IntPtr)ptr2 + 1);
            }
            while (*ptr2 != 0);
            sz = (uint)(int)((long)ptr2 - (long)_Ptr);
        }
        return StringAppend(_this, _Ptr, sz);
    }

    internal static unsafe std.basic_string_char* StringAssign(std.basic_string_char* _this, std.basic_string_char* X)
    {
        return StringAssign(_this, X, 0u, uint.MaxValue);
    }

    internal static unsafe void ekm(string_stdwstring_std* _this, wstring_val_std* A_0)
    {
    }

    /// <summary>
    /// Each CArray accessor below reads the element count at byte offset 8 and the element buffer
    /// pointer at offset 4, with 4-byte slots.
    /// </summary>
    internal static unsafe int RowArrayGetSize(CArray_CRow_DB_WiFiSensor_p* _this)
    {
        return *(int*)((IntPtr)_this + 8);
    }

    /// <summary>
    /// Setting the size to 0 with a grow-by of -1 empties the array through ArraySetSize.
    /// </summary>
    internal static unsafe void RowArrayRemoveAll(CArray_CRow_DB_WiFiSensor_p* _this)
    {
        ArraySetSize(_this, 0, -1);
    }

    /// <summary>
    /// Returns the address of the slot, not the stored pointer, so callers can overwrite it in
    /// place. An index below 0 or at or above the size throws through AfxThrowInvalidArgException,
    /// and the trailing return null is reached only if that call returns.
    /// </summary>
    internal static unsafe CRow_DB_WiFiSensor** RowArrayElementAt(CArray_CRow_DB_WiFiSensor_p* _this, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)_this + 8))
        {
            return (CRow_DB_WiFiSensor**)(nIndex * 4 + *(int*)((IntPtr)_this + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Removes nCount slots starting at nIndex by shifting the tail down and shrinking the size.
    /// Only the 4-byte pointer slots move; the pointed-to rows are not touched. For example, with
    /// size 5, nIndex 1 and nCount 2: num is 3, the 2 tail slots move from index 3 to index 1 (8
    /// bytes), and the size becomes 3.
    /// </summary>
    internal static unsafe void RowArrayRemoveAt(CArray_CRow_DB_WiFiSensor_p* _this, int nIndex, int nCount)
    {
        int num = nIndex + nCount;
        if (nIndex >= 0 && nCount >= 0)
        {
            int num2 = *(int*)((IntPtr)_this + 8);
            // num >= nIndex and num >= nCount detect the case where nIndex + nCount overflowed int
            // and wrapped negative. Any failed check falls through to the invalid-argument throw
            // at the end.
            if (num <= num2 && num >= nIndex && num >= nCount)
            {
                int num3 = num2 - num;
                // When nothing follows the removed range, no move is needed and only the size
                // drops.
                if (num3 != 0)
                {
                    int num4 = *(int*)((IntPtr)_this + 4);
                    void* src = (void*)(num * 4 + num4);
                    void* dst = (void*)(nIndex * 4 + num4);
                    uint num5 = (uint)(num3 * 4);
                    // memmove_s results are mapped to MFC exceptions: 12 throws a memory
                    // exception, 0 and 80 continue, and every other code throws an
                    // invalid-argument exception.
                    switch (memmove_s(dst, num5, src, num5))
                    {
                        default:
                            AfxThrowInvalidArgException();
                            return;
                        case 12:
                            AfxThrowMemoryException();
                            return;
                        case 22:
                        case 34:
                            AfxThrowInvalidArgException();
                            return;
                        case 0:
                        case 80:
                            break;
                    }
                }
                *(int*)((IntPtr)_this + 8) -= nCount;
                return;
            }
        }
        AfxThrowInvalidArgException();
    }

    internal static unsafe int CharPtrArrayGetSize(CArray_char_p* _this)
    {
        return *(int*)((IntPtr)_this + 8);
    }

    /// <summary>
    /// Same bounds rule as RowArrayElementAt. It returns the address of the char-pointer slot at
    /// nIndex.
    /// </summary>
    internal static unsafe sbyte** CharPtrArrayElementAt(CArray_char_p* _this, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)_this + 8))
        {
            return (sbyte**)(nIndex * 4 + *(int*)((IntPtr)_this + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe int IntArrayGetSize(CArray_int* _this)
    {
        return *(int*)((IntPtr)_this + 8);
    }

    internal static unsafe void IntArrayRemoveAll(CArray_int* _this)
    {
        ArraySetSize(_this, 0, -1);
    }

    /// <summary>
    /// Returns a pointer into the int buffer at nIndex, so writes through it change the array
    /// directly. Out-of-range indices throw.
    /// </summary>
    internal static unsafe int* IntArrayElementAt(CArray_int* _this, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)_this + 8))
        {
            return (int*)(nIndex * 4 + *(int*)((IntPtr)_this + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Reads the control-site pointer at offset 108 of the wrapper. A null site yields a null
    /// control, and casting null to ZedGraphControl is allowed, so callers can get null back here
    /// instead of an exception. elc below behaves identically.
    /// </summary>
    internal static unsafe ZedGraphControl WinFormsControlGetControl(CWinFormsControl_ZedGraphControl* a)
    {
        CWinFormsControlSite* cWinFormsControlSite = (CWinFormsControlSite*)*(int*)((IntPtr)a + 108);
        Control control = null;
        if (cWinFormsControlSite != null)
        {
            control = enh(cWinFormsControlSite);
        }
        return (ZedGraphControl)control;
    }

    internal static unsafe ZedGraphControl elc(CWinFormsControl_ZedGraphControl* a)
    {
        CWinFormsControlSite* cWinFormsControlSite = (CWinFormsControlSite*)*(int*)((IntPtr)a + 108);
        Control control = null;
        if (cWinFormsControlSite != null)
        {
            control = enh(cWinFormsControlSite);
        }
        return (ZedGraphControl)control;
    }

    internal static unsafe int PointListArrayGetSize(CArray_gcroot_PointPairList* _this)
    {
        return *(int*)((IntPtr)_this + 8);
    }

    /// <summary>
    /// Returns the address of the GCHandle slot at nIndex, ready for RootAOperatorArrow or
    /// RootAToPointList. Out-of-range indices throw.
    /// </summary>
    internal static unsafe gcroot_PointPairList* PointListArrayElementAt(CArray_gcroot_PointPairList* _this, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)_this + 8))
        {
            return (gcroot_PointPairList*)(nIndex * 4 + *(int*)((IntPtr)_this + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Appends at the current end by setting the element at index size and letting ArraySetAtGrow
    /// enlarge the array. It returns the new element's index, which is the old size; for example,
    /// adding to an empty array returns 0.
    /// </summary>
    internal static unsafe int PointListArrayAdd(CArray_gcroot_PointPairList* _this, gcroot_PointPairList* newElement)
    {
        int num = *(int*)((IntPtr)_this + 8);
        ArraySetAtGrow(_this, num, newElement);
        return num;
    }
}
