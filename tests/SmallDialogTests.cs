/*
 * Covers the program's smaller dialogs and two control classes, using DialogTests' Open, Member,
 * AssertBound and Click through using static. Each test creates a dialog through Module1, opens
 * it, and checks control bindings and how PreTranslate treats Enter, Esc, Alt+F4 and a plain
 * letter. It also checks one behaviour of its own, such as timer handling, list edits, drawing
 * into a device context, or messages handled by a custom list or edit class.
 */
using System.Drawing;
using System.Linq;
using Xunit;
using static DialogTests;

public unsafe class SmallDialogTests
{
    /// <summary>
    /// Enter, Esc, Alt+F4 (115 sent as WM_SYSKEYDOWN, 260) and 'A', in that order; a dialog that
    /// swallows closing keys gives 1, 1, 1, 0.
    /// </summary>
    private static int[] Keys(void* dlg) => new[] { T.Key(dlg, 13), T.Key(dlg, 27), T.Key(dlg, 115, 260), T.Key(dlg, 'A') };

    [Fact]
    public void NetLedTimersSetTheirFlagsAndStopAndItsIpListTakesAndDropsAddresses()
    {
        CDlgNetLed* dlg = Module1.NewDlgNetLed();
        int hwnd = Open(dlg);
        // Starts timer 1 every 1000 ms and timer 2 every 500 ms, then delivers WM_TIMER (275) by
        // hand.
        Module1.SetTimer(hwnd, 1u, 1000u, null);
        Module1.SetTimer(hwnd, 2u, 500u, null);
        Module1.SendMessageW(hwnd, 275u, 1u, 0);
        // Timer 1 sets the flag at +188 and kills only itself, leaving timer 2 running.
        Assert.Equal((1, 0, false, true), (*(int*)((byte*)dlg + 188), *(int*)((byte*)dlg + 192), T.Window(dlg).Timers.ContainsKey(1u), T.Window(dlg).Timers.ContainsKey(2u)));
        // Timer 2 then sets +192 and kills itself, so no timers remain.
        Module1.SendMessageW(hwnd, 275u, 2u, 0);
        Assert.Equal((1, 0), (*(int*)((byte*)dlg + 192), T.Window(dlg).Timers.Count));

        AssertBound(dlg, 1111, 200);
        // Index -1 appends and 0 inserts at the front, giving .1, .2, .3; deleting index 1 then
        // drops 10.0.0.2.
        Module1.NetLedInsertIp(dlg, -1, T.CString("10.0.0.2"));
        Module1.NetLedInsertIp(dlg, -1, T.CString("10.0.0.3"));
        Module1.NetLedInsertIp(dlg, 0, T.CString("10.0.0.1"));
        Module1.NetLedDeleteIp(dlg, 1);
        Assert.Equal(new[] { "10.0.0.1", "10.0.0.3" }, Member(dlg, 200).Items.Select(t => t.Text));
    }

    [Fact]
    public void Md5FailedChoiceHandlersSetTheChoiceAndClose()
    {
        // Two dialogs keep separate choices: each handler stores its number and ends only its own
        // dialog.
        CDlgMD5Failed* first = Module1.NewDlgMD5Failed(), second = Module1.NewDlgMD5Failed();
        Open(first);
        Open(second);
        Assert.Equal(0, Module1.MD5FailedGetChoice(first));
        Module1.MD5FailedCloseWithChoice1(first);
        Module1.MD5FailedCloseWithChoice2(second);
        Assert.Equal((1, true, 2, true), (Module1.MD5FailedGetChoice(first), T.Window(first).Ended, Module1.MD5FailedGetChoice(second), T.Window(second).Ended));
    }

    [Fact]
    public void ProgramBindsItsControlsAndSwallowsClosingKeysAndRightClicks()
    {
        CDlgProgram* dlg = Module1.NewDlgProgram();
        Open(dlg);
        AssertBound(dlg, 1145, 232, 1146, 348, 1152, 464, 1153, 580, 1104, 696, 1106, 812, 1105, 928, 1107, 1044, 1160, 1160, 1161, 1276, 1008, 1392);
        // 516 is WM_RBUTTONDOWN, which is handled like Enter, Esc and Alt+F4.
        Assert.Equal(new[] { 1, 1, 1, 0, 1 }, Keys(dlg).Append(T.Key(dlg, 0, 516)));
        Assert.False(T.Window(dlg).Ended);
    }

