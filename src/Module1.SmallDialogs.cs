internal unsafe partial class Module1
{
    /// <summary>
    /// Copies nCount raw 4-byte element slots between the buffer at pElements and the archive, in
    /// place, with no per-element conversion. Bit 1 of the archive's mode word at offset 24 picks
    /// the direction. A count of zero moves nothing, and a null buffer is accepted only when the
    /// count is zero.
    /// </summary>
    internal static void SerializeRxTxFlagsElements(global::CArchive* ar, global::CRxTxFlags** pElements, int nCount)
    {
        // A null buffer with a nonzero count throws an invalid-argument exception. Null with a
        // zero count falls through, and both loops are then skipped.
        if (nCount != 0 && pElements == null)
        {
            global::Module1.AfxThrowInvalidArgException();
        }
        uint nLeft;
        global::CRxTxFlags** pCur;
        // When bit 1 of the archive's mode word is clear, the elements are stored through
        // ArchiveWrite. When it is set, they are loaded through ArchiveRead.
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            // The count is taken as unsigned for the chunk loop, which runs until every element
            // has been moved.
            uint nRemaining = (uint)nCount;
            global::CRxTxFlags** pData = pElements;
            if (nRemaining > 0u)
            {
                do
                {
                    int nMax;
                    // Each chunk is capped at 536,870,911 elements, so its byte count (chunk times
                    // 4) is at most 2,147,483,644 and fits in a signed 32-bit size. For example,
                    // 600,000,000 elements go out as 536,870,911 and then 63,129,089.
                    if (nRemaining >= 536870911u)
                    {
                        nMax = 536870911;
                    }
                    else
                    {
                        nMax = (int)nRemaining;
                    }
                    uint nChunk = (uint)nMax;
                    // Writes the chunk as raw bytes, four per element, straight from the caller's
                    // buffer.
                    global::Module1.ArchiveWrite(ar, (void*)pData, nChunk * 4u);
                    nRemaining = nRemaining - nChunk;
                    // Advances the source pointer by the bytes just written, so the next chunk
                    // starts where this one ended.
                    pData = (global::CRxTxFlags**)((nint)(nChunk * 4u) + (nint)pData);
                }
                while (nRemaining > 0u);
            }
        }
        else
        {
            nLeft = (uint)nCount;
            pCur = pElements;
            if (nLeft > 0u)
            {
                do
                {
                    int nMax;
                    // The same chunk cap as the write path applies, so a single read request never
                    // asks for more than 2,147,483,644 bytes.
                    if (nLeft >= 536870911u)
                    {
                        nMax = 536870911;
                    }
                    else
                    {
                        nMax = (int)nLeft;
                    }
                    uint nChunk = (uint)nMax;
                    uint nBytes = nChunk * 4u;
                    // Any read that returns fewer bytes than requested counts as a failure and
                    // throws an archive exception with cause 3.
                    if (global::Module1.ArchiveRead(ar, (void*)pCur, nBytes) != nBytes)
                    {
                        global::Module1.AfxThrowArchiveException(3, 0);
                        // Reached only if the throw helper returns. It stops the loop instead of
                        // advancing past data that was not read.
                        return;
                    }
                    nLeft = nLeft - nChunk;
                    // Moves the destination pointer forward by the size of this chunk.
                    pCur = (global::CRxTxFlags**)((nint)(nChunk * 4u) + (nint)pCur);
                }
                while (nLeft > 0u);
            }
        }
    }
    internal static int ListCtrlDeleteItem(global::CListCtrl* pThis, int nItem)
    {
        // Sends LVM_DELETEITEM (4104) to the window handle stored at offset 32 of the list control
        // and returns the control's reply.
        return global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 4104u, (uint)nItem, 0);
    }
    /// <summary>
    /// Thread entry point. It hands the parameter, which must point to a CDlgMailTestLog, to
    /// MailTestLogThreadWork and always reports exit code 0, however the work went.
    /// </summary>
    internal static uint MailTestLogThreadProc(void* lParam)
    {
        global::Module1.MailTestLogThreadWork((global::CDlgMailTestLog*)lParam);
        return 0u;
    }
    internal static global::CRuntimeClass* MailTestLogGetBaseClass()
    {
        // Each GetBaseClass in this file returns the same runtime class, obtained from iac.
        return global::Module1.iac();
    }
    internal static void MailTestLogDoDataExchange(global::CDlgMailTestLog* pThis, global::CDataExchange* pDX)
    {
        // DDX_Control attaches control 1137 to the member window object at offset 200, so later
        // calls on that member act on the dialog's real control.
        global::Module1.DDX_Control(pDX, 1137, (global::CWnd*)((nint)pThis + 200));
    }
    internal static global::AFX_MSGMAP* MailTestLogGetMessageMap(global::CDlgMailTestLog* pThis)
    {
        return global::Module1.MailTestLogGetThisMessageMap();
    }
    internal static void fly(global::CDlgMailTestLog* pThis)
    {
    }
    internal static void RichEditCtrlReplaceSel(global::CRichEditCtrl* pThis, char* lpszNewText, int bCanUndo)
    {
        // Sends EM_REPLACESEL (194). wParam carries the undo flag and lParam the text pointer as a
        // 32-bit value.
        global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 194u, (uint)bCanUndo, (int)lpszNewText);
    }
    internal static global::CRuntimeClass* MD5FailedGetBaseClass()
    {
        return global::Module1.iac();
    }
    /// <summary>
    /// Binds no controls. Results leave this dialog only through the choice field at offset 188.
    /// </summary>
    internal static void MD5FailedDoDataExchange(global::CDlgMD5Failed* pThis, global::CDataExchange* pDX)
    {
    }
    /// <summary>
    /// Records choice 1 at offset 188 before closing, so MD5FailedGetChoice can read it after the
    /// window is gone. The Choice2 handler does the same with 2.
    /// </summary>
    internal static void MD5FailedCloseWithChoice1(global::CDlgMD5Failed* pThis)
    {
        *(int*)((nint)pThis + 188) = 1;
        // Sends WM_CLOSE (16) synchronously. The choice has to be stored first because close
        // handling runs inside this call.
        global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 16u, 0u, 0);
    }
    internal static void MD5FailedCloseWithChoice2(global::CDlgMD5Failed* pThis)
    {
        *(int*)((nint)pThis + 188) = 2;
        global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 16u, 0u, 0);
    }
    internal static int MD5FailedGetChoice(global::CDlgMD5Failed* pThis)
    {
        // Returns 1 or 2 once one of the two close handlers has run; otherwise it returns whatever
        // offset 188 held beforehand.
        return *(int*)((nint)pThis + 188);
    }
    internal static int MD5FailedPreTranslateMessage(global::CDlgMD5Failed* pThis, global::tagMSG* pMsg)
    {
        // Passes every message to hyw with no filtering, unlike the dialogs below that consume
        // Enter and Escape.
        return global::Module1.hyw((global::CDialogEx*)pThis, pMsg);
    }
    internal static int MD5FailedOnInitDialog(global::CDlgMD5Failed* pThis)
    {
        // Returning 1 leaves the dialog's default initial focus handling in place.
        global::Module1.DialogExOnInitDialog((global::CDialog*)pThis);
        return 1;
    }
    internal static global::CRuntimeClass* NetLedGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void NetLedDoDataExchange(global::CDlgNetLed* pThis, global::CDataExchange* pDX)
    {
        // Binds control 1111 to the list control member at offset 200. The IP methods below read
        // that member's window handle at offset 232 (200 + 32).
        global::Module1.DDX_Control(pDX, 1111, (global::CWnd*)((nint)pThis + 200));
    }
    internal static global::AFX_MSGMAP* NetLedGetMessageMap(global::CDlgNetLed* pThis)
    {
        return global::Module1.NetLedGetThisMessageMap();
    }
    /// <summary>
    /// Acts only after timer 1 has fired, because offset 188 is set to 1 only in NetLedOnTimer for
    /// event 1.
    /// </summary>
    internal static void NetLedStartTimer2(global::CDlgNetLed* pThis)
    {
        if (*(int*)((nint)pThis + 188) != 0)
        {
            *(int*)((nint)pThis + 196) = 0;
            *(int*)((nint)pThis + 192) = 0;
            // Offsets 196 and 192 are cleared before timer 2 is armed with a 500 ms period, so 192
            // goes back to 1 only when that timer fires. The dialog is then invalidated so it
            // repaints with the cleared state.
            global::Module1.SetTimer(*(int*)((nint)pThis + 32), 2u, 500u, null);
            global::Module1.WndInvalidate((global::CWnd*)pThis, 0);
        }
    }
    internal static void NetLedOnTimer(global::CDlgNetLed* pThis, uint nIDEvent)
    {
        // Both timers are one-shot. Each sets its own flag (timer 1 sets offset 188, timer 2 sets
        // offset 192) and kills itself on its first firing. Other IDs change no state.
        if (1u == nIDEvent)
        {
            *(int*)((nint)pThis + 188) = 1;
            global::Module1.KillTimer(*(int*)((nint)pThis + 32), 1u);
        }
        else if (2u == nIDEvent)
        {
            *(int*)((nint)pThis + 192) = 1;
            global::Module1.KillTimer(*(int*)((nint)pThis + 32), 2u);
        }
        // Every event, including unknown IDs, then goes on to hzf with the dialog.
        global::Module1.hzf((global::CWnd*)pThis);
    }
    /// <summary>
    /// Inserts strIP as a text-only item (mask 1) into the list control at offset 200. It always
    /// returns 0, whatever the insert reports.
    /// </summary>
    internal static int NetLedInsertIp(global::CDlgNetLed* pThis, int nIndex, global::ATL.CStringW* strIP)
    {
        int nItem;
        // An index of -1 means append. LVM_GETITEMCOUNT (4100) supplies the count, so a list with
        // 3 items inserts at position 3, just past the last item.
        if (nIndex == -1)
        {
            nItem = global::Module1.SendMessageW(*(int*)((nint)pThis + 232), 4100u, 0u, 0);
        }
        else
        {
            nItem = nIndex;
        }
        // The text pointer comes from strIP's buffer and is used only during the insert call, so
        // strIP must stay alive and unchanged until that call returns.
        char* lpszItem = global::Module1.CStringGetString((global::ATL.CSimpleStringW*)strIP);
        global::Module1.ListCtrlInsertItem((global::CListCtrl*)((nint)pThis + 200), 1u, nItem, lpszItem, 0u, 0u, 0, 0);
        return 0;
    }
    internal static void NetLedDeleteIp(global::CDlgNetLed* pThis, int nIndex)
    {
        // Deletes by position with LVM_DELETEITEM, which shifts later items down by one. Several
        // items removed by index should therefore go from highest to lowest.
        global::Module1.SendMessageW(*(int*)((nint)pThis + 232), 4104u, (uint)nIndex, 0);
    }
    internal static global::CRuntimeClass* NetworkSettingsGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void NetworkSettingsDoDataExchange(global::CDlgNetworkSettings* pThis, global::CDataExchange* pDX)
    {
    }
    internal static global::CRuntimeClass* ProgramGetBaseClass()
    {
        return global::Module1.iac();
    }
    /// <summary>
    /// Binds eleven controls, whose members start at offset 232 and are spaced 116 bytes apart, up
    /// to 1392.
    /// </summary>
    internal static void ProgramDoDataExchange(global::CDlgProgram* pThis, global::CDataExchange* pDX)
    {
        global::Module1.DDX_Control(pDX, 1145, (global::CWnd*)((nint)pThis + 232));
        global::Module1.DDX_Control(pDX, 1146, (global::CWnd*)((nint)pThis + 348));
        global::Module1.DDX_Control(pDX, 1152, (global::CWnd*)((nint)pThis + 464));
        global::Module1.DDX_Control(pDX, 1153, (global::CWnd*)((nint)pThis + 580));
        global::Module1.DDX_Control(pDX, 1104, (global::CWnd*)((nint)pThis + 696));
        global::Module1.DDX_Control(pDX, 1106, (global::CWnd*)((nint)pThis + 812));
        global::Module1.DDX_Control(pDX, 1105, (global::CWnd*)((nint)pThis + 928));
        global::Module1.DDX_Control(pDX, 1107, (global::CWnd*)((nint)pThis + 1044));
        global::Module1.DDX_Control(pDX, 1160, (global::CWnd*)((nint)pThis + 1160));
        global::Module1.DDX_Control(pDX, 1161, (global::CWnd*)((nint)pThis + 1276));
        global::Module1.DDX_Control(pDX, 1008, (global::CWnd*)((nint)pThis + 1392));
    }
    internal static global::AFX_MSGMAP* ProgramGetMessageMap(global::CDlgProgram* pThis)
    {
        return global::Module1.ProgramGetThisMessageMap();
    }
    internal static void ProgramSetIndex(global::CDlgProgram* pThis, int nIndex)
    {
        *(int*)((nint)pThis + 188) = nIndex;
    }
    /// <summary>
    /// Always returns 0 and ignores the dialog.
    /// </summary>
    internal static int fop(global::CDlgProgram* pThis)
    {
        return 0;
    }
    /// <summary>
    /// fot, fou, fov and fow return the addresses of four fields spaced 4 bytes apart, from offset
    /// 200 to 212. Callers can read or write these fields in place.
    /// </summary>
    internal static byte* fot(global::CDlgProgram* pThis)
    {
        return (byte*)pThis + 200;
    }
    internal static byte* fou(global::CDlgProgram* pThis)
    {
        return (byte*)pThis + 204;
    }
    internal static byte* fov(global::CDlgProgram* pThis)
    {
        return (byte*)pThis + 208;
    }
    internal static byte* fow(global::CDlgProgram* pThis)
    {
        return (byte*)pThis + 212;
    }
    /// <summary>
    /// fox, foy and fpa read the int fields at offsets 216, 220 and 228.
    /// </summary>
    internal static int fox(global::CDlgProgram* pThis)
    {
        return *(int*)((nint)pThis + 216);
    }
    internal static int foy(global::CDlgProgram* pThis)
    {
        return *(int*)((nint)pThis + 220);
    }
    internal static int fpa(global::CDlgProgram* pThis)
    {
        return *(int*)((nint)pThis + 228);
    }
    /// <summary>
    /// Consumes WM_KEYDOWN (256) for Enter (13) and Escape (27), WM_RBUTTONDOWN (516), and
    /// WM_SYSKEYDOWN (260) with F4 (115), which is Alt+F4. Returning 1 keeps these messages from
    /// being dispatched, so the keys cannot end the dialog. Every other message goes to hyw.
    /// </summary>
    internal static int ProgramPreTranslateMessage(global::CDlgProgram* pThis, global::tagMSG* pMsg)
    {
        // The message ID sits at offset 4 of MSG. wParam, which holds the virtual key for key
        // messages, sits at offset 8.
        uint message = (uint)*(int*)((nint)pMsg + 4);
        if (message == 256u)
        {
            uint key = (uint)*(int*)((nint)pMsg + 8);
            if (key == 13u || key == 27u)
            {
                return 1;
            }
        }
        else
        {
            // The right-button check appears only in this filter. The other dialogs in this file
            // let that message through.
            if (message == 516u)
            {
                return 1;
            }
            if (message == 260u && *(int*)((nint)pMsg + 8) == 115)
            {
                return 1;
            }
        }
        return global::Module1.hyw((global::CDialogEx*)pThis, pMsg);
    }
    /// <summary>
    /// fpc and fpd both move keyboard focus to the control bound as ID 1008 at offset 1392.
    /// </summary>
    internal static void fpc(global::CDlgProgram* pThis)
    {
        global::Module1.SetFocus((global::CWnd*)((nint)pThis + 1392));
    }
    internal static void fpd(global::CDlgProgram* pThis)
    {
        global::Module1.SetFocus((global::CWnd*)((nint)pThis + 1392));
    }
    internal static int ComboBoxFindString(global::CComboBox* pThis, int nStartAfter, char* lpszString)
    {
        // CB_FINDSTRING (332) does a prefix search beginning after nStartAfter, where -1 searches
        // the whole list. It returns CB_ERR (-1) when nothing matches.
        return global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 332u, (uint)nStartAfter, (int)lpszString);
    }
    internal static int ComboBoxSetCurSel(global::CComboBox* pThis, int nSelect)
    {
        // CB_SETCURSEL (334). Passing -1 clears the selection. The return value is the new index
        // or CB_ERR.
        return global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 334u, (uint)nSelect, 0);
    }
    internal static void IPAddressCtrlSetAddress(global::CIPAddressCtrl* pThis, byte nField0, byte nField1, byte nField2, byte nField3)
    {
        // Packs the four fields into one 32-bit value with field0 in the high byte, then sends it
        // as IPM_SETADDRESS (1125). For example, fields 1, 2, 3, 4 give ((1*256+2)*256+3)*256+4 =
        // 16909060, which is 0x01020304.
        global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 1125u, 0u, (((nField0 * 256 + nField1) * 256 + nField2) * 256 + nField3));
    }
    internal static int ComboBoxSetItemData(global::CComboBox* pThis, int nIndex, uint dwItemData)
    {
        // CB_SETITEMDATA (337) attaches a 32-bit value to the item at nIndex. ComboBoxGetItemData
        // reads it back.
        return global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 337u, (uint)nIndex, (int)dwItemData);
    }
    internal static int ComboBoxAddString(global::CComboBox* pThis, char* lpszString)
    {
        // CB_ADDSTRING (323) returns the index where the string landed. In a sorted combo box this
        // need not be the last position.
        return global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 323u, 0u, (int)lpszString);
    }
    internal static global::CRuntimeClass* ProgramSleepGetBaseClass()
    {
        return global::Module1.iac();
    }
    /// <summary>
    /// Binds control 1104 at offset 196 and control 1005 at offset 312, which is 116 bytes further
    /// on.
    /// </summary>
    internal static void ProgramSleepDoDataExchange(global::CDlgProgramSleep* pThis, global::CDataExchange* pDX)
    {
        global::Module1.DDX_Control(pDX, 1104, (global::CWnd*)((nint)pThis + 196));
        global::Module1.DDX_Control(pDX, 1005, (global::CWnd*)((nint)pThis + 312));
    }
    internal static global::AFX_MSGMAP* ProgramSleepGetMessageMap(global::CDlgProgramSleep* pThis)
    {
        return global::Module1.ProgramSleepGetThisMessageMap();
    }
    /// <summary>
    /// Uses the same filter as the program dialog but without the right-button check. Enter, Escape
    /// and Alt+F4 are consumed; everything else goes to hyw.
    /// </summary>
    internal static int ProgramSleepPreTranslateMessage(global::CDlgProgramSleep* pThis, global::tagMSG* pMsg)
    {
        uint message = (uint)*(int*)((nint)pMsg + 4);
        if (message == 256u)
        {
            uint key = (uint)*(int*)((nint)pMsg + 8);
            if (key == 13u || key == 27u)
            {
                return 1;
            }
        }
        else if (message == 260u && *(int*)((nint)pMsg + 8) == 115)
        {
            return 1;
        }
        return global::Module1.hyw((global::CDialogEx*)pThis, pMsg);
    }
    /// <summary>
    /// fpx returns the int at offset 192 and fpy the int at offset 188.
    /// </summary>
    internal static int fpx(global::CDlgProgramSleep* pThis)
    {
        return *(int*)((nint)pThis + 192);
    }
    internal static int fpy(global::CDlgProgramSleep* pThis)
    {
        return *(int*)((nint)pThis + 188);
    }
    internal static int ComboBoxGetCurSel(global::CComboBox* pThis)
    {
        // CB_GETCURSEL (327) returns the selected index, or CB_ERR (-1) when nothing is selected.
        return global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 327u, 0u, 0);
    }
    internal static global::CRuntimeClass* ProgressGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void ProgressDoDataExchange(global::CDlgProgress* pThis, global::CDataExchange* pDX)
    {
        // Binds the progress bar, control 1109, to the member at offset 188, which places its
        // window handle at offset 220 (188 + 32).
        global::Module1.DDX_Control(pDX, 1109, (global::CWnd*)((nint)pThis + 188));
    }
    internal static global::AFX_MSGMAP* ProgressGetMessageMap(global::CDlgProgress* pThis)
    {
        return global::Module1.ProgressGetThisMessageMap();
    }
    internal static int ProgressOnInitDialog(global::CDlgProgress* pThis)
    {
        global::Module1.DialogExOnInitDialog((global::CDialog*)pThis);
        // PBM_SETRANGE (1025) with lParam 393216, which is 6 << 16 | 0, sets the bar's range to 0
        // through 6.
        global::Module1.SendMessageW(*(int*)((nint)pThis + 220), 1025u, 0u, 393216);
        // Starts timer 201, which fires every 1000 ms on this dialog's window.
        global::Module1.SetTimer(*(int*)((nint)pThis + 32), 201u, 1000u, null);
        return 1;
    }
    internal static int ProgressCtrlSetPos(global::CProgressCtrl* pThis, int nPos)
    {
        // PBM_SETPOS (1026) returns the previous position.
        return global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 1026u, (uint)nPos, 0);
    }
    internal static int ProgressCtrlGetPos(global::CProgressCtrl* pThis)
    {
        // PBM_GETPOS (1032) returns the current position.
        return global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 1032u, 0u, 0);
    }
    internal static void ProgressCtrlSetRange(global::CProgressCtrl* pThis, short nLower, short nUpper)
    {
        // Puts the upper bound in the high word and the lower bound in the low word. Lower 0 and
        // upper 100 give 100 << 16 = 6553600. The cast through ushort keeps a negative lower bound
        // from setting the high bits.
        global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 1025u, 0u, (ushort)nUpper << 16 | (ushort)nLower);
    }
    internal static global::CRuntimeClass* RemainPowerGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void RemainPowerDoDataExchange(global::CDlgRemainPower* pThis, global::CDataExchange* pDX)
    {
    }
    internal static global::AFX_MSGMAP* RemainPowerGetMessageMap(global::CDlgRemainPower* pThis)
    {
        return global::Module1.RemainPowerGetThisMessageMap();
    }
    internal static int DrawRectangle(global::CDC* pThis, global::tagRECT* lpRect)
    {
        // Reads the device context handle at offset 4 of the CDC. It then passes the rectangle's
        // four ints at offsets 0, 4, 8 and 12 of RECT as left, top, right and bottom.
        return global::Module1.Rectangle(*(int*)((nint)pThis + 4), *(int*)lpRect, *(int*)((nint)lpRect + 4), *(int*)((nint)lpRect + 8), *(int*)((nint)lpRect + 12));
    }
    internal static int BrushCreateSolidBrush(global::CBrush* pThis, uint crColor)
    {
        // Creates a solid brush for crColor and attaches the new handle to this CBrush. The result
        // is whatever the attach returns.
        global::HBRUSH__* h = global::Module1.CreateSolidBrush(crColor);
        return global::Module1.GdiObjectAttach((global::CGdiObject*)pThis, h);
    }
    internal static global::CRuntimeClass* SaveJpgPathGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void SaveJpgPathDoDataExchange(global::CDlgSaveJpgPath* pThis, global::CDataExchange* pDX)
    {
        // Binds control 1006 to the member at offset 192, the same pairing the set-picture-path
        // dialog uses.
        global::Module1.DDX_Control(pDX, 1006, (global::CWnd*)((nint)pThis + 192));
    }
    internal static global::AFX_MSGMAP* SaveJpgPathGetMessageMap(global::CDlgSaveJpgPath* pThis)
    {
        return global::Module1.SaveJpgPathGetThisMessageMap();
    }
    internal static global::CRuntimeClass* SelectDeviceGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void SelectDeviceDoDataExchange(global::CDlgSelectDevice* pThis, global::CDataExchange* pDX)
    {
        // Binds control 1104 to the member at offset 192.
        global::Module1.DDX_Control(pDX, 1104, (global::CWnd*)((nint)pThis + 192));
    }
    internal static global::AFX_MSGMAP* SelectDeviceGetMessageMap(global::CDlgSelectDevice* pThis)
    {
        return global::Module1.SelectDeviceGetThisMessageMap();
    }
    internal static int fry(global::CDlgSelectDevice* pThis)
    {
        // Returns the int at offset 188 of the select-device dialog.
        return *(int*)((nint)pThis + 188);
    }
    internal static uint ComboBoxGetItemData(global::CComboBox* pThis, int nIndex)
    {
        // CB_GETITEMDATA (336) returns the value stored with CB_SETITEMDATA, or CB_ERR when nIndex
        // is out of range.
        return (uint)global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 336u, (uint)nIndex, 0);
    }
    internal static global::CRuntimeClass* SetNetInfoGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void SetNetInfoDoDataExchange(global::CDlgSetNetInfo* pThis, global::CDataExchange* pDX)
    {
        global::Module1.DDX_Control(pDX, 1104, (global::CWnd*)((nint)pThis + 192));
    }
    internal static global::AFX_MSGMAP* SetNetInfoGetMessageMap(global::CDlgSetNetInfo* pThis)
    {
        return global::Module1.SetNetInfoGetThisMessageMap();
    }
    /// <summary>
    /// Consumes Enter, Escape and Alt+F4; every other message goes to hyw.
    /// </summary>
    internal static int SetNetInfoPreTranslateMessage(global::CDlgSetNetInfo* pThis, global::tagMSG* pMsg)
    {
        uint message = (uint)*(int*)((nint)pMsg + 4);
        if (message == 256u)
        {
            uint key = (uint)*(int*)((nint)pMsg + 8);
            if (key == 13u || key == 27u)
            {
                return 1;
            }
        }
        else if (message == 260u && *(int*)((nint)pMsg + 8) == 115)
        {
            return 1;
        }
        return global::Module1.hyw((global::CDialogEx*)pThis, pMsg);
    }
    internal static byte fsm(global::CDlgSetNetInfo* pThis)
    {
        // Returns only the single byte at offset 188.
        return *(byte*)((nint)pThis + 188);
    }
    internal static global::CRuntimeClass* SetPicturePathGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void SetPicturePathDoDataExchange(global::CDlgSetPicturePath* pThis, global::CDataExchange* pDX)
    {
        global::Module1.DDX_Control(pDX, 1006, (global::CWnd*)((nint)pThis + 192));
    }
    internal static global::AFX_MSGMAP* SetPicturePathGetMessageMap(global::CDlgSetPicturePath* pThis)
    {
        return global::Module1.SetPicturePathGetThisMessageMap();
    }
    /// <summary>
    /// Here Enter runs SetPicturePathOnEnter before being consumed, unlike the other filters.
    /// Escape and Alt+F4 are consumed without action, and every other message goes to hyw.
    /// </summary>
    internal static int SetPicturePathPreTranslateMessage(global::CDlgSetPicturePath* pThis, global::tagMSG* pMsg)
    {
        uint message = (uint)*(int*)((nint)pMsg + 4);
        if (message == 256u)
        {
            uint key = (uint)*(int*)((nint)pMsg + 8);
            if (key == 13u)
            {
                global::Module1.SetPicturePathOnEnter(pThis);
                return 1;
            }
            if (key == 27u)
            {
                return 1;
            }
        }
        else if (message == 260u && *(int*)((nint)pMsg + 8) == 115)
        {
            return 1;
        }
        return global::Module1.hyw((global::CDialogEx*)pThis, pMsg);
    }
    internal static global::CRuntimeClass* SetSensorLimitGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void SetSensorLimitDoDataExchange(global::CDlgSetSensorLimit* pThis, global::CDataExchange* pDX)
    {
        // The four edit controls are spaced 116 bytes apart from offset 240.
        // SetSensorLimitOnInitDialog fills them in this same order from the strings at offsets 188
        // to 200.
        global::Module1.DDX_Control(pDX, 1051, (global::CWnd*)((nint)pThis + 240));
        global::Module1.DDX_Control(pDX, 1052, (global::CWnd*)((nint)pThis + 356));
        global::Module1.DDX_Control(pDX, 1045, (global::CWnd*)((nint)pThis + 472));
        global::Module1.DDX_Control(pDX, 1046, (global::CWnd*)((nint)pThis + 588));
    }
    internal static global::AFX_MSGMAP* SetSensorLimitGetMessageMap(global::CDlgSetSensorLimit* pThis)
    {
        return global::Module1.SetSensorLimitGetThisMessageMap();
    }
    /// <summary>
    /// Copies the four limit strings into the CStringW members at offsets 188, 192, 196 and 200.
    /// Call it before the dialog is created, because OnInitDialog reads these members once to fill
    /// the edit fields.
    /// </summary>
    internal static void SetSensorLimitSetLimits(global::CDlgSetSensorLimit* pThis, global::ATL.CStringW* strHMax, global::ATL.CStringW* strHMin, global::ATL.CStringW* strTMax, global::ATL.CStringW* strTMin)
    {
        global::Module1.CStringAssign((global::ATL.CStringW*)((nint)pThis + 188), strHMax);
        global::Module1.CStringAssign((global::ATL.CStringW*)((nint)pThis + 192), strHMin);
        global::Module1.CStringAssign((global::ATL.CStringW*)((nint)pThis + 196), strTMax);
        global::Module1.CStringAssign((global::ATL.CStringW*)((nint)pThis + 200), strTMin);
    }
    /// <summary>
    /// Copies the doubles at offsets 208, 216, 224 and 232 into the caller's outputs. All four
    /// pointers must be non-null, since each one is written without a check.
    /// </summary>
    internal static void SetSensorLimitGetLimits(global::CDlgSetSensorLimit* pThis, double* lfHMax, double* lfHMin, double* lfTMax, double* lfTMin)
    {
        *(double*)lfHMax = *(double*)((nint)pThis + 208);
        *(double*)lfHMin = *(double*)((nint)pThis + 216);
        *(double*)lfTMax = *(double*)((nint)pThis + 224);
        *(double*)lfTMin = *(double*)((nint)pThis + 232);
    }
    internal static int SetSensorLimitOnInitDialog(global::CDlgSetSensorLimit* pThis)
    {
        global::Module1.DialogExOnInitDialog((global::CDialog*)pThis);
        // Fills each edit control from its stored string, pairing 188 with 240, 192 with 356, 196
        // with 472, and 200 with 588.
        global::Module1.SetWindowText((global::CWnd*)((nint)pThis + 240), global::Module1.CStringGetString((global::ATL.CSimpleStringW*)((nint)pThis + 188)));
        global::Module1.SetWindowText((global::CWnd*)((nint)pThis + 356), global::Module1.CStringGetString((global::ATL.CSimpleStringW*)((nint)pThis + 192)));
        global::Module1.SetWindowText((global::CWnd*)((nint)pThis + 472), global::Module1.CStringGetString((global::ATL.CSimpleStringW*)((nint)pThis + 196)));
        global::Module1.SetWindowText((global::CWnd*)((nint)pThis + 588), global::Module1.CStringGetString((global::ATL.CSimpleStringW*)((nint)pThis + 200)));
        return 1;
    }
    /// <summary>
    /// Consumes Enter, Escape and Alt+F4; every other message goes to hyw.
    /// </summary>
    internal static int SetSensorLimitPreTranslateMessage(global::CDlgSetSensorLimit* pThis, global::tagMSG* pMsg)
    {
        uint message = (uint)*(int*)((nint)pMsg + 4);
        if (message == 256u)
        {
            uint key = (uint)*(int*)((nint)pMsg + 8);
            if (key == 13u || key == 27u)
            {
                return 1;
            }
        }
        else if (message == 260u && *(int*)((nint)pMsg + 8) == 115)
        {
            return 1;
        }
        return global::Module1.hyw((global::CDialogEx*)pThis, pMsg);
    }
    internal static global::CRuntimeClass* SetSensorNameGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void SetSensorNameDoDataExchange(global::CDlgSetSensorName* pThis, global::CDataExchange* pDX)
    {
        // Binds ten controls whose member offsets are not in ascending ID order; for example, 1038
        // maps to 952 while 1051 maps to 488. Each ID must stay paired with the offset where that
        // control's member is used.
        global::Module1.DDX_Control(pDX, 1010, (global::CWnd*)((nint)pThis + 256));
        global::Module1.DDX_Control(pDX, 1037, (global::CWnd*)((nint)pThis + 372));
        global::Module1.DDX_Control(pDX, 1038, (global::CWnd*)((nint)pThis + 952));
        global::Module1.DDX_Control(pDX, 1051, (global::CWnd*)((nint)pThis + 488));
        global::Module1.DDX_Control(pDX, 1052, (global::CWnd*)((nint)pThis + 604));
        global::Module1.DDX_Control(pDX, 1045, (global::CWnd*)((nint)pThis + 720));
        global::Module1.DDX_Control(pDX, 1046, (global::CWnd*)((nint)pThis + 836));
        global::Module1.DDX_Control(pDX, 1059, (global::CWnd*)((nint)pThis + 1300));
        global::Module1.DDX_Control(pDX, 1104, (global::CWnd*)((nint)pThis + 1184));
        global::Module1.DDX_Control(pDX, 1130, (global::CWnd*)((nint)pThis + 1068));
    }
    internal static global::AFX_MSGMAP* SetSensorNameGetMessageMap(global::CDlgSetSensorName* pThis)
    {
        return global::Module1.SetSensorNameGetThisMessageMap();
    }
    /// <summary>
    /// Consumes Enter, Escape and Alt+F4; every other message goes to hyw.
    /// </summary>
    internal static int SetSensorNamePreTranslateMessage(global::CDlgSetSensorName* pThis, global::tagMSG* pMsg)
    {
        uint message = (uint)*(int*)((nint)pMsg + 4);
        if (message == 256u)
        {
            uint key = (uint)*(int*)((nint)pMsg + 8);
            if (key == 13u || key == 27u)
            {
                return 1;
            }
        }
        else if (message == 260u && *(int*)((nint)pMsg + 8) == 115)
        {
            return 1;
        }
        return global::Module1.hyw((global::CDialogEx*)pThis, pMsg);
    }
    /// <summary>
    /// fui, fuj, fuk and ful return the doubles at offsets 224, 232, 240 and 248.
    /// </summary>
    internal static double fui(global::CDlgSetSensorName* pThis)
    {
        return *(double*)((nint)pThis + 224);
    }
    internal static double fuj(global::CDlgSetSensorName* pThis)
    {
        return *(double*)((nint)pThis + 232);
    }
    internal static double fuk(global::CDlgSetSensorName* pThis)
    {
        return *(double*)((nint)pThis + 240);
    }
    internal static double ful(global::CDlgSetSensorName* pThis)
    {
        return *(double*)((nint)pThis + 248);
    }
    internal static uint fum(global::CDlgSetSensorName* pThis)
    {
        // Returns the int at offset 204, read as unsigned.
        return (uint)*(int*)((nint)pThis + 204);
    }
    internal static int fun(global::CDlgSetSensorName* pThis)
    {
        return *(int*)((nint)pThis + 200);
    }
    internal static int SetSensorNamePreCreateWindow(global::CDlgSetSensorName* pThis, global::tagCREATESTRUCTW* cs)
    {
        return global::Module1.WndPreCreateWindow((global::CWnd*)pThis, cs);
    }
    internal static int SetSensorNameOnCreate(global::CDlgSetSensorName* pThis, global::tagCREATESTRUCTW* lpCreateStruct)
    {
        // Starts at -1 and flips every bit (~(-1) is 0) when hzf returns anything but -1. So a -1
        // from hzf is passed through as creation failure, and every other value becomes 0.
        int result = -1;
        if (global::Module1.hzf((global::CWnd*)pThis) != -1)
        {
            result = ~result;
        }
        return result;
    }
    internal static int fur(global::CDlgSetSensorName* pThis)
    {
        return *(int*)((nint)pThis + 212);
    }
    internal static int fus(global::CDlgSetSensorName* pThis)
    {
        return *(int*)((nint)pThis + 192);
    }
    internal static int OnCreate(global::CWnd* pThis, global::tagCREATESTRUCTW* lpCreateStruct)
    {
        // Returns whatever hzf gives for the window. lpCreateStruct is not used.
        return global::Module1.hzf(pThis);
    }
    internal static int ComboBoxGetCount(global::CComboBox* pThis)
    {
        // CB_GETCOUNT (326) returns the number of items, or CB_ERR on error.
        return global::Module1.SendMessageW(*(int*)((nint)pThis + 32), 326u, 0u, 0);
    }
    internal static global::CRuntimeClass* SetSensorNameNocloseGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void SetSensorNameNocloseDoDataExchange(global::CDlgSetSensorNameNoclose* pThis, global::CDataExchange* pDX)
    {
        // Uses the same first eight IDs as the closable set-sensor-name dialog, placed 116 bytes
        // apart from offset 248 up to 1060. IDs 1060 and 1061 then sit at offsets 3048 and 3164.
        global::Module1.DDX_Control(pDX, 1010, (global::CWnd*)((nint)pThis + 248));
        global::Module1.DDX_Control(pDX, 1037, (global::CWnd*)((nint)pThis + 364));
        global::Module1.DDX_Control(pDX, 1038, (global::CWnd*)((nint)pThis + 480));
        global::Module1.DDX_Control(pDX, 1051, (global::CWnd*)((nint)pThis + 596));
        global::Module1.DDX_Control(pDX, 1052, (global::CWnd*)((nint)pThis + 712));
        global::Module1.DDX_Control(pDX, 1045, (global::CWnd*)((nint)pThis + 828));
        global::Module1.DDX_Control(pDX, 1046, (global::CWnd*)((nint)pThis + 944));
        global::Module1.DDX_Control(pDX, 1059, (global::CWnd*)((nint)pThis + 1060));
        global::Module1.DDX_Control(pDX, 1060, (global::CWnd*)((nint)pThis + 3048));
        global::Module1.DDX_Control(pDX, 1061, (global::CWnd*)((nint)pThis + 3164));
    }
    internal static global::AFX_MSGMAP* SetSensorNameNocloseGetMessageMap(global::CDlgSetSensorNameNoclose* pThis)
    {
        return global::Module1.SetSensorNameNocloseGetThisMessageMap();
    }
    internal static int SetSensorNameNocloseOnInitDialog(global::CDlgSetSensorNameNoclose* pThis)
    {
        global::Module1.DialogExOnInitDialog((global::CDialog*)pThis);
        return 1;
    }
    /// <summary>
    /// fvp, fvq, fvr and fvs read the doubles at offsets 216, 224, 232 and 240, each 8 bytes lower
    /// than the fields fui to ful read in the closable dialog.
    /// </summary>
    internal static double fvp(global::CDlgSetSensorNameNoclose* pThis)
    {
        return *(double*)((nint)pThis + 216);
    }
    internal static double fvq(global::CDlgSetSensorNameNoclose* pThis)
    {
        return *(double*)((nint)pThis + 224);
    }
    internal static double fvr(global::CDlgSetSensorNameNoclose* pThis)
    {
        return *(double*)((nint)pThis + 232);
    }
    internal static double fvs(global::CDlgSetSensorNameNoclose* pThis)
    {
        return *(double*)((nint)pThis + 240);
    }
    internal static uint fvt(global::CDlgSetSensorNameNoclose* pThis)
    {
        // Returns the int at offset 192, read as unsigned.
        return (uint)*(int*)((nint)pThis + 192);
    }
    internal static void fvu(global::CDlgSetSensorNameNoclose* pThis)
    {
    }
    internal static global::ATL.CStringW* fvv(global::CDlgSetSensorNameNoclose* pThis)
    {
        // Returns the address of the CStringW member at offset 188, so callers can read or change
        // it in place.
        return (global::ATL.CStringW*)((nint)pThis + 188);
    }
    internal static void SetSensorNameNocloseOnDefault(global::CDlgSetSensorNameNoclose* pThis)
    {
        // Hands default handling to hzf.
        global::Module1.hzf((global::CWnd*)pThis);
    }
    internal static int SetSensorNameNoclosePreCreateWindow(global::CDlgSetSensorNameNoclose* pThis, global::tagCREATESTRUCTW* cs)
    {
        return global::Module1.WndPreCreateWindow((global::CWnd*)pThis, cs);
    }
    internal static int SetSensorNameNocloseOnCreate(global::CDlgSetSensorNameNoclose* pThis, global::tagCREATESTRUCTW* lpCreateStruct)
    {
        // Uses the same -1-or-0 mapping as SetSensorNameOnCreate.
        int result = -1;
        if (global::Module1.hzf((global::CWnd*)pThis) != -1)
        {
            result = ~result;
        }
        return result;
    }
    internal static int fvz(global::CDlgSetSensorNameNoclose* pThis)
    {
        return *(int*)((nint)pThis + 200);
    }
    internal static global::CRuntimeClass* ShowModeGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void ShowModeDoDataExchange(global::CDlgShowMode* pThis, global::CDataExchange* pDX)
    {
        // Controls 1021, 1022 and 1023 sit at offsets 208, 324 and 440. The radio handlers pass 0
        // or 5 to these three together.
        global::Module1.DDX_Control(pDX, 1021, (global::CWnd*)((nint)pThis + 208));
        global::Module1.DDX_Control(pDX, 1022, (global::CWnd*)((nint)pThis + 324));
        global::Module1.DDX_Control(pDX, 1023, (global::CWnd*)((nint)pThis + 440));
    }
    internal static global::AFX_MSGMAP* ShowModeGetMessageMap(global::CDlgShowMode* pThis)
    {
        return global::Module1.ShowModeGetThisMessageMap();
    }
    internal static int ShowModeOnInitDialog(global::CDlgShowMode* pThis)
    {
        global::Module1.DialogExOnInitDialog((global::CDialog*)pThis);
        // ShowModeInitControls runs after the base init, so the controls bound through DDX already
        // exist when it touches them.
        global::Module1.ShowModeInitControls(pThis);
        return 1;
    }
    /// <summary>
    /// Stores the mode at offset 192 and the date and time as six consecutive 16-bit fields from
    /// 196 to 206, in parameter order. Each getter below reads back one field.
    /// </summary>
    internal static void ShowModeSetModeAndTime(global::CDlgShowMode* pThis, int nMode, ushort wYear, ushort wMonth, ushort wDay, ushort wHour, ushort wMinute, ushort wSecond)
    {
        *(int*)((nint)pThis + 192) = nMode;
        *(short*)((nint)pThis + 196) = (short)wYear;
        *(short*)((nint)pThis + 198) = (short)wMonth;
        *(short*)((nint)pThis + 200) = (short)wDay;
        *(short*)((nint)pThis + 202) = (short)wHour;
        *(short*)((nint)pThis + 204) = (short)wMinute;
        *(short*)((nint)pThis + 206) = (short)wSecond;
    }
    internal static int ShowModeGetMode(global::CDlgShowMode* pThis)
    {
        return *(int*)((nint)pThis + 192);
    }
    internal static ushort ShowModeGetYear(global::CDlgShowMode* pThis)
    {
        return (ushort)(*(short*)((nint)pThis + 196));
    }
    internal static ushort ShowModeGetMonth(global::CDlgShowMode* pThis)
    {
        return (ushort)(*(short*)((nint)pThis + 198));
    }
    internal static ushort ShowModeGetDay(global::CDlgShowMode* pThis)
    {
        return (ushort)(*(short*)((nint)pThis + 200));
    }
    internal static ushort ShowModeGetHour(global::CDlgShowMode* pThis)
    {
        return (ushort)(*(short*)((nint)pThis + 202));
    }
    internal static ushort ShowModeGetMinute(global::CDlgShowMode* pThis)
    {
        return (ushort)(*(short*)((nint)pThis + 204));
    }
    internal static ushort ShowModeGetSecond(global::CDlgShowMode* pThis)
    {
        return (ushort)(*(short*)((nint)pThis + 206));
    }
    internal static void ShowModeOnBnClickedFirstRadio(global::CDlgShowMode* pThis)
    {
        // Keeps the mode at offset 192 in step with the radios. With 1019 checked, the three
        // controls get 0 and the mode becomes 0. With 1020 checked, they get 5 and the mode is
        // recomputed from the combo box. With neither checked, nothing changes.
        if (1u == global::Module1.IsDlgButtonChecked((global::CWnd*)pThis, 1019))
        {
            global::Module1.hxo((global::CWnd*)((nint)pThis + 208), 0);
            global::Module1.hxo((global::CWnd*)((nint)pThis + 324), 0);
            global::Module1.hxo((global::CWnd*)((nint)pThis + 440), 0);
            *(int*)((nint)pThis + 192) = 0;
            return;
        }
        if (1u == global::Module1.IsDlgButtonChecked((global::CWnd*)pThis, 1020))
        {
            global::Module1.hxo((global::CWnd*)((nint)pThis + 208), 5);
            global::Module1.hxo((global::CWnd*)((nint)pThis + 324), 5);
            global::Module1.hxo((global::CWnd*)((nint)pThis + 440), 5);
            // The combo box member at offset 208 has its handle at 240. Its CB_GETCURSEL index
            // plus 1 becomes the mode: index 0 gives mode 1, and no selection (-1) gives mode 0,
            // the same mode the first radio sets.
            int hWnd = *(int*)((nint)pThis + 240);
            *(int*)((nint)pThis + 192) = global::Module1.SendMessageW(hWnd, 327u, 0u, 0) + 1;
        }
    }
    /// <summary>
    /// Matches the first-radio handler step for step, so a click on either radio brings the mode in
    /// line with whichever button is checked.
    /// </summary>
    internal static void ShowModeOnBnClickedSecondRadio(global::CDlgShowMode* pThis)
    {
        if (1u == global::Module1.IsDlgButtonChecked((global::CWnd*)pThis, 1019))
        {
            global::Module1.hxo((global::CWnd*)((nint)pThis + 208), 0);
            global::Module1.hxo((global::CWnd*)((nint)pThis + 324), 0);
            global::Module1.hxo((global::CWnd*)((nint)pThis + 440), 0);
            *(int*)((nint)pThis + 192) = 0;
            return;
        }
        if (1u == global::Module1.IsDlgButtonChecked((global::CWnd*)pThis, 1020))
        {
            global::Module1.hxo((global::CWnd*)((nint)pThis + 208), 5);
            global::Module1.hxo((global::CWnd*)((nint)pThis + 324), 5);
            global::Module1.hxo((global::CWnd*)((nint)pThis + 440), 5);
            int hWnd = *(int*)((nint)pThis + 240);
            *(int*)((nint)pThis + 192) = global::Module1.SendMessageW(hWnd, 327u, 0u, 0) + 1;
        }
    }
    internal static void fww(global::CDlgShowMode* pThis, int nValue)
    {
        *(int*)((nint)pThis + 188) = nValue;
    }
    internal static int ShowModePreTranslateMessage(global::CDlgShowMode* pThis, global::tagMSG* pMsg)
    {
        uint message = (uint)*(int*)((nint)pMsg + 4);
        if (message == 256u)
        {
            uint key = (uint)*(int*)((nint)pMsg + 8);
            if (key == 13u || key == 27u)
            {
                return 1;
            }
        }
        else if (message == 260u && *(int*)((nint)pMsg + 8) == 115)
        {
            return 1;
        }
        // Consumes Enter, Escape and Alt+F4; every other message goes to hyw.
        return global::Module1.hyw((global::CDialogEx*)pThis, pMsg);
    }
    internal static int OleDateTimeConvertSystemTimeToVariantTime(global::ATL.COleDateTime* pThis, global::_SYSTEMTIME* systimeSrc)
    {
        // Converts the SYSTEMTIME into the variant-time double at offset 0 and returns the
        // helper's result. The status field at offset 8 is left as it was.
        return global::Module1.AtlConvertSystemTimeToVariantTime(systimeSrc, (double*)pThis);
    }
    internal static global::ATL.COleDateTime.DateTimeStatus OleDateTimeGetStatus(global::ATL.COleDateTime* pThis)
    {
        // The status is the int at offset 8. Value 0 is the only state OleDateTimeGetAsSystemTime
        // will convert.
        return (global::ATL.COleDateTime.DateTimeStatus)(*(int*)((nint)pThis + 8));
    }
    internal static bool OleDateTimeGetAsSystemTime(global::ATL.COleDateTime* pThis, global::_SYSTEMTIME* sysTime)
    {
        // The && short-circuits, so a nonzero status never reaches VariantTimeToSystemTime. Any
        // helper result other than 1 also yields false.
        return *(int*)((nint)pThis + 8) == 0 && global::Module1.VariantTimeToSystemTime(*(double*)pThis, sysTime) == 1;
    }
    /// <summary>
    /// Zeroes all 12 bytes, leaving the double at offset 0 as 0.0 and the status at offset 8 as 0,
    /// so a new object passes the status check above.
    /// </summary>
    internal static global::ATL.COleDateTime* ConstructOleDateTime(global::ATL.COleDateTime* pThis)
    {
        *(int*)pThis = 0;
        *(int*)((nint)pThis + 4) = 0;
        *(int*)((nint)pThis + 8) = 0;
        return pThis;
    }
    internal static void fxm(int hr)
    {
        // E_OUTOFMEMORY (-2147024882, which is 0x8007000E) becomes a memory exception. Every other
        // code becomes an OLE exception carrying hr.
        if (hr == -2147024882)
        {
            global::Module1.AfxThrowMemoryException();
            // Keeps the OLE throw from also running if the memory throw helper returns.
            return;
        }
        global::Module1.AfxThrowOleException(hr);
    }
    internal static global::CRuntimeClass* ShowSdzGetBaseClass()
    {
        return global::Module1.iac();
    }
    internal static void ShowSdzDoDataExchange(global::CDlgShowSdz* pThis, global::CDataExchange* pDX)
    {
    }
    internal static global::AFX_MSGMAP* ShowSdzGetMessageMap(global::CDlgShowSdz* pThis)
    {
        return global::Module1.ShowSdzGetThisMessageMap();
    }
    internal static int ShowSdzOnInitDialog(global::CDlgShowSdz* pThis)
    {
        global::Module1.DialogExOnInitDialog((global::CDialog*)pThis);
        return 1;
    }
    internal static void ShowSdzNotifyOwnerAndRepaint(global::CDlgShowSdz* pThis)
    {
        // Reads a 32-bit CWnd pointer from offset 196. A null pointer is tolerated and produces
        // handle 0.
        global::CWnd* pWnd = (global::CWnd*)*(int*)((nint)pThis + 196);
        int hWnd;
        if (pWnd == null)
        {
            hWnd = 0;
        }
        else
        {
            hWnd = *(int*)((nint)pWnd + 32);
        }
        // Sends message 1224 synchronously, so the target handles it before this dialog
        // invalidates itself.
        global::Module1.SendMessageW(hWnd, 1224u, 0u, 0);
        global::Module1.WndInvalidate((global::CWnd*)pThis, 0);
    }
    internal static void fya(global::CDlgShowSdz* pThis)
    {
    }
    internal static void fyb(global::CDlgShowSdz* pThis)
    {
    }
    internal static void fyc(global::CDlgShowSdz* pThis)
    {
    }
    internal static void fye(global::CDlgShowSdz* pThis, uint nFlags, global::CPoint point)
    {
        // Forces an immediate repaint. InvalidateRect with a null rectangle and erase flag 1 marks
        // the whole client area, and UpdateWindow paints it at once rather than at the next idle.
        // Default handling then goes through hzf.
        global::Module1.InvalidateRect(*(int*)((nint)pThis + 32), null, 1);
        global::Module1.UpdateWindow(*(int*)((nint)pThis + 32));
        global::Module1.hzf((global::CWnd*)pThis);
    }
    internal static void fyf(global::CDlgShowSdz* pThis, uint nFlags, global::CPoint point)
    {
        // Only forwards to hzf. The flags and point are not used.
        global::Module1.hzf((global::CWnd*)pThis);
    }
    internal static int fyh(global::CDlgShowSdz* pThis, uint wParam, int lParam)
    {
        // Repaints the same immediate way only when wParam is 1, and returns 0 in every case.
        if (wParam == 1u)
        {
            global::Module1.InvalidateRect(*(int*)((nint)pThis + 32), null, 1);
            global::Module1.UpdateWindow(*(int*)((nint)pThis + 32));
        }
        return 0;
    }
    internal static int ShowSdzPreTranslateMessage(global::CDlgShowSdz* pThis, global::tagMSG* pMsg)
    {
        // Consumes Enter, Escape and Alt+F4; every other message goes to hyw.
        uint message = (uint)*(int*)((nint)pMsg + 4);
        if (message == 256u)
        {
            uint key = (uint)*(int*)((nint)pMsg + 8);
            if (key == 13u || key == 27u)
            {
                return 1;
            }
        }
        else if (message == 260u && *(int*)((nint)pMsg + 8) == 115)
        {
            return 1;
        }
        return global::Module1.hyw((global::CDialogEx*)pThis, pMsg);
    }
    internal static global::CRuntimeClass* ShowZedGraphForTableGetBaseClass()
    {
        // Returns iac's runtime class, as the other GetBaseClass methods do.
        return global::Module1.iac();
    }
}
