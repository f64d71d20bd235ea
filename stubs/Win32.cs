/*
 * Stand-in for the Win32 calls outside the window layer: last error, structured exceptions,
 * handles, the file system, code page conversion, critical sections and GDI. A device context
 * (HDC) is the GC handle of a HostDC, which draws on a bitmap; a brush (HBRUSH) is the GC handle
 * of a SolidBrush. CDC keeps its HDC at +4 and its attribute HDC at +8; CGdiObject its handle at +4.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>A structured exception raised by RaiseException.</summary>
internal sealed class StructuredException : Exception
{
    internal readonly uint Code, Flags;
    internal StructuredException(uint code, uint flags) : base("structured exception 0x" + code.ToString("X8")) { Code = code; Flags = flags; }
}

/// <summary>A device context drawing on a bitmap, with its background and text colours.</summary>
internal sealed class HostDC
{
    internal readonly Bitmap Bitmap;
    internal readonly Graphics Graphics;
    internal uint BkColor = 0xFFFFFF, TextColor;
    internal HostDC(Bitmap bitmap) { Bitmap = bitmap; Graphics = Graphics.FromImage(bitmap); }
}

internal unsafe partial class Module1
{
    [ThreadStatic] private static uint s_lastError;

    internal static uint GetLastError() => s_lastError;

    internal static void RaiseException(uint dwExceptionCode, uint dwExceptionFlags, uint nNumberOfArguments, uint* lpArguments) => throw new StructuredException(dwExceptionCode, dwExceptionFlags);

    /// <summary>0 (ERROR_INVALID_HANDLE) for a null or INVALID_HANDLE_VALUE handle.</summary>
    internal static int CloseHandle(uint hObject)
    {
        if (hObject == 0 || hObject == uint.MaxValue)
        {
            s_lastError = 6;
            return 0;
        }
        return 1;
    }

    internal static int UnmapViewOfFile(uint lpBaseAddress) => lpBaseAddress != 0 ? 1 : 0;

    /// <summary>0 with ERROR_FILE_NOT_FOUND (2) when there is no such file.</summary>
    internal static int DeleteFileW(char* lpFileName)
    {
        string path = new string(lpFileName);
        if (!File.Exists(path))
        {
            s_lastError = 2;
            return 0;
        }
        File.Delete(path);
        return 1;
    }

    /// <summary>0 with ERROR_ALREADY_EXISTS (183) or ERROR_PATH_NOT_FOUND (3) on failure.</summary>
    internal static int CreateDirectoryW(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        string path = new string(lpPathName);
        if (Directory.Exists(path) || File.Exists(path))
        {
            s_lastError = 183;
            return 0;
        }
        string parent = Path.GetDirectoryName(Path.GetFullPath(path));
        if (parent != null && !Directory.Exists(parent))
        {
            s_lastError = 3;
            return 0;
        }
        Directory.CreateDirectory(path);
        return 1;
    }

    private static Encoding CodePage(uint codePage) => codePage == 0 ? Encoding.Default : codePage == 65001 ? Encoding.UTF8 : Encoding.GetEncoding((int)codePage);

    /// <summary>
    /// Counts (with no output buffer) or converts; a count of -1 takes the text with its
    /// terminator. A buffer too small gets what fits, and 0 with ERROR_INSUFFICIENT_BUFFER (122).
    /// </summary>
    internal static int MultiByteToWideChar(uint CodePage, uint dwFlags, sbyte* lpMultiByteStr, int cbMultiByte, char* lpWideCharStr, int cchWideChar)
    {
        int length = cbMultiByte >= 0 ? cbMultiByte : (int)CharsLength(lpMultiByteStr) + 1;
        string text = Module1.CodePage(CodePage).GetString((byte*)lpMultiByteStr, length);
        if (cchWideChar == 0)
        {
            return text.Length;
        }
        int count = Math.Min(text.Length, cchWideChar);
        for (int i = 0; i < count; i++)
        {
            lpWideCharStr[i] = text[i];
        }
        if (count < text.Length)
        {
            s_lastError = 122;
            return 0;
        }
        return count;
    }

    /// <summary>The reverse of MultiByteToWideChar, with the same rules; only whole characters are written.</summary>
    internal static int WideCharToMultiByte(uint CodePage, uint dwFlags, char* lpWideCharStr, int cchWideChar, sbyte* lpMultiByteStr, int cbMultiByte, sbyte* lpDefaultChar, int* lpUsedDefaultChar)
    {
        string text = cchWideChar >= 0 ? new string(lpWideCharStr, 0, cchWideChar) : new string(lpWideCharStr) + "\0";
        Encoding encoding = Module1.CodePage(CodePage);
        if (cbMultiByte == 0)
        {
            return encoding.GetByteCount(text);
        }
        int written = 0;
        foreach (char c in text)
        {
            byte[] bytes = encoding.GetBytes(c.ToString());
            if (written + bytes.Length > cbMultiByte)
            {
                s_lastError = 122;
                return 0;
            }
            Marshal.Copy(bytes, 0, (IntPtr)(lpMultiByteStr + written), bytes.Length);
            written += bytes.Length;
        }
        return written;
    }

    /// <summary>InitializeCriticalSectionEx: unowned (lock count -1) with the spin count.</summary>
    internal static int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* lpCriticalSection, uint dwSpinCount, uint Flags)
    {
        int* section = (int*)lpCriticalSection;
        section[0] = section[2] = section[3] = section[4] = 0;
        section[1] = -1;
        section[5] = (int)dwSpinCount;
        return 1;
    }

    internal static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection)
    {
        for (int i = 0; i < 6; i++)
        {
            ((int*)lpCriticalSection)[i] = 0;
        }
    }

    // GDI

    private static T Gdi<T>(int handle) where T : class => handle == 0 ? null : GCHandle.FromIntPtr(new IntPtr(handle)).Target as T;

    private static System.Drawing.Rectangle Rect(tagRECT* r) => System.Drawing.Rectangle.FromLTRB(*(int*)r, *(int*)((byte*)r + 4), *(int*)((byte*)r + 8), *(int*)((byte*)r + 12));

    internal static HBRUSH__* CreateSolidBrush(uint color) => (HBRUSH__*)(int)GCHandle.ToIntPtr(GCHandle.Alloc(new SolidBrush(Color.FromArgb((int)(color & 0xFF), (int)(color >> 8 & 0xFF), (int)(color >> 16 & 0xFF)))));

    /// <summary>Rectangle: filled white and outlined in black, the default brush and pen.</summary>
    internal static int Rectangle(int hdc, int left, int top, int right, int bottom)
    {
        HostDC dc = Gdi<HostDC>(hdc);
        if (dc == null || right <= left || bottom <= top)
        {
            return 0;
        }
        dc.Graphics.FillRectangle(Brushes.White, left, top, right - left, bottom - top);
        dc.Graphics.DrawRectangle(Pens.Black, left, top, right - left - 1, bottom - top - 1);
        return 1;
    }

    /// <summary>FrameRect: a one-pixel border in the brush.</summary>
    internal static int FrameRect(int hDC, tagRECT* lprc, HBRUSH__* hbr)
    {
        HostDC dc = Gdi<HostDC>(hDC);
        var brush = Gdi<SolidBrush>((int)hbr);
        if (dc == null || brush == null)
        {
            return 0;
        }
        System.Drawing.Rectangle r = Rect(lprc);
        using (var pen = new Pen(brush.Color))
        {
            dc.Graphics.DrawRectangle(pen, r.Left, r.Top, r.Width - 1, r.Height - 1);
        }
        return 1;
    }

    internal static uint GetBkColor(int hdc) => Gdi<HostDC>(hdc)?.BkColor ?? 0xFFFFFFFF;

    internal static uint GetTextColor(int hdc) => Gdi<HostDC>(hdc)?.TextColor ?? 0xFFFFFFFF;

    /// <summary>CGdiObject::Attach.</summary>
    internal static int GdiObjectAttach(CGdiObject* pThis, void* hObject)
    {
        if (hObject == null)
        {
            return 0;
        }
        *(int*)((byte*)pThis + 4) = (int)hObject;
        return 1;
    }

    /// <summary>CGdiObject::DeleteObject: frees the attached object.</summary>
    internal static int GdiObjectDeleteObject(CGdiObject* pThis)
    {
        int handle = *(int*)((byte*)pThis + 4);
        if (handle == 0)
        {
            return 0;
        }
        GCHandle gc = GCHandle.FromIntPtr(new IntPtr(handle));
        (gc.Target as IDisposable)?.Dispose();
        gc.Free();
        *(int*)((byte*)pThis + 4) = 0;
        return 1;
    }
}
