/*
 * Checks the main dialog: one test builds it, installs it as g_pDlgMain, and checks both chart
 * panes and its key and wheel handling; the other runs Main while an idle handler closes the
 * dialog, so the message loop exits.
 */
using System;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

public unsafe class StartTests
{
    [Fact]
    public void MainDialogShowsBothChartsAndSwallowsEnterEscAndWheel()
    {
        CAppForPo4851Dlg* dlg = Module1.NewAppDialog();
        Module1.g_pDlgMain = dlg;
        int hwnd = Module1.CreateDialogWindow(dlg, 0);

        GraphPane temperature = Module1.GetTemperaturePane(dlg), humidity = Module1.GetHumidityPane(dlg);
        Assert.Equal("Temperature", temperature.Title.Text);
        Assert.Equal(new[] { -40.0, 80.0, 20.0 }, new[] { temperature.YAxis.Scale.Min, temperature.YAxis.Scale.Max, temperature.YAxis.Scale.MajorStep });
        Assert.Equal("Humidity", humidity.Title.Text);
        Assert.Equal(new[] { 0.0, 100.0, 20.0 }, new[] { humidity.YAxis.Scale.Min, humidity.YAxis.Scale.Max, humidity.YAxis.Scale.MajorStep });
        Assert.False(temperature.Legend.IsVisible || humidity.Legend.IsVisible);
        Assert.Equal(2, Module1.HostWindow(hwnd).Form.Controls.Count);

        // Enter (13), Esc (27) and a wheel message (522, WM_MOUSEWHEEL) must each return 1 and
        // leave the host window open.
        Assert.Equal(1, T.Key(dlg, 13));
        Assert.Equal(1, T.Key(dlg, 27));
        Assert.Equal(1, T.Key(dlg, 0, 522));
        Assert.False(Module1.HostWindow(hwnd).Ended);
        // An ordinary key returns 0, and the host then records 256 (WM_KEYDOWN) as its last
        // message.
        Assert.Equal(0, T.Key(dlg, 'A'));
        Assert.Equal(256u, Module1.HostWindow(hwnd).LastMessage);
    }

    [Fact]
    public void StartRunsTheMainDialogAndClosingItEndsWithZero()
    {
        EventHandler close = null;
        close = (s, e) =>
        {
            // Unsubscribing first limits the handler to one WM_CLOSE (16); Main must then return
            // 0.
            Application.Idle -= close;
            Module1.SendMessageW(T.Hwnd(Module1.g_pDlgMain), 16u, 0u, 0);
        };
        Application.Idle += close;
        Assert.Equal(0, Module1.Main());
        Assert.True(T.Window(Module1.g_pDlgMain).Ended);
    }
}
