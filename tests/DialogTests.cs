/*
 * Exercises the program's dialogs in the test host. Each test allocates a dialog through Module1
 * or DC and may preset fields by byte offset or through setters. It then opens the dialog with
 * CreateDialogWindow, drives it with messages and key presses, and reads back member windows,
 * chart panes and getters. A member window is found by adding its offset to the dialog pointer and
 * looking up the handle stored there. MainDialog stores the main dialog in g_pDlgMain, so it must
 * run before any dialog that reads the main dialog's sensor lists or fields. PreTranslate returns
 * 1 for a key the dialog handled and 0 for one it let pass.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;
using ZedGraph;
using DC = DC_WFS200C_AP_PC.Module1;

public unsafe class DialogTests
{
    /// <summary>
    /// Creates the window for a dialog object and returns its window handle, which SmallDialogTests
    /// passes directly to SetTimer and SendMessageW.
    /// </summary>
    internal static int Open(void* dlg) => Module1.CreateDialogWindow(dlg, 0);

    /// <summary>
    /// Looks up the host window of the control embedded at the given byte offset inside the dialog
    /// object, using the handle T.Window reads from that member.
    /// </summary>
    internal static HostWnd Member(void* dlg, int offset) => T.Window((byte*)dlg + offset);

    /// <summary>Each pair (control ID, member offset) is a child of the dialog bound to that member.</summary>
    internal static void AssertBound(void* dlg, params int[] idAndOffset)
    {
        // Entries are read two at a time, so the array must have an even length.
        for (int i = 0; i < idAndOffset.Length; i += 2)
        {
            // ID and parent are compared as one tuple, so a control created under another window
            // fails even with the right ID, and the failure shows both values.
            Assert.Equal((idAndOffset[i], T.Hwnd(dlg)), (Member(dlg, idAndOffset[i + 1]).Id, Member(dlg, idAndOffset[i + 1]).Parent));
        }
    }

    /// <summary>
    /// Sends WM_COMMAND (273) with the control ID in wParam, which is how a button click reaches
    /// the dialog's command handlers; id 1 is IDOK.
    /// </summary>
    internal static void Click(void* dlg, int id) => Module1.SendMessageW(T.Hwnd(dlg), 273u, (uint)id, 0);

    private static CAppForPo4851Dlg* MainDialog()
    {
        CAppForPo4851Dlg* dlg = Module1.NewAppDialog();
        // The global is set before Open, so dialogs made later, such as the table chart and
        // connect dialogs, reach this object's lists and fields.
        Module1.g_pDlgMain = dlg;
        Open(dlg);
        return dlg;
    }

    /// <summary>One more sensor in the main dialog's humidity (+848) and temperature (+1004) lists: points at 10:00, 10:05, 10:10.</summary>
    private static void AddSensor(CAppForPo4851Dlg* dlg, double humidity, double temperature)
    {
        PointPairList hum = new PointPairList(), tem = new PointPairList();
        for (int i = 0; i < 3; i++)
        {
            // Three points five minutes apart from 10:00, with values rising by one: humidity 50
            // gives 50, 51 and 52.
            hum.Add(new XDate(2024, 5, 1, 10, 5 * i, 0), humidity + i);
            tem.Add(new XDate(2024, 5, 1, 10, 5 * i, 0), temperature + i);
        }
        // Each list is wrapped in a 4-byte root from the program's heap and appended, so a
        // sensor's index is the order of its AddSensor call.
        Module1.PointListArrayAdd((CArray_gcroot_PointPairList*)((byte*)dlg + 848), Module1.CreateRootA(T.New<gcroot_PointPairList>(4), hum));
        Module1.PointListArrayAdd((CArray_gcroot_PointPairList*)((byte*)dlg + 1004), Module1.CreateRootA(T.New<gcroot_PointPairList>(4), tem));
    }

    /// <summary>
    /// Reads back one sensor's list from the array at offset 848 (humidity) or 1004 (temperature).
    /// </summary>
    private static PointPairList Points(CAppForPo4851Dlg* dlg, int offset, int sensor) => Module1.RootAOperatorArrow(Module1.PointListArrayElementAt((CArray_gcroot_PointPairList*)((byte*)dlg + offset), sensor));

    /// <summary>Temperature above humidity, apart, both inside the dialog's client area.</summary>
    private static void AssertStacked(void* dlg, ZedGraphControl temperature, ZedGraphControl humidity)
    {
        Rectangle client = T.Window(dlg).Form.ClientRectangle;
        // Bottom <= Top lets the two charts touch but not overlap.
        Assert.True(client.Contains(temperature.Bounds) && client.Contains(humidity.Bounds) && temperature.Bottom <= humidity.Top);
    }

    /// <summary>
    /// Joins the Y values with spaces so a whole series compares as one string, such as "51 52".
    /// </summary>
    private static string Ys(IPointList points) => string.Join(" ", Enumerable.Range(0, points.Count).Select(i => points[i].Y));

    [Fact]
    public void MainDialogFindsRenumbersAndPlacesTreeItemsChecksReadingsAndCopiesPoints()
    {
        CAppForPo4851Dlg* dlg = MainDialog();
        List<HostItem> tree = Member(dlg, 432).Items;
        // Handle 1 is the root and handles 10, 11 and 12 are its children, carrying data 0, 1 and
        // 2.
        tree.Add(new HostItem { Handle = 1 });
        for (int i = 0; i < 3; i++)
        {
            tree.Add(new HostItem { Handle = 10 + i, Parent = 1, Data = i });
        }
        // Data 2 finds handle 12, and the item before it is handle 11.
        Assert.Equal(12, (int)Module1.FindTreeItemByData(dlg, 2));
        Assert.Equal(11, (int)Module1.FindTreeItemBefore(dlg, 2));
        // Removes handle 11 (data 1) as a deletion would, leaving data 0 and 2.
        tree.RemoveAt(2);
        // Renumbering after deleting index 1 moves data 2 down to 1 and leaves 0 alone.
        Module1.RenumberTreeItemsAfterDelete(dlg, 1);
        Assert.Equal(new[] { 0, 1 }, tree.Skip(1).Select(t => t.Data));
        // After an add at index 0, data 1 becomes 2 while 0 stays, so only items above the index
        // shift.
        Module1.RenumberTreeItemsAfterAdd(dlg, 0);
        Assert.Equal(new[] { 0, 2 }, tree.Skip(1).Select(t => t.Data));

        AddSensor(dlg, 50, 20);
        AddSensor(dlg, 60, 30);
        // Clearing sensor 1 empties both of its lists and leaves sensor 0 with three points in
        // each.
        Module1.ClearSensorPoints(dlg, 1);
        Assert.Equal((3, 3, 0, 0), (Points(dlg, 848, 0).Count, Points(dlg, 1004, 0).Count, Points(dlg, 848, 1).Count, Points(dlg, 1004, 1).Count));
        PointPairList hum = new PointPairList(), tem = new PointPairList();
        // Copies sensor 0 from 10:05 on: of 50, 51 and 52 at 10:00, 10:05 and 10:10, only 51 and
        // 52 remain, and likewise 21 and 22 for temperature.
        Module1.CopySensorPoints(dlg, 0, hum, tem, 2024, 5, 1, 10, 5, 1);
        Assert.Equal(("51 52", "21 22"), (Ys(hum), Ys(tem)));

        // Both readings are rewritten in place: the filler letters between digits become decimal
        // points, semicolons become commas, and the trailing two characters become CR LF.
        sbyte* wifi = T.Ansi("+12x3;-45y6??"), plain = T.Ansi("12;+34x5;-67x8??");
        // Mode 1 takes two signed values and mode 0 an unsigned field before two signed values; a
        // well-formed reading returns 1.
        Assert.Equal((1, 1), (Module1.CheckReadingFormat(dlg, wifi, 1), Module1.CheckReadingFormat(dlg, plain, 0)));
        Assert.Equal(("+12.3,-45.6\r\n", "12,+34.5,-67.8\r\n"), (new string(wifi), new string(plain)));
        // ejy is read for indices 0 to 9 of a freshly opened main dialog and compared against a
        // fixed list.
        Assert.Equal(new[] { 45, 60, 80, 95, 170, 80, 105, 75, 65, 20 }, Enumerable.Range(0, 10).Select(i => Module1.ejy(dlg, i)));
    }

    [Fact]
    public void MainDialogBookkeepingMissesAndRejectsBadReadings()
    {
        CAppForPo4851Dlg* dlg = MainDialog();
        List<HostItem> tree = Member(dlg, 432).Items;
        tree.Add(new HostItem { Handle = 1 });
        tree.Add(new HostItem { Handle = 10, Parent = 1, Data = 0 });
        // Lookups that find nothing return null: no child carries data 5, and the item with data 0
        // has nothing before it.
        Assert.True(Module1.FindTreeItemByData(dlg, 5) == null && Module1.FindTreeItemBefore(dlg, 0) == null);
        AddSensor(dlg, 50, 20);
        Module1.ClearSensorPoints(dlg, 1);
        // With only sensor 0 present, clearing index 1 or -1 must leave sensor 0's lists intact.
        Module1.ClearSensorPoints(dlg, -1);
        Assert.Equal((3, 3), (Points(dlg, 848, 0).Count, Points(dlg, 1004, 0).Count));
        // Each reading breaks mode 1 once: a letter among digits, a '*' where a sign belongs, a
        // letter in the second value, or a mode 0 layout.
        foreach (string reading in new[] { "+1a.3,-45.6\r\n", "*12.3,-45.6\r\n", "+12.3,-4b.6\r\n", "12,+34.5,-67.8\r\n" })
        {
            Assert.Equal(0, Module1.CheckReadingFormat(dlg, T.Ansi(reading), 1));
        }
        // The mode 0 counterparts: a letter in the first field, a '*' sign, a letter in the last
        // value, or a mode 1 layout.
        foreach (string reading in new[] { "1a,+34.5,-67.8\r\n", "12,*34.5,-67.8\r\n", "12,+34.5,-6c.8\r\n", "+12.3,-45.6\r\n" })
        {
            Assert.Equal(0, Module1.CheckReadingFormat(dlg, T.Ansi(reading), 0));
        }
    }

    [Fact]
    public void ErrorDataChartsShowFiveMinutesFromTheStoredTimeAndIgnoreWheelAndClosingKeys()
    {
        CDlgErrorDataZedGraph* dlg = DC.NewDlgErrorDataZedGraph();
        // Data is set before Open, so the charts are built from the stored time of 14:30 when the
        // window is created.
        DC.SetDataToGraphPaneHumidity(dlg, T.CString("errors.dat"), 0xFFu, 2024, 5, 1, 14, 30);
        Open(dlg);
        // Each chart is a WinForms ZedGraphControl hosted at a member offset, 232 for humidity and
        // 348 for temperature.
        ZedGraphControl humidity = Module1.WinFormsControlGetControl((Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl*)((byte*)dlg + 232)), temperature = Module1.WinFormsControlGetControl((Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl*)((byte*)dlg + 348));
        AssertStacked(dlg, temperature, humidity);
        Assert.Equal(("Humidity", 0.0, 100.0), (humidity.GraphPane.Title.Text, humidity.GraphPane.YAxis.Scale.Min, humidity.GraphPane.YAxis.Scale.Max));
        Assert.Equal(("Temperature", -40.0, 80.0), (temperature.GraphPane.Title.Text, temperature.GraphPane.YAxis.Scale.Min, temperature.GraphPane.YAxis.Scale.Max));
        foreach (ZedGraphControl chart in new[] { humidity, temperature })
        {
            Scale x = chart.GraphPane.XAxis.Scale;
            Assert.Equal((AxisType.Date, "HH:mm"), (chart.GraphPane.XAxis.Type, x.Format));
            // The X axis starts at the stored time as a fraction of a day: 14/24 + 30/1440 ≈
            // 0.604167, compared to six decimal places.
            Assert.Equal(14 / 24.0 + 30 / 1440.0, x.Min, 6);
            // Five minutes is 5/1440 of a day, about 0.003472.
            Assert.Equal(5 / 1440.0, x.Max - x.Min, 6);
            Assert.False(chart.GraphPane.Legend.IsVisible || chart.IsEnableWheelZoom || chart.IsShowContextMenu);
        }
        // 522 is WM_MOUSEWHEEL and 260 WM_SYSKEYDOWN, so 115 with 260 is Alt+F4; the wheel, Enter,
        // Esc and Alt+F4 give 1, while 'A' and Alt+X give 0.
        Assert.Equal(new[] { 1, 1, 1, 1, 0, 0 }, new[] { T.Key(dlg, 0, 522), T.Key(dlg, 13), T.Key(dlg, 27), T.Key(dlg, 115, 260), T.Key(dlg, 'A'), T.Key(dlg, 'X', 260) });
        Assert.False(T.Window(dlg).Ended);
    }

    [Fact]
    public void TableChartsGetOneCurveEachInTheStoredColourFromTheMainDialogsLists()
    {
        CAppForPo4851Dlg* main = MainDialog();
        AddSensor(main, 50, 20);
        AddSensor(main, 60, 30);
        CDlgShowZedGraphForTable* dlg = Module1.NewDlgShowZedGraphForTable();
        // Asks for sensor 1 from 10:05 in colour 0x336699; a COLORREF keeps red in its low byte,
        // so the curves come out R 0x99, G 0x66, B 0x33.
        Module1.SetCurveInfo(dlg, 1, T.CString("Lab"), T.CString("lab.dat"), 0x336699u, 2024, 5, 1, 10, 5);
        Open(dlg);
        ZedGraphControl humidityChart = Module1.WinFormsControlGetControl((Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl*)((byte*)dlg + 240)), temperatureChart = Module1.WinFormsControlGetControl((Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl*)((byte*)dlg + 356));
        AssertStacked(dlg, temperatureChart, humidityChart);
        GraphPane humidity = humidityChart.GraphPane, temperature = temperatureChart.GraphPane;
        Assert.Equal(("Humidity", "Temperature", 1, 1), (humidity.Title.Text, temperature.Title.Text, humidity.CurveList.Count, temperature.CurveList.Count));
        Assert.Equal((Color.FromArgb(0x99, 0x66, 0x33), Color.FromArgb(0x99, 0x66, 0x33)), (humidity.CurveList[0].Color, temperature.CurveList[0].Color));
        // Sensor 1 was added with 60 and 30, so its points from 10:05 on are 61, 62 and 31, 32.
        Assert.Equal(("61 62", "31 32"), (Ys(humidity.CurveList[0].Points), Ys(temperature.CurveList[0].Points)));
        Assert.Equal(1, T.Key(dlg, 13));
        Assert.False(T.Window(dlg).Ended);
    }

    [Fact]
    public void TableChartsStayEmptyForAnUnknownSensorOrALaterTime()
    {
        CAppForPo4851Dlg* main = MainDialog();
        AddSensor(main, 50, 20);
        // Sensor 3 does not exist, and 11:00 is after sensor 0's last point at 10:10; each chart
        // still gets one curve, but it has no points.
        foreach (var (sensor, hour) in new[] { (3, 10), (0, 11) })
        {
            CDlgShowZedGraphForTable* dlg = Module1.NewDlgShowZedGraphForTable();
            Module1.SetCurveInfo(dlg, sensor, T.CString("Lab"), T.CString("lab.dat"), 0u, 2024, 5, 1, (uint)hour, 0);
            Open(dlg);
            Assert.Equal(0, Module1.WinFormsControlGetControl((Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl*)((byte*)dlg + 240)).GraphPane.CurveList[0].Points.Count);
            Assert.Equal(0, Module1.WinFormsControlGetControl((Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl*)((byte*)dlg + 356)).GraphPane.CurveList[0].Points.Count);
        }
    }

    [Fact]
    public void AllErrorDataKeepsTheLatestRecordTimeAndClearsItsList()
    {
        CDlgAllErrorData* dlg = DC.NewDlgAllErrorData();
        // Makes a host list window for the member at +220 under the dialog's handle and gives it
        // two items for ClearErrorList to remove.
        HostWnd list = Module1.CreateHostWindow(Open(dlg), 1, (byte*)dlg + 220);
        list.Items.AddRange(new[] { new HostItem(), new HostItem() });
        // Only the second call is later than what is stored; the third, on 30 April, is earlier,
        // so 3 May 01:02:03 stays as six ushorts at +208.
        DC.UpdateLatestTime(dlg, 2024, 5, 1, 8, 0, 0);
        DC.UpdateLatestTime(dlg, 2024, 5, 3, 1, 2, 3);
        DC.UpdateLatestTime(dlg, 2024, 4, 30, 23, 59, 59);
        ushort* latest = (ushort*)((byte*)dlg + 208);
        Assert.Equal(new ushort[] { 2024, 5, 3, 1, 2, 3 }, new[] { latest[0], latest[1], latest[2], latest[3], latest[4], latest[5] });
        // IsCleared gives 0 until ClearErrorList runs, and then 1 with the list empty.
        Assert.Equal(0, DC.IsCleared(dlg));
        DC.ClearErrorList(dlg);
        Assert.Equal((0, 1), (list.Items.Count, DC.IsCleared(dlg)));
    }

    [Fact]
    public void AllErrorDataTakesOnlyLaterTimesFieldByFieldAndIgnoresClosingKeys()
    {
        CDlgAllErrorData* dlg = DC.NewDlgAllErrorData();
        Open(dlg);
        ushort* latest = (ushort*)((byte*)dlg + 208);
        // Presets the latest time to 2024-05-03 01:02:03 directly in the six fields.
        latest[0] = 2024;
        latest[1] = 5;
        latest[2] = 3;
        latest[3] = 1;
        latest[4] = 2;
        latest[5] = 3;
        // Checked in order against the running latest: an earlier year is ignored and an equal
        // time changes nothing. A later second, minute, hour or month each replaces all six
        // fields, so comparison runs from year down to second.
        ushort[][] records =
        {
            new ushort[] { 2023, 12, 31, 23, 59, 59 }, new ushort[] { 2024, 5, 3, 1, 2, 3 }, new ushort[] { 2024, 5, 3, 1, 2, 4 },
            new ushort[] { 2024, 5, 3, 1, 3, 0 }, new ushort[] { 2024, 5, 3, 2, 0, 0 }, new ushort[] { 2024, 6, 1, 0, 0, 0 },
        };
        string[] expected = { "2024 5 3 1 2 3", "2024 5 3 1 2 3", "2024 5 3 1 2 4", "2024 5 3 1 3 0", "2024 5 3 2 0 0", "2024 6 1 0 0 0" };
        for (int i = 0; i < records.Length; i++)
        {
            ushort[] r = records[i];
            DC.UpdateLatestTime(dlg, r[0], r[1], r[2], r[3], r[4], r[5]);
            Assert.Equal(expected[i], string.Join(" ", Enumerable.Range(0, 6).Select(f => latest[f])));
        }
        // Enter, Esc and Alt+F4 are handled, 'A' is not, and the dialog stays open.
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { T.Key(dlg, 13), T.Key(dlg, 27), T.Key(dlg, 115, 260), T.Key(dlg, 'A') });
        Assert.False(T.Window(dlg).Ended);
    }

    /// <summary>
    /// Edit offsets in the order port, Ta, Tb, Ha and Hb, matching GetPortNum and GetNewTa through
    /// GetNewHb.
    /// </summary>
    private static readonly int[] s_sensorEdits = { 3056, 2708, 2824, 2476, 2592 };

    [Fact]
    public void EditOneOfSensorShowsTheSensorTakesTypedValuesOnEnterAndWorksItsControls()
    {
        CDlgEditOneOfSensor* dlg = DC.NewDlgEditOneOfSensor();
        // Fields are preset by offset before Open: an address at +196, port 502 at +200, and
        // doubles 1.5 at +208 and -2 at +232. Open shows these as "502 1.5 0 0 -2", with the two
        // edits in between showing 0.
        byte* d = (byte*)dlg;
        *(uint*)(d + 196) = 0xC0A80114u;
        *(int*)(d + 200) = 502;
        *(double*)(d + 208) = 1.5;
        *(double*)(d + 232) = -2;
        Open(dlg);
        // Eleven ID/offset pairs: the edits, the IP address control at +2940 and the buttons at
        // +3172 and +3288 must all be children of this dialog.
        AssertBound(dlg, 1010, 256, 1026, 372, 1016, 2360, 1051, 2476, 1052, 2592, 1045, 2708, 1046, 2824, 1127, 2940, 1061, 3056, 1110, 3172, 1128, 3288);
        Assert.Equal((0xC0A80114u, "502 1.5 0 0 -2"), (Member(dlg, 2940).Address, string.Join(" ", s_sensorEdits.Select(o => Member(d, o).Text))));

        // New values go into the controls, not the fields, so the getters only change once Enter
        // copies them over.
        Module1.IPAddressCtrlSetAddress((CIPAddressCtrl*)(d + 2940), 10, 0, 0, 7);
        string[] typed = { "8080", "0.5", "-1", "2", "3.25" };
        for (int i = 0; i < typed.Length; i++)
        {
            Module1.SetControlText((CWnd*)(d + s_sensorEdits[i]), typed[i]);
        }
        // Enter is handled and the dialog stays open, but the typed address and numbers are now in
        // the fields.
        Assert.Equal(1, T.Key(dlg, 13));
        Assert.False(T.Window(dlg).Ended);
        Assert.Equal((0x0A000007u, 8080), (DC.GetIpAddr(dlg), DC.GetPortNum(dlg)));
        Assert.Equal((0.5, -1.0, 2.0, 3.25), (DC.GetNewTa(dlg), DC.GetNewTb(dlg), DC.GetNewHa(dlg), DC.GetNewHb(dlg)));

        DC.SetSel((CEdit*)(d + 256), 2, 5, 0);
        Assert.Equal((2, 5), (Member(d, 256).SelStart, Member(d, 256).SelEnd));
        // After SetSel(2, 5), resetting moves the first edit's selection back to 0..0.
        DC.ResetFirstEditCaret(dlg);
        Assert.Equal((0, 0), (Member(d, 256).SelStart, Member(d, 256).SelEnd));
        DC.SetReadOnly((CEdit*)(d + 3056), 1);
        DC.SetCheck((CButton*)(d + 3172), 1);
        Assert.Equal((true, 1, 0), (Member(d, 3056).ReadOnly, DC.GetCheck((CButton*)(d + 3172)), DC.GetCheck((CButton*)(d + 3288))));
    }

    [Fact]
    public void EditOneOfSensorKeepsItsValuesOnEscAndAltF4AndReadsTheLeadingNumber()
    {
        CDlgEditOneOfSensor* dlg = DC.NewDlgEditOneOfSensor();
        byte* d = (byte*)dlg;
        Open(dlg);
        Module1.SetControlText((CWnd*)(d + 3056), "8080");
        // Esc and Alt+F4 are swallowed; 'A' is not, so the window's last message is its WM_KEYDOWN
        // (256).
        Assert.Equal(new[] { 1, 1, 0 }, new[] { T.Key(dlg, 27), T.Key(dlg, 115, 260), T.Key(dlg, 'A') });
        // The port stays 0 because only Enter copies the edit into the field.
        Assert.Equal((0, 256u, false), (DC.GetPortNum(dlg), T.Window(dlg).LastMessage, T.Window(dlg).Ended));
        T.Key(dlg, 13);
        Assert.Equal(8080, DC.GetPortNum(dlg));
        // Text with no leading number gives 0, and "6000x" gives 6000, so parsing stops at the
        // first non-digit.
        Module1.SetControlText((CWnd*)(d + 3056), "port");
        T.Key(dlg, 13);
        Assert.Equal(0, DC.GetPortNum(dlg));
        Module1.SetControlText((CWnd*)(d + 3056), "6000x");
        T.Key(dlg, 13);
        Assert.Equal(6000, DC.GetPortNum(dlg));
    }

    [Fact]
    public void FindWiFiSensorListsEachResultAndWalksTheSelectedOnes()
    {
        // A 20-byte CArray of ints, sized to 3 and holding 100, 101 and 102, is handed over before
        // Open, which fills the list control from it.
        CArray_int* results = T.New<CArray_int>(20);
        Module1.ArraySetSize(results, 3, -1);
        for (int i = 0; i < 3; i++)
        {
            *Module1.IntArrayElementAt(results, i) = 100 + i;
        }
        CDlgFindWiFiSensor* dlg = DC.NewDlgFindWiFiSensor();
        DC.SetListData(dlg, results);
        Open(dlg);
        List<HostItem> items = Member(dlg, 192).Items;
        Assert.Equal(new[] { 100, 101, 102 }, items.Select(t => t.Data));
        // State 2 marks an item as selected, so items 0 and 2 form the selection.
        items[0].State = items[2].State = 2;
        var list = (CListCtrl*)((byte*)dlg + 192);
        var selected = new List<int>();
        // GetNextSelectedItem returns the current index and advances pos, which becomes null after
        // the last selected item and ends the loop.
        for (__POSITION* pos = DC.GetFirstSelectedItemPosition(list); pos != null;)
        {
            selected.Add(DC.GetNextSelectedItem(list, &pos));
        }
        Assert.Equal(new[] { 0, 2 }, selected);
    }

    [Fact]
    public void FindWiFiSensorWithoutResultsOrSelectionWalksNothing()
    {
        CDlgFindWiFiSensor* dlg = DC.NewDlgFindWiFiSensor();
        Open(dlg);
        // Without SetListData, Open leaves the list alone: an item added afterwards stays, and
        // with nothing selected the walk starts at null.
        Member(dlg, 192).Items.Add(new HostItem());
        Assert.True(Member(dlg, 192).Items.Count == 1 && DC.GetFirstSelectedItemPosition((CListCtrl*)((byte*)dlg + 192)) == null);
        dlg = DC.NewDlgFindWiFiSensor();
        // An empty array gives an empty list.
        DC.SetListData(dlg, T.New<CArray_int>(20));
        Open(dlg);
        Assert.Empty(Member(dlg, 192).Items);
    }

    [Fact]
    public void GetIpAndConnectStopsTheBroadcastOnCloseAndShowsOrHidesItsCheck()
    {
        CAppForPo4851Dlg* main = MainDialog();
        *(int*)((byte*)main + 420) = 1;
        CDlgGetIpAndConnect* dlg = DC.NewDlgGetIpAndConnect();
        Open(dlg);
        AssertBound(dlg, 1117, 208, 1163, 324);
        // 0 hides the check box at +324 and 1 shows it again.
        DC.SetReadOnlyCheckItemState(dlg, 0);
        Assert.False(Member(dlg, 324).Visible);
        DC.SetReadOnlyCheckItemState(dlg, 1);
        Assert.True(Member(dlg, 324).Visible);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { T.Key(dlg, 13), T.Key(dlg, 27), T.Key(dlg, 115, 260) });
        Assert.Equal(1, *(int*)((byte*)main + 420));
        // WM_CLOSE (16) is what clears the flag and ends the dialog.
        Module1.SendMessageW(T.Hwnd(dlg), 16u, 0u, 0);
        Assert.Equal((0, true), (*(int*)((byte*)main + 420), T.Window(dlg).Ended));
    }

    private static readonly int[] s_limitEdits = { 240, 356, 472, 588 };

    private static double[] Limits(CDlgSetSensorLimit* dlg)
    {
        double hMax, hMin, tMax, tMin;
        // Reads all four limits through pointers, in the order humidity max, humidity min,
        // temperature max, temperature min.
        Module1.SetSensorLimitGetLimits(dlg, &hMax, &hMin, &tMax, &tMin);
        return new[] { hMax, hMin, tMax, tMin };
    }

    private static CDlgSetSensorLimit* OpenLimits(params string[] texts)
    {
        CDlgSetSensorLimit* dlg = Module1.NewDlgSetSensorLimit();
        // The preset strings fill the four edits on Open, and the given texts then overwrite the
        // edits in s_limitEdits order.
        Module1.SetSensorLimitSetLimits(dlg, T.CString("90"), T.CString("10"), T.CString("60.5"), T.CString("-20"));
        Open(dlg);
        for (int i = 0; i < texts.Length; i++)
        {
            Module1.SetControlText((CWnd*)((byte*)dlg + s_limitEdits[i]), texts[i]);
        }
        return dlg;
    }

    [Fact]
    public void SensorLimitShowsItsFourLimitsAndOkTurnsTheEditedOnesIntoNumbers()
    {
        CDlgSetSensorLimit* dlg = OpenLimits();
        Assert.Equal("90 10 60.5 -20", string.Join(" ", s_limitEdits.Select(o => Member(dlg, o).Text)));
        Module1.SetControlText((CWnd*)((byte*)dlg + 240), "85");
        Module1.SetControlText((CWnd*)((byte*)dlg + 588), "-10.5");
        // IDOK converts every edit to a number and ends the dialog with result 1; edits left
        // untouched keep their preset values.
        Click(dlg, 1);
        Assert.Equal(new[] { 85, 10, 60.5, -10.5 }, Limits(dlg));
        Assert.Equal((true, 1), (T.Window(dlg).Ended, T.Window(dlg).Result));
    }

    [Fact]
    public void SensorLimitIgnoresEnterAndEscAndReadsTheLeadingNumber()
    {
        CDlgSetSensorLimit* dlg = OpenLimits("85");
        Assert.Equal(new[] { 1, 1, 1 }, new[] { T.Key(dlg, 13), T.Key(dlg, 27), T.Key(dlg, 115, 260) });
        Assert.False(T.Window(dlg).Ended);
        // Until OK is clicked the getters return zeros, even with preset text and an edited first
        // box.
        Assert.Equal(new double[4], Limits(dlg));
        // "high" has no leading number and gives 0, "12abc" gives 12, "1e1" is read with its
        // exponent as 10, and the spaces around 7 are skipped.
        dlg = OpenLimits("high", "12abc", "1e1", " 7 ");
        Click(dlg, 1);
        Assert.Equal(new[] { 0, 12, 10, 7.0 }, Limits(dlg));
    }

    [Fact]
    public void SensorNameDialogsBindTheirControlsAndLetTheirWindowsBeCreated()
    {
        CDlgSetSensorName* name = Module1.NewDlgSetSensorName();
        Open(name);
        AssertBound(name, 1010, 256, 1037, 372, 1038, 952, 1051, 488, 1052, 604, 1045, 720, 1046, 836, 1059, 1300, 1104, 1184, 1130, 1068);
        // WM_CREATE (1) returning 0 lets the window be created; Enter is handled without ending
        // the dialog.
        Assert.Equal((0, 1, false), (Module1.SendMessageW(T.Hwnd(name), 1u, 0u, 0), T.Key(name, 13), T.Window(name).Ended));

        CDlgSetSensorNameNoclose* noclose = Module1.NewDlgSetSensorNameNoclose();
        Open(noclose);
        // The noclose variant binds the same first eight IDs at different offsets and adds 1060
        // and 1061.
        AssertBound(noclose, 1010, 248, 1037, 364, 1038, 480, 1051, 596, 1052, 712, 1045, 828, 1046, 944, 1059, 1060, 1060, 3048, 1061, 3164);
        Assert.Equal(0, Module1.SendMessageW(T.Hwnd(noclose), 1u, 0u, 0));
    }

    private static void Radio(CDlgShowMode* dlg, int id)
    {
        // Sets both radio states by hand, as a real radio click would, before sending the command;
        // id 0 leaves both unchecked.
        DC.SetCheck((CButton*)Module1.GetDlgItem((CWnd*)dlg, 1019), id == 1019 ? 1 : 0);
        DC.SetCheck((CButton*)Module1.GetDlgItem((CWnd*)dlg, 1020), id == 1020 ? 1 : 0);
        Click(dlg, id);
    }

    /// <summary>
    /// Counts how many of the three combo boxes at +208, +324 and +440 are visible.
    /// </summary>
    private static int CombosShown(CDlgShowMode* dlg) => new[] { 208, 324, 440 }.Count(o => Member(dlg, o).Visible);

    [Fact]
    public void ShowModeRadiosHideOrShowTheCombosAndSetTheMode()
    {
        CDlgShowMode* dlg = Module1.NewDlgShowMode();
        // Mode 0 with a stored time, so Open checks radio 1019 and hides all three combos.
        Module1.ShowModeSetModeAndTime(dlg, 0, 2024, 5, 1, 10, 20, 30);
        Open(dlg);
        Assert.Equal((1u, 0u, 0), (Module1.IsDlgButtonChecked((CWnd*)dlg, 1019), Module1.IsDlgButtonChecked((CWnd*)dlg, 1020), CombosShown(dlg)));
        Assert.Equal("2024 5 1 10 20 30", string.Join(" ", Module1.ShowModeGetYear(dlg), Module1.ShowModeGetMonth(dlg), Module1.ShowModeGetDay(dlg), Module1.ShowModeGetHour(dlg), Module1.ShowModeGetMinute(dlg), Module1.ShowModeGetSecond(dlg)));
        var combo = (CComboBox*)((byte*)dlg + 208);
        Module1.ComboBoxAddString(combo, T.Wide("1 hour"));
        Module1.ComboBoxAddString(combo, T.Wide("1 day"));
        Module1.ComboBoxSetCurSel(combo, 1);
        // Choosing 1020 sets mode 2 and shows all three combos, and going back to 1019 returns to
        // mode 0 and hides them.
        Radio(dlg, 1020);
        Assert.Equal((2, 3), (Module1.ShowModeGetMode(dlg), CombosShown(dlg)));
        Radio(dlg, 1019);
        Assert.Equal((0, 0), (Module1.ShowModeGetMode(dlg), CombosShown(dlg)));
    }

    [Fact]
    public void ShowModeOpensInTimedModeAndKeepsItWhenNoRadioIsChecked()
    {
        CDlgShowMode* dlg = Module1.NewDlgShowMode();
        // Mode 2 opens with radio 1020 checked and all three combos shown.
        Module1.ShowModeSetModeAndTime(dlg, 2, 2024, 5, 1, 10, 20, 30);
        Open(dlg);
        Assert.Equal((0u, 1u, 3), (Module1.IsDlgButtonChecked((CWnd*)dlg, 1019), Module1.IsDlgButtonChecked((CWnd*)dlg, 1020), CombosShown(dlg)));
        // Both radios end up unchecked, so the later click on 1019 finds no checked radio, and
        // mode 2 with its combos stays.
        Radio(dlg, 0);
        Click(dlg, 1019);
        Assert.Equal((2, 3), (Module1.ShowModeGetMode(dlg), CombosShown(dlg)));
        Assert.Equal(new[] { 1, 1, 1 }, new[] { T.Key(dlg, 13), T.Key(dlg, 27), T.Key(dlg, 115, 260) });
        Assert.False(T.Window(dlg).Ended);
    }
}
