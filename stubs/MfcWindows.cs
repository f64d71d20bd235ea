/*
 * Stand-in for the MFC window and dialog layer and the Win32 window calls beneath it. A window is
 * a small integer HWND into a table kept here; a CWnd keeps it at +32. A dialog's window is a
 * Windows Forms Form; its child controls are records (text, items, check, selection, range and
 * position, IP address, visibility) on which SendMessageW carries out the list view, tree view,
 * edit, button, combo box, progress and IP address messages the code sends. Other messages go
 * through the target's message map (AFX_MSGMAP) and then to the default procedure. The managed
 * ZedGraph controls are real controls on the form, reached through their site.
 * An app class is found through its number at +0 of the object (where MFC keeps the vtable) in
 * the class table, AfxClass.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZedGraph;

/// <summary>
/// A class table entry: the virtual functions an app class overrides and, for a dialog, the
/// control IDs of its template, the placeholder rectangles of its managed controls and its size
/// on screen.
/// </summary>
internal sealed class AfxClass
{
    internal static readonly List<AfxClass> All = new List<AfxClass> { null };
    internal readonly int Id;
    internal readonly string Name;
    internal readonly uint Size;
    internal readonly int[] Template;
    internal int Width = 420, Height = 300;
    internal readonly Dictionary<int, System.Drawing.Rectangle> Placeholders = new Dictionary<int, System.Drawing.Rectangle>();
    internal Action<IntPtr, IntPtr> DoDataExchange;
    internal Func<IntPtr, int> OnInitDialog;
    internal Action<IntPtr> OnOK;
    internal Func<IntPtr, IntPtr, int> PreTranslateMessage;
    internal Func<IntPtr, IntPtr> GetMessageMap;
    internal Func<IntPtr, uint, int, IntPtr, int> OnNotify;
    internal Func<IntPtr, uint, uint, int, int> WindowProc;

    internal AfxClass(string name, uint size, params int[] template)
    {
        Name = name;
        Size = size;
        Template = template;
        lock (All)
        {
            Id = All.Count;
            All.Add(this);
        }
    }

    /// <summary>A zeroed object of this class in the arena, its class number at +0.</summary>
    internal unsafe void* New()
    {
        void* obj = Module1.@new(Size);
        *(int*)obj = Id;
        return obj;
    }

    internal static unsafe AfxClass Of(void* obj)
    {
        if (obj == null)
        {
            return null;
        }
        int id = *(int*)obj;
        return id > 0 && id < All.Count ? All[id] : null;
    }
}

/// <summary>One entry of a message map: a message (with a control ID for WM_COMMAND) and its handler.</summary>
internal sealed class AfxMsgEntry
{
    internal uint Message;
    internal int Id;
    internal Func<IntPtr, uint, int, int> Handler;
}

/// <summary>A list, tree or combo box item.</summary>
internal sealed class HostItem
{
    internal int Handle, Parent, Data, State;
    internal string Text = "";
}

/// <summary>A window of the table: a dialog, a child control or a managed control.</summary>
internal sealed class HostWnd
{
    internal int Handle, Parent, Id;
    internal IntPtr Object;
    internal string Text = "";
    internal readonly List<HostItem> Items = new List<HostItem>();
    internal int Check, SelStart, SelEnd, CurSel = -1, RangeLow, RangeHigh = 100, Pos, Invalidations;
    internal uint Style, Address;
    internal bool ReadOnly, Visible = true, Ended, Closing;
    internal int Result;
    internal uint LastMessage;
    internal readonly Dictionary<uint, Timer> Timers = new Dictionary<uint, Timer>();
    internal Form Form;
    internal Control Control;
}

/// <summary>The Form of a dialog: closing, resizing and keys go through the MFC stand-in.</summary>
internal sealed class HostDialogForm : Form, IMessageFilter
{
    internal HostWnd Wnd;

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        Application.AddMessageFilter(this);
        SendSize();
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
        if (Wnd != null && IsHandleCreated)
        {
            SendSize();
        }
    }

    private unsafe void SendSize()
    {
        int* rect = (int*)Module1.@new(16);
        rect[0] = Left;
        rect[1] = Top;
        rect[2] = Right;
        rect[3] = Bottom;
        Module1.SendMessageW(Wnd.Handle, 532u, 2u, (int)rect);
        Module1.delete(rect);
        Module1.SendMessageW(Wnd.Handle, 5u, 0u, ClientSize.Width | ClientSize.Height << 16);
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        if (!Wnd.Ended)
        {
            Wnd.Closing = true;
            Module1.SendMessageW(Wnd.Handle, 16u, 0u, 0);
            Wnd.Closing = false;
        }
        e.Cancel = !Wnd.Ended;
        if (Wnd.Ended)
        {
            Application.RemoveMessageFilter(this);
        }
        base.OnFormClosing(e);
    }

    /// <summary>Keys and the wheel pass through the dialog's PreTranslateMessage first.</summary>
    public bool PreFilterMessage(ref Message m)
    {
        if (m.Msg != 256 && m.Msg != 260 && m.Msg != 522 || Wnd.Ended)
        {
            return false;
        }
        Control target = Control.FromHandle(m.HWnd);
        if (target == null || target.FindForm() != this && target != this)
        {
            return false;
        }
        return Module1.PreTranslate(Wnd.Handle, (uint)m.Msg, (uint)m.WParam.ToInt64(), (int)m.LParam.ToInt64()) != 0;
    }
}

internal unsafe partial class Module1
{
    private static readonly List<HostWnd> s_windows = new List<HostWnd> { null };
    private static readonly List<AfxMsgEntry[]> s_messageMaps = new List<AfxMsgEntry[]> { null };
    [ThreadStatic] private static Stack<int[]> s_currentMessage;
    private static int s_focus;

    // Window table

    internal static HostWnd HostWindow(int hWnd) => hWnd > 0 && hWnd < s_windows.Count ? s_windows[hWnd] : null;

    /// <summary>Creates a window record; obj is the CWnd that owns it, which gets the HWND at +32.</summary>
    internal static HostWnd CreateHostWindow(int parent, int id, void* obj)
    {
        var wnd = new HostWnd { Parent = parent, Id = id, Object = (IntPtr)obj };
        lock (s_windows)
        {
            wnd.Handle = s_windows.Count;
            s_windows.Add(wnd);
        }
        if (obj != null)
        {
            *(int*)((byte*)obj + 32) = wnd.Handle;
        }
        return wnd;
    }

    private static HostWnd WindowOf(void* cwnd) => cwnd == null ? null : HostWindow(*(int*)((byte*)cwnd + 32));

    private static HostWnd ChildOf(int parent, int id) => s_windows.Find(w => w != null && w.Parent == parent && w.Id == id);

    /// <summary>
    /// CWnd::FromHandle: the CWnd attached to the window, or a permanent wrapper made on first use.
    /// </summary>
    private static CWnd* FromHandle(HostWnd wnd)
    {
        if (wnd == null)
        {
            return null;
        }
        if (wnd.Object == IntPtr.Zero)
        {
            void* wrapper = @new(116);
            *(int*)((byte*)wrapper + 32) = wnd.Handle;
            wnd.Object = (IntPtr)wrapper;
        }
        return (CWnd*)wnd.Object;
    }

    // Message maps

    internal static AfxMsgEntry On(uint message, Func<IntPtr, uint, int, int> handler) => new AfxMsgEntry { Message = message, Handler = handler };

    /// <summary>ON_COMMAND / ON_BN_CLICKED for a control ID.</summary>
    internal static AfxMsgEntry OnCommand(int id, Action<IntPtr> handler) => new AfxMsgEntry { Message = 273u, Id = id, Handler = (o, w, l) => { handler(o); return 0; } };

    /// <summary>Builds a message map once and keeps it in cache.</summary>
    internal static AFX_MSGMAP* MessageMap(ref AFX_MSGMAP* cache, params AfxMsgEntry[] entries)
    {
        if (cache == null)
        {
            lock (s_messageMaps)
            {
                var map = (AFX_MSGMAP*)@new(8);
                *(int*)map = s_messageMaps.Count;
                s_messageMaps.Add(entries);
                cache = map;
            }
        }
        return cache;
    }

    private static AfxMsgEntry FindEntry(void* obj, uint message, int id)
    {
        AfxClass cls = AfxClass.Of(obj);
        if (cls?.GetMessageMap == null)
        {
            return null;
        }
        AfxMsgEntry[] entries = s_messageMaps[*(int*)cls.GetMessageMap((IntPtr)obj)];
        return Array.Find(entries, e => e.Message == message && e.Id == id);
    }

    // Sending and dispatching

    internal static int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam) => SendMessageW((int)hWnd, Msg, wParam, lParam);

    /// <summary>
    /// Delivers a message: through the owner's WindowProc when its class has one, else through
    /// its message map (WndWindowProc), else the default procedure.
    /// </summary>
    internal static int SendMessageW(int hWnd, uint Msg, uint wParam, int lParam)
    {
        HostWnd wnd = HostWindow(hWnd);
        if (wnd == null)
        {
            return 0;
        }
        wnd.LastMessage = Msg;
        (s_currentMessage ??= new Stack<int[]>()).Push(new[] { hWnd, (int)Msg, (int)wParam, lParam });
        try
        {
            AfxClass cls = AfxClass.Of((void*)wnd.Object);
            if (cls?.WindowProc != null)
            {
                return cls.WindowProc(wnd.Object, Msg, wParam, lParam);
            }
            return wnd.Object != IntPtr.Zero ? WndWindowProc((CWnd*)wnd.Object, Msg, wParam, lParam) : DefWindowProc(wnd, Msg, wParam, lParam);
        }
        finally
        {
            s_currentMessage.Pop();
        }
    }

    /// <summary>
    /// CWnd::WindowProc: WM_NOTIFY goes to OnNotify, WM_COMMAND to the entry for its control ID,
    /// any other message to the entry for it; what no entry takes goes to the default procedure.
    /// </summary>
    internal static int WndWindowProc(CWnd* pThis, uint message, uint wParam, int lParam)
    {
        HostWnd wnd = WindowOf(pThis);
        if (message == 78u)
        {
            AfxClass cls = AfxClass.Of(pThis);
            int result = 0;
            int handled = cls?.OnNotify != null ? cls.OnNotify((IntPtr)pThis, wParam, lParam, (IntPtr)(&result)) : WndOnNotify(pThis, wParam, lParam, &result);
            return handled != 0 ? result : DefWindowProc(wnd, message, wParam, lParam);
        }
        AfxMsgEntry entry = FindEntry(pThis, message, message == 273u ? (int)(wParam & 0xFFFF) : 0);
        if (entry != null)
        {
            return entry.Handler((IntPtr)pThis, wParam, lParam);
        }
        return DefWindowProc(wnd, message, wParam, lParam);
    }

    /// <summary>CWnd::OnNotify: the map entry for WM_NOTIFY from the control ID of the NMHDR.</summary>
    internal static int WndOnNotify(CWnd* pThis, uint wParam, int lParam, int* pResult)
    {
        AfxMsgEntry entry = FindEntry(pThis, 78u, *(int*)(lParam + 4));
        if (entry == null)
        {
            return 0;
        }
        *pResult = entry.Handler((IntPtr)pThis, wParam, lParam);
        return 1;
    }

    /// <summary>CWnd::Default: the default procedure for the message being handled.</summary>
    internal static int hzf(CWnd* pThis)
    {
        int[] msg = s_currentMessage?.Count > 0 ? s_currentMessage.Peek() : new[] { *(int*)((byte*)pThis + 32), 0, 0, 0 };
        return DefWindowProc(HostWindow(msg[0]), (uint)msg[1], (uint)msg[2], msg[3]);
    }

    /// <summary>
    /// The built-in behaviour of the controls and of a dialog: the messages the code sends to its
    /// controls, WM_CLOSE and IDOK/IDCANCEL ending a dialog, WM_NCHITTEST answering HTCLIENT.
    /// </summary>
    private static int DefWindowProc(HostWnd wnd, uint msg, uint wParam, int lParam)
    {
        if (wnd == null)
        {
            return 0;
        }
        List<HostItem> items = wnd.Items;
        switch (msg)
        {
        case 16u: // WM_CLOSE
            return wnd.Form != null ? SendMessageW(wnd.Handle, 273u, 2u, 0) : 0;
        case 132u: // WM_NCHITTEST
            return 1;
        case 273u: // WM_COMMAND: IDOK, IDCANCEL
            if (wnd.Form != null && (wParam & 0xFFFF) == 1u && AfxClass.Of((void*)wnd.Object)?.OnOK != null)
            {
                AfxClass.Of((void*)wnd.Object).OnOK(wnd.Object);
            }
            else if (wnd.Form != null && ((wParam & 0xFFFF) == 1u || (wParam & 0xFFFF) == 2u))
            {
                EndDialog(wnd, (int)(wParam & 0xFFFF));
            }
            return 0;
        case 177u: // EM_SETSEL
            wnd.SelStart = (int)wParam;
            wnd.SelEnd = lParam;
            return 0;
        case 183u: // EM_SCROLLCARET
            return 1;
        case 194u: // EM_REPLACESEL
            ReplaceSelection(wnd, new string((char*)lParam));
            return 0;
        case 207u: // EM_SETREADONLY
            wnd.ReadOnly = wParam != 0;
            return 1;
        case 258u: // WM_CHAR: the character replaces the selection
            ReplaceSelection(wnd, ((char)wParam).ToString());
            return 0;
        case 240u: // BM_GETCHECK
            return wnd.Check;
        case 241u: // BM_SETCHECK
            wnd.Check = (int)wParam;
            return 0;
        case 323u: // CB_ADDSTRING
            items.Add(new HostItem { Text = new string((char*)lParam) });
            return items.Count - 1;
        case 326u: // CB_GETCOUNT
            return items.Count;
        case 327u: // CB_GETCURSEL
            return wnd.CurSel;
        case 332u: // CB_FINDSTRING: the next item starting with the text, case-insensitive
            string prefix = new string((char*)lParam);
            for (int i = 1; i <= items.Count; i++)
            {
                int index = ((int)wParam + i) % items.Count;
                if (items[index].Text.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    return index;
                }
            }
            return -1;
        case 334u: // CB_SETCURSEL
            wnd.CurSel = wParam < (uint)items.Count ? (int)wParam : -1;
            return wnd.CurSel;
        case 336u: // CB_GETITEMDATA
            return wParam < (uint)items.Count ? items[(int)wParam].Data : -1;
        case 337u: // CB_SETITEMDATA
            if (wParam >= (uint)items.Count)
            {
                return -1;
            }
            items[(int)wParam].Data = lParam;
            return 0;
        case 1025u: // PBM_SETRANGE
            int previous = wnd.RangeLow & 0xFFFF | wnd.RangeHigh << 16;
            wnd.RangeLow = (short)(lParam & 0xFFFF);
            wnd.RangeHigh = (short)(lParam >> 16);
            return previous;
        case 1026u: // PBM_SETPOS
            int old = wnd.Pos;
            wnd.Pos = Math.Max(wnd.RangeLow, Math.Min(wnd.RangeHigh, (int)wParam));
            return old;
        case 1032u: // PBM_GETPOS
            return wnd.Pos;
        case 1125u: // IPM_SETADDRESS
            wnd.Address = (uint)lParam;
            return 0;
        case 1126u: // IPM_GETADDRESS
            *(uint*)lParam = wnd.Address;
            return 4;
        case 4100u: // LVM_GETITEMCOUNT
            return items.Count;
        case 4104u: // LVM_DELETEITEM
            if (wParam >= (uint)items.Count)
            {
                return 0;
            }
            items.RemoveAt((int)wParam);
            return 1;
        case 4105u: // LVM_DELETEALLITEMS
            items.Clear();
            return 1;
        case 4108u: // LVM_GETNEXTITEM: after wParam (-1 = from the start), state bits in lParam
            for (int i = (int)wParam + 1; i < items.Count; i++)
            {
                if ((items[i].State & lParam) == lParam)
                {
                    return i;
                }
            }
            return -1;
        case 4115u: // LVM_ENSUREVISIBLE
            return wParam < (uint)items.Count ? 1 : 0;
        case 4362u: // TVM_GETNEXTITEM: root 0, next 1, previous 2, parent 3, child 4
            HostItem item = items.Find(t => t.Handle == lParam);
            HostItem found = wParam == 0u ? items.Find(t => t.Parent == 0)
                : wParam == 4u ? items.Find(t => t.Parent == lParam)
                : wParam == 3u ? items.Find(t => item != null && t.Handle == item.Parent)
                : wParam == 1u && item != null ? items.Find(t => t.Parent == item.Parent && items.IndexOf(t) > items.IndexOf(item))
                : wParam == 2u && item != null ? items.FindLast(t => t.Parent == item.Parent && items.IndexOf(t) < items.IndexOf(item)) : null;
            return found?.Handle ?? 0;
        }
        return 0;
    }

    /// <summary>An edit's selection replaced by text, the caret after it.</summary>
    private static void ReplaceSelection(HostWnd wnd, string text)
    {
        int start = Math.Max(0, Math.Min(wnd.SelStart, wnd.Text.Length)), end = Math.Max(start, Math.Min(wnd.SelEnd, wnd.Text.Length));
        wnd.Text = wnd.Text.Substring(0, start) + text + wnd.Text.Substring(end);
        wnd.SelStart = wnd.SelEnd = start + text.Length;
    }

    /// <summary>
    /// Delivers a keystroke or wheel message as the message loop does: the dialog's
    /// PreTranslateMessage sees it first; when that leaves it, it is sent to the window. Returns
    /// nonzero when PreTranslateMessage took the message.
    /// </summary>
    internal static int PreTranslate(int hWnd, uint message, uint wParam, int lParam)
    {
        HostWnd dialog = HostWindow(hWnd);
        while (dialog != null && dialog.Form == null)
        {
            dialog = HostWindow(dialog.Parent);
        }
        if (dialog == null)
        {
            return 0;
        }
        var msg = (tagMSG*)@new(28);
        *(int*)msg = hWnd;
        *(int*)((byte*)msg + 4) = (int)message;
        *(int*)((byte*)msg + 8) = (int)wParam;
        *(int*)((byte*)msg + 12) = lParam;
        AfxClass cls = AfxClass.Of((void*)dialog.Object);
        int handled = cls?.PreTranslateMessage != null ? cls.PreTranslateMessage(dialog.Object, (IntPtr)msg) : hyw((CDialogEx*)dialog.Object, msg);
        delete(msg);
        if (handled == 0)
        {
            SendMessageW(hWnd, message, wParam, lParam);
        }
        return handled;
    }

    /// <summary>
    /// CDialog::PreTranslateMessage (IsDialogMessage): Enter presses IDOK and Esc IDCANCEL, and the
    /// key counts as handled; anything else is left to the window.
    /// </summary>
    internal static int hyw(CDialogEx* pThis, tagMSG* pMsg)
    {
        if (*(int*)((byte*)pMsg + 4) == 256 && (*(int*)((byte*)pMsg + 8) == 13 || *(int*)((byte*)pMsg + 8) == 27))
        {
            SendMessageW(*(int*)((byte*)pThis + 32), 273u, *(int*)((byte*)pMsg + 8) == 13 ? 1u : 2u, 0);
            return 1;
        }
        return 0;
    }

    /// <summary>CWnd::PreTranslateMessage: nothing to translate.</summary>
    internal static int WndPreTranslateMessage(CWnd* pThis, tagMSG* pMsg) => 0;

    // Dialogs

    /// <summary>
    /// Creates the window of a dialog object and the child controls its template lists, then runs
    /// its OnInitDialog (CDialog::OnInitDialog when the class has none). The modeless half of
    /// DoModal; returns the HWND.
    /// </summary>
    internal static int CreateDialogWindow(void* dlg, int parent)
    {
        AfxClass cls = AfxClass.Of(dlg);
        HostWnd wnd = CreateHostWindow(parent, 0, dlg);
        wnd.Form = new HostDialogForm { Wnd = wnd, Text = cls.Name, ClientSize = new System.Drawing.Size(cls.Width, cls.Height), StartPosition = FormStartPosition.CenterScreen };
        foreach (int id in cls.Template)
        {
            CreateHostWindow(wnd.Handle, id, null);
        }
        if (cls.OnInitDialog != null)
        {
            cls.OnInitDialog((IntPtr)dlg);
        }
        else
        {
            DialogExOnInitDialog((CDialog*)dlg);
        }
        return wnd.Handle;
    }

    /// <summary>CDialog::DoModal: creates the dialog and runs it until EndDialog; returns its result.</summary>
    internal static int DoModal(CDialog* dlg)
    {
        HostWnd wnd = HostWindow(CreateDialogWindow(dlg, 0));
        if (!wnd.Ended)
        {
            wnd.Form.ShowDialog();
        }
        return wnd.Result;
    }

    /// <summary>CDialog::EndDialog.</summary>
    internal static void EndDialog(CDialog* pThis, int nResult) => EndDialog(WindowOf(pThis), nResult);

    internal static void EndDialog(HostWnd wnd, int result)
    {
        wnd.Ended = true;
        wnd.Result = result;
        foreach (Timer timer in wnd.Timers.Values)
        {
            timer.Dispose();
        }
        wnd.Timers.Clear();
        if (wnd.Form.Visible && !wnd.Closing)
        {
            wnd.Form.Close();
        }
    }

    /// <summary>CDialog::OnInitDialog: UpdateData(FALSE), which runs the class's DoDataExchange.</summary>
    internal static int DialogExOnInitDialog(CDialog* pThis)
    {
        var dx = (CDataExchange*)@new(8);
        *(int*)((byte*)dx + 4) = (int)pThis;
        AfxClass.Of(pThis)?.DoDataExchange?.Invoke((IntPtr)pThis, (IntPtr)dx);
        delete(dx);
        return 1;
    }

    /// <summary>
    /// DDX_Control: attaches the child with the ID to the control member (its HWND at +32) unless
    /// the member already has a window. A missing ID is a template fault.
    /// </summary>
    internal static void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* rControl)
    {
        if (*(int*)((byte*)rControl + 32) != 0)
        {
            return;
        }
        HostWnd child = ChildOf(*(int*)(*(int*)((byte*)pDX + 4) + 32), nIDC) ?? throw new InvalidOperationException("no control " + nIDC + " in the dialog template");
        child.Object = (IntPtr)rControl;
        *(int*)((byte*)rControl + 32) = child.Handle;
    }

    /// <summary>CDialogEx::~CDialogEx: destroys the window if it still has one.</summary>
    internal static void DialogExDestroy(CDialogEx* pThis) => DestroyWindow((CWnd*)pThis);

    /// <summary>CWnd::DestroyWindow: drops the window and its children from the table.</summary>
    internal static int DestroyWindow(CWnd* pThis)
    {
        HostWnd wnd = WindowOf(pThis);
        if (wnd == null)
        {
            return 0;
        }
        foreach (HostWnd child in s_windows.FindAll(w => w != null && w.Parent == wnd.Handle))
        {
            s_windows[child.Handle] = null;
        }
        foreach (Timer timer in wnd.Timers.Values)
        {
            timer.Dispose();
        }
        wnd.Form?.Dispose();
        wnd.Control?.Dispose();
        s_windows[wnd.Handle] = null;
        *(int*)((byte*)pThis + 32) = 0;
        return 1;
    }

    // Managed controls (CWinFormsControl)

    /// <summary>
    /// CWinFormsControl::CreateManagedControl: a ZedGraphControl on the parent's form, at the
    /// rectangle of the placeholder nID in the parent's template when it gives one, its site
    /// (an arena word holding the control's GC handle) at +108 and its HWND at +32.
    /// </summary>
    internal static int CreateManagedControl(Microsoft.VisualC.MFC.CWinFormsControl_ZedGraphControl* pThis, uint dwStyle, int nID, int pParentWnd)
    {
        HostWnd parent = WindowOf((void*)pParentWnd);
        var control = new ZedGraphControl();
        AfxClass cls = AfxClass.Of((void*)pParentWnd);
        if (cls != null && cls.Placeholders.TryGetValue(nID, out System.Drawing.Rectangle place))
        {
            control.Bounds = place;
        }
        parent?.Form?.Controls.Add(control);
        HostWnd wnd = CreateHostWindow(parent?.Handle ?? 0, nID, pThis);
        wnd.Control = control;
        int* site = (int*)@new(4);
        *site = (int)GCHandle.ToIntPtr(GCHandle.Alloc(control));
        *(int*)((byte*)pThis + 108) = (int)site;
        return 1;
    }

    /// <summary>CWinFormsControlSite::get_Control.</summary>
    internal static Control enh(Microsoft.VisualC.MFC.CWinFormsControlSite* site) => (Control)GCHandle.FromIntPtr(new IntPtr(*(int*)site)).Target;

    /// <summary>CWnd::GetControlUnknown: no ActiveX controls here.</summary>
    internal static CWnd* GetControlUnknown(CWnd* pThis) => null;

    /// <summary>Site event sinks: this host raises no site events to forward.</summary>
    internal static void OleControlSiteHandleEvent(COleControlSite* site) { }

    internal static void WinFormsSiteHandleEvent(Microsoft.VisualC.MFC.CWinFormsControlSite* site) { }

    // CWnd members

    internal static CWnd* GetDlgItem(CWnd* pThis, int nID) => FromHandle(ChildOf(*(int*)((byte*)pThis + 32), nID));

    internal static int GetDlgCtrlID(CWnd* pThis) => WindowOf(pThis)?.Id ?? 0;

    /// <summary>ShowWindow: 0 hides, any other command shows; returns whether it was visible.</summary>
    internal static int hxo(CWnd* pThis, int nCmdShow)
    {
        HostWnd wnd = WindowOf(pThis);
        if (wnd == null)
        {
            return 0;
        }
        int was = wnd.Visible ? 1 : 0;
        wnd.Visible = nCmdShow != 0;
        if (wnd.Control != null)
        {
            wnd.Control.Visible = wnd.Visible;
        }
        return was;
    }

    internal static uint IsDlgButtonChecked(CWnd* pThis, int nIDButton) => (uint)(ChildOf(*(int*)((byte*)pThis + 32), nIDButton)?.Check ?? 0);

    /// <summary>SetFocus: returns the window that had the focus.</summary>
    internal static CWnd* SetFocus(CWnd* pThis)
    {
        CWnd* previous = FromHandle(HostWindow(s_focus));
        s_focus = *(int*)((byte*)pThis + 32);
        return previous;
    }

    internal static void SetWindowText(CWnd* pThis, char* lpszString)
    {
        HostWnd wnd = WindowOf(pThis);
        if (wnd == null)
        {
            return;
        }
        wnd.Text = new string(lpszString);
        Control control = (Control)wnd.Form ?? wnd.Control;
        if (control != null)
        {
            control.Text = wnd.Text;
        }
    }

    /// <summary>CWnd::GetWindowText.</summary>
    internal static string GetWindowText(CWnd* pThis) => WindowOf(pThis)?.Text ?? "";

    /// <summary>GetClientRect: the client area of a dialog's form, else an empty rectangle.</summary>
    internal static int GetClientRect(int hWnd, tagRECT* lpRect)
    {
        System.Drawing.Size size = HostWindow(hWnd)?.Form?.ClientSize ?? System.Drawing.Size.Empty;
        *(int*)lpRect = *(int*)((byte*)lpRect + 4) = 0;
        *(int*)((byte*)lpRect + 8) = size.Width;
        *(int*)((byte*)lpRect + 12) = size.Height;
        return HostWindow(hWnd) != null ? 1 : 0;
    }

    /// <summary>CWnd::ModifyStyle: returns 1 when the style changed.</summary>
    internal static int ModifyStyle(CWnd* pThis, uint dwRemove, uint dwAdd, uint nFlags)
    {
        HostWnd wnd = WindowOf(pThis);
        uint style = wnd.Style;
        wnd.Style = (style & ~dwRemove) | dwAdd;
        return style != wnd.Style ? 1 : 0;
    }

    /// <summary>CWnd::Invalidate.</summary>
    internal static void WndInvalidate(CWnd* pThis, int bErase) => InvalidateRect(*(int*)((byte*)pThis + 32), null, bErase);

    internal static int InvalidateRect(HWND__* hWnd, tagRECT* lpRect, int bErase) => InvalidateRect((int)hWnd, lpRect, bErase);

    internal static int InvalidateRect(int hWnd, tagRECT* lpRect, int bErase)
    {
        HostWnd wnd = HostWindow(hWnd);
        if (wnd == null)
        {
            return 0;
        }
        wnd.Invalidations++;
        ((Control)wnd.Form ?? wnd.Control)?.Invalidate();
        return 1;
    }

    internal static int UpdateWindow(HWND__* hWnd) => UpdateWindow((int)hWnd);

    internal static int UpdateWindow(int hWnd)
    {
        HostWnd wnd = HostWindow(hWnd);
        Control control = (Control)wnd?.Form ?? wnd?.Control;
        if (control != null && control.IsHandleCreated)
        {
            control.Update();
        }
        return wnd != null ? 1 : 0;
    }

    /// <summary>GetWindow: first 0, last 1, next 2, previous 3 sibling, owner 4, first child 5.</summary>
    internal static HWND__* GetWindow(HWND__* hWnd, uint uCmd)
    {
        HostWnd wnd = HostWindow((int)hWnd);
        if (wnd == null)
        {
            return null;
        }
        List<HostWnd> siblings = s_windows.FindAll(w => w != null && w.Parent == (uCmd == 5u ? wnd.Handle : wnd.Parent));
        int at = siblings.IndexOf(wnd);
        HostWnd found = uCmd switch
        {
            0u or 5u => siblings.Count > 0 ? siblings[0] : null,
            1u => siblings.Count > 0 ? siblings[siblings.Count - 1] : null,
            2u => at + 1 < siblings.Count ? siblings[at + 1] : null,
            3u => at > 0 ? siblings[at - 1] : null,
            4u => HostWindow(wnd.Parent),
            _ => null,
        };
        return (HWND__*)(found?.Handle ?? 0);
    }

    internal static int ClipCursor(tagRECT* lpRect) => 1;

    /// <summary>CWnd::PreCreateWindow: the window may be created as asked.</summary>
    internal static int WndPreCreateWindow(CWnd* pThis, tagCREATESTRUCTW* cs) => 1;

    /// <summary>The base handlers of WM_ACTIVATE, WM_SETFOCUS and WM_CTLCOLOR: the default procedure.</summary>
    internal static void DialogExOnActivate(CDialogEx* pThis, uint nState, CWnd* pWndOther, int bMinimized) => hzf((CWnd*)pThis);

    internal static void WndOnSetFocus(CWnd* pThis, CWnd* pOldWnd) => hzf(pThis);

    internal static HBRUSH__* DialogExOnCtlColor(CDialogEx* pThis, CDC* pDC, CWnd* pWnd, uint nCtlColor) => (HBRUSH__*)hzf((CWnd*)pThis);

    // Timers

    internal static uint SetTimer(HWND__* hWnd, uint nIDEvent, uint uElapse, void* lpTimerFunc) => SetTimer((int)hWnd, nIDEvent, uElapse, lpTimerFunc);

    /// <summary>Posts WM_TIMER with the ID to the window every uElapse milliseconds.</summary>
    internal static uint SetTimer(int hWnd, uint nIDEvent, uint uElapse, void* lpTimerFunc)
    {
        HostWnd wnd = HostWindow(hWnd);
        if (wnd == null)
        {
            return 0;
        }
        KillTimer(hWnd, nIDEvent);
        var timer = new Timer { Interval = (int)Math.Max(1u, uElapse) };
        timer.Tick += (sender, e) => SendMessageW(hWnd, 275u, nIDEvent, 0);
        wnd.Timers[nIDEvent] = timer;
        timer.Start();
        return nIDEvent;
    }

    internal static int KillTimer(int hWnd, uint uIDEvent)
    {
        HostWnd wnd = HostWindow(hWnd);
        if (wnd == null || !wnd.Timers.TryGetValue(uIDEvent, out Timer timer))
        {
            return 0;
        }
        timer.Dispose();
        wnd.Timers.Remove(uIDEvent);
        return 1;
    }

    // List and tree controls

    /// <summary>
    /// CListCtrl::InsertItem: a new item at nItem (at the end when past it) with the text
    /// (LVIF_TEXT 1), lParam (LVIF_PARAM 4) and state (LVIF_STATE 8) the mask names.
    /// </summary>
    internal static int ListCtrlInsertItem(CListCtrl* pThis, uint nMask, int nItem, char* lpszItem, uint nState, uint nStateMask, int nImage, int lParam)
    {
        HostWnd wnd = WindowOf(pThis);
        if (wnd == null)
        {
            return -1;
        }
        var item = new HostItem
        {
            Text = (nMask & 1u) != 0 && lpszItem != null ? new string(lpszItem) : "",
            Data = (nMask & 4u) != 0 ? lParam : 0,
            State = (nMask & 8u) != 0 ? (int)(nState & nStateMask) : 0,
        };
        int at = nItem < 0 || nItem > wnd.Items.Count ? wnd.Items.Count : nItem;
        wnd.Items.Insert(at, item);
        return at;
    }

    /// <summary>CListCtrl::SetItem: changes what the mask names of an existing item; 0 for no such item.</summary>
    internal static int ListCtrlSetItem(CListCtrl* pThis, int nItem, int nSubItem, uint nMask, int lpszItem, int nImage, uint nState, uint nStateMask, int lParam)
    {
        HostWnd wnd = WindowOf(pThis);
        if (wnd == null || nItem < 0 || nItem >= wnd.Items.Count)
        {
            return 0;
        }
        SetHostItem(wnd.Items[nItem], nMask, lpszItem, nState, nStateMask, lParam);
        return 1;
    }

    private static void SetHostItem(HostItem item, uint nMask, int lpszItem, uint nState, uint nStateMask, int lParam)
    {
        if ((nMask & 1u) != 0)
        {
            item.Text = lpszItem == 0 ? "" : new string((char*)lpszItem);
        }
        if ((nMask & 4u) != 0)
        {
            item.Data = lParam;
        }
        if ((nMask & 8u) != 0)
        {
            item.State = (int)((uint)item.State & ~nStateMask | nState & nStateMask);
        }
    }

    /// <summary>CTreeCtrl::GetItemData.</summary>
    internal static uint TreeCtrlGetItemData(CTreeCtrl* pThis, _TREEITEM* hItem) => (uint)(WindowOf(pThis)?.Items.Find(t => t.Handle == (int)hItem)?.Data ?? 0);

    /// <summary>CTreeCtrl::SetItem: as CListCtrl::SetItem (TVIF_TEXT 1, TVIF_STATE 8, TVIF_PARAM 4).</summary>
    internal static int TreeCtrlSetItem(CTreeCtrl* pThis, _TREEITEM* hItem, uint nMask, int lpszItem, int nImage, int nSelectedImage, uint nState, uint nStateMask, int lParam)
    {
        HostItem item = WindowOf(pThis)?.Items.Find(t => t.Handle == (int)hItem);
        if (item == null)
        {
            return 0;
        }
        SetHostItem(item, nMask, lpszItem, nState, nStateMask, lParam);
        return 1;
    }
}