    [Fact]
    public void ProgressSetsItsRangeAndTimerOnInitAndMovesItsBar()
    {
        CDlgProgress* dlg = Module1.NewDlgProgress();
        Open(dlg);
        var bar = (CProgressCtrl*)((byte*)dlg + 188);
        // Opening gives the bar at +188 ID 1109 and a range of 0 to 6, and starts timer 201.
        Assert.Equal((1109, 0, 6, true), (Member(dlg, 188).Id, Member(dlg, 188).RangeLow, Member(dlg, 188).RangeHigh, T.Window(dlg).Timers.ContainsKey(201u)));
        Module1.ProgressCtrlSetPos(bar, 4);
        Assert.Equal(4, Module1.ProgressCtrlGetPos(bar));
        Module1.ProgressCtrlSetRange(bar, 0, 10);
        Assert.Equal(10, Member(dlg, 188).RangeHigh);
    }

    [Fact]
    public void RemainPowerDrawsItsRectangleAndFramesItWithItsBrush()
    {
        Open(Module1.NewDlgRemainPower());
        using var bitmap = new Bitmap(20, 20);
        // The CDC handle fields at +4 and +8 both point to a HostDC drawing on a 20×20 bitmap.
        var dc = T.New<CDC>(12);
        *(int*)((byte*)dc + 4) = *(int*)((byte*)dc + 8) = T.Handle(new HostDC(bitmap));
        // A rectangle from (2, 2) to (18, 18).
        int* rect = (int*)T.New<tagRECT>(16);
        rect[0] = rect[1] = 2;
        rect[2] = rect[3] = 18;
        var brush = T.New<CBrush>(8);
        // In a COLORREF the low byte is red, so the brush 0x0000FF is red.
        Assert.Equal((1, 1), (Module1.DrawRectangle(dc, (tagRECT*)rect), Module1.BrushCreateSolidBrush(brush, 0x0000FFu)));
        Module1.FrameRectWithBrush(dc, (tagRECT*)rect, brush);
        // The frame turns corner pixel (2, 2) red, the inside stays white from DrawRectangle, and
        // (0, 0) outside keeps the bitmap's transparent zero.
        Assert.Equal((Color.Red.ToArgb(), Color.White.ToArgb(), 0), (bitmap.GetPixel(2, 2).ToArgb(), bitmap.GetPixel(10, 10).ToArgb(), bitmap.GetPixel(0, 0).ToArgb()));
    }

    [Fact]
    public void DialogsThatSwallowClosingKeysStayOpenAndBindTheirControls()
    {
        CDlgProgramSleep* sleep = Module1.NewDlgProgramSleep();
        Open(sleep);
        AssertBound(sleep, 1104, 196, 1005, 312);
        CDlgSetNetInfo* netInfo = Module1.NewDlgSetNetInfo();
        Open(netInfo);
        AssertBound(netInfo, 1104, 192);
        CDlgUserCloseBackup* backup = Module1.NewDlgUserCloseBackup();
        Open(backup);
        CDlgClearDataWarning* clear = DC_WFS200C_AP_PC.Module1.NewDlgClearDataWarning();
        Open(clear);
        // All four handle Enter, Esc and Alt+F4, pass 'A' through, and stay open.
        foreach (var dlg in new[] { (void*)sleep, netInfo, backup, clear })
        {
            Assert.Equal(new[] { 1, 1, 1, 0 }, Keys(dlg));
            Assert.False(T.Window(dlg).Ended);
        }
    }

    [Fact]
    public void PlainDialogsEndWithOkOnEnterAndCancelOnEsc()
    {
        // Each pass makes five fresh dialogs, so the Esc pass starts from dialogs not yet ended;
        // Enter must end them with 1 (IDOK) and Esc with 2 (IDCANCEL).
        foreach (var (key, result) in new[] { (13u, 1), (27u, 2) })
        {
            void*[] dialogs = { Module1.NewDlgSaveJpgPath(), Module1.NewDlgSelectDevice(), Module1.NewDlgWarningDeleteDevice(), Module1.NewDlgNetworkSettings(), Module1.NewAboutDlg() };
            foreach (void* dlg in dialogs)
            {
                Open(dlg);
                Assert.Equal((1, true, result), (T.Key(dlg, key), T.Window(dlg).Ended, T.Window(dlg).Result));
            }
            // The path and device dialogs each bind one control at +192, with IDs 1006 and 1104.
            AssertBound(dialogs[0], 1006, 192);
            AssertBound(dialogs[1], 1104, 192);
        }
    }

