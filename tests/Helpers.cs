/*
 * Test helpers: objects in the arena as the program makes them, and the few stand-in records a
 * test must set up because the program never creates them (an archive on a stream, a FILE*,
 * a device context).
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static unsafe class T
{
    internal static T0* New<T0>(uint size) where T0 : unmanaged => (T0*)Module1.@new(size);

    internal static int Handle(object target) => (int)GCHandle.ToIntPtr(GCHandle.Alloc(target));

    /// <summary>A CArchive on a stream: loading sets bit 0 of +24, the stream's handle is at +32.</summary>
    internal static CArchive* Archive(Stream stream, bool loading)
    {
        var ar = New<CArchive>(40);
        *(int*)((byte*)ar + 24) = loading ? 1 : 0;
        *(int*)((byte*)ar + 32) = Handle(stream);
        return ar;
    }

    /// <summary>A FILE*, istream* or ifstream*: the stream's handle in the first word.</summary>
    internal static T0* StreamObject<T0>(Stream stream) where T0 : unmanaged
    {
        var file = New<T0>(8);
        *(int*)file = Handle(stream);
        return file;
    }

    internal static ATL.CStringW* CString(string text)
    {
        var str = New<ATL.CStringW>(4);
        Module1.CStringConstruct(str);
        Module1.CStringAssign(str, text);
        return str;
    }

    internal static char* Wide(string text)
    {
        char* chars = (char*)Module1.@new((uint)(text.Length + 1) * 2);
        for (int i = 0; i < text.Length; i++)
        {
            chars[i] = text[i];
        }
        return chars;
    }

    internal static sbyte* Ansi(string text)
    {
        sbyte* chars = (sbyte*)Module1.@new((uint)text.Length + 1);
        for (int i = 0; i < text.Length; i++)
        {
            chars[i] = (sbyte)text[i];
        }
        return chars;
    }

    internal static int Hwnd(void* cwnd) => *(int*)((byte*)cwnd + 32);

    internal static HostWnd Window(void* cwnd) => Module1.HostWindow(Hwnd(cwnd));

    internal static int Key(void* dialog, uint key, uint message = 256u) => Module1.PreTranslate(Hwnd(dialog), message, key, 0);
}