    [Fact]
    public void PicturePathAcceptsOnEnterAndIgnoresEsc()
    {
        CDlgSetPicturePath* dlg = Module1.NewDlgSetPicturePath();
        Open(dlg);
        AssertBound(dlg, 1006, 192);
        // Esc and Alt+F4 are swallowed, while Enter ends the dialog with IDOK.
        Assert.Equal((1, 1, false), (T.Key(dlg, 27), T.Key(dlg, 115, 260), T.Window(dlg).Ended));
        Assert.Equal((1, true, 1), (T.Key(dlg, 13), T.Window(dlg).Ended, T.Window(dlg).Result));
    }

    [Fact]
    public void ShowSdzHandlerTellsItsOwnerAndRepaints()
    {
        // A 116-byte CWnd gets its own host window to act as owner, so whatever the handler sends
        // it shows in LastMessage.
        var owner = T.New<CWnd>(116);
        HostWnd ownerWindow = Module1.CreateHostWindow(0, 0, owner);
        CDlgShowSdz* dlg = Module1.NewDlgShowSdz(owner);
        Open(dlg);
        int painted = T.Window(dlg).Invalidations;
        Module1.ShowSdzNotifyOwnerAndRepaint(dlg);
        // The handler leaves 1224 as the owner's last message and invalidates the dialog exactly
        // once.
        Assert.Equal((1224u, painted + 1), (ownerWindow.LastMessage, T.Window(dlg).Invalidations));
        Assert.Equal(new[] { 1, 1, 1, 0 }, Keys(dlg));
    }

    [Fact]
    public void MailTestLogWritesToItsRichEditAndRunsItsWorker()
    {
        CDlgMailTestLog* dlg = Module1.NewDlgMailTestLog();
        Open(dlg);
        AssertBound(dlg, 1137, 200);
        // The two ReplaceSel calls leave their texts joined in order, and running the worker
        // afterwards does not change the text.
        Module1.RichEditCtrlReplaceSel((CRichEditCtrl*)((byte*)dlg + 200), T.Wide("Connecting\r\n"), 0);
        Module1.RichEditCtrlReplaceSel((CRichEditCtrl*)((byte*)dlg + 200), T.Wide("Sent"), 0);
        Module1.MailTestLogThreadProc(dlg);
        Assert.Equal("Connecting\r\nSent", Member(dlg, 200).Text);
    }

    [Fact]
    public void ControlClassesSizeRowsDropScrollBarsAndRefuseTyping()
    {
        CListCtrlEx* list = Module1.NewListCtrlEx();
        HostWnd listWindow = Module1.CreateHostWindow(0, 1, list);
        // A MEASUREITEMSTRUCT viewed as six ints, where index 4 is itemHeight, preset to 17.
        var measure = (int*)T.New<tagMEASUREITEMSTRUCT>(24);
        measure[4] = 17;
        // WM_MEASUREITEM (44) sent before the row height at +136 is set leaves 17 unchanged.
        Module1.SendMessageW(listWindow.Handle, 44u, 0u, (int)measure);
        *(int*)((byte*)list + 136) = 30;
        Assert.Equal(17, measure[4]);
        // With +136 at 30, the same message sets the height to 30.
        Module1.SendMessageW(listWindow.Handle, 44u, 0u, (int)measure);
        // 0x00300001 holds WS_VSCROLL (0x00200000), WS_HSCROLL (0x00100000) and bit 0;
        // WM_NCCALCSIZE (131) strips both scroll bits, leaving 1.
        listWindow.Style = 0x00300001u;
        Module1.SendMessageW(listWindow.Handle, 131u, 0u, 0);
        Assert.Equal((30, 1u), (measure[4], listWindow.Style));

        HostWnd edit = Module1.CreateHostWindow(0, 2, Module1.NewDoNotInputEdit());
        // WM_CHAR (258) with 'x' is dropped, so the edit stays empty.
        Module1.SendMessageW(edit.Handle, 258u, 'x', 0);
        Assert.Equal("", edit.Text);
    }
}
