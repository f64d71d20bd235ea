/*
 * Stand-in for the Microsoft C runtime calls the code makes: operator new/delete, free, the Win32
 * heap, the secure memory and string functions, vswprintf_s, _hypot, _atexit_m and Sleep.
 * Every block lives in one arena below 2 GB, mapped once at a low fixed address, so that its
 * address fits the 4-byte pointer slots of the code. Each block has an 8-byte header holding its
 * size; freed blocks go to a free list per rounded size and are handed out zeroed again.
 * A FILE*, std::istream* or std::ifstream* is an arena block whose first word is the GC handle of
 * a System.IO.Stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

internal unsafe partial class Module1
{
    [DllImport("libc", SetLastError = true)]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    private const uint ArenaSize = 256u << 20;
    private static readonly object s_arenaLock = new object();
    private static byte* s_arenaBase, s_arenaTop, s_arenaEnd;
    private static readonly Dictionary<uint, Stack<IntPtr>> s_freeBlocks = new Dictionary<uint, Stack<IntPtr>>();

    /// <summary>
    /// Maps the arena on first use at the first free hint from 256 MB up (PROT_READ|PROT_WRITE,
    /// MAP_PRIVATE|MAP_ANONYMOUS|MAP_FIXED_NOREPLACE).
    /// </summary>
    private static void MapArena()
    {
        for (long hint = 0x10000000; hint + ArenaSize <= 0x80000000L; hint += 0x10000000)
        {
            IntPtr p = mmap(new IntPtr(hint), new UIntPtr(ArenaSize), 3, 0x02 | 0x20 | 0x100000, -1, IntPtr.Zero);
            if (p.ToInt64() == hint)
            {
                s_arenaBase = s_arenaTop = (byte*)p;
                s_arenaEnd = s_arenaBase + ArenaSize;
                return;
            }
        }
        throw new OutOfMemoryException("no room below 2 GB for the arena");
    }

    /// <summary>
    /// Returns a zeroed block of nSize bytes from the arena, or null when the arena is full.
    /// </summary>
    internal static void* ArenaAlloc(uint nSize)
    {
        uint rounded = (nSize + 7u) & ~7u;
        lock (s_arenaLock)
        {
            if (s_arenaBase == null)
            {
                MapArena();
            }
            byte* block;
            if (s_freeBlocks.TryGetValue(rounded, out Stack<IntPtr> list) && list.Count > 0)
            {
                block = (byte*)list.Pop();
            }
            else
            {
                if (s_arenaEnd - s_arenaTop < rounded + 8)
                {
                    return null;
                }
                block = s_arenaTop + 8;
                s_arenaTop += rounded + 8;
            }
            ZeroMemory(block, rounded);
            *(uint*)(block - 8) = nSize;
            *(uint*)(block - 4) = 0x4B4C4200u;
            return block;
        }
    }

    /// <summary>
    /// Gives a block back to its free list; null and addresses outside the arena are ignored.
    /// </summary>
    internal static void ArenaFree(void* p)
    {
        byte* block = (byte*)p;
        lock (s_arenaLock)
        {
            if (block == null || block < s_arenaBase || block >= s_arenaTop || *(uint*)(block - 4) != 0x4B4C4200u)
            {
                return;
            }
            *(uint*)(block - 4) = 0;
            uint rounded = (*(uint*)(block - 8) + 7u) & ~7u;
            if (!s_freeBlocks.TryGetValue(rounded, out Stack<IntPtr> list))
            {
                s_freeBlocks[rounded] = list = new Stack<IntPtr>();
            }
            list.Push((IntPtr)block);
        }
    }

    private static void ZeroMemory(byte* p, uint count)
    {
        for (uint i = 0; i < count; i++)
        {
            p[i] = 0;
        }
    }

    /// <summary>operator new.</summary>
    internal static void* @new(uint size) => ArenaAlloc(size);

    /// <summary>operator new[].</summary>
    internal static void* NewArray(uint size) => ArenaAlloc(size);

    /// <summary>operator delete.</summary>
    internal static void delete(void* memory) => ArenaFree(memory);

    internal static void free(void* memory) => ArenaFree(memory);

    /// <summary>std::_Xbad_alloc: throws the allocation failure.</summary>
    internal static void _Xbad_alloc() => throw new OutOfMemoryException("bad allocation");

    internal static void* HeapAlloc(void* hHeap, uint dwFlags, uint dwBytes) => ArenaAlloc(dwBytes);

    internal static int HeapFree(void* hHeap, uint dwFlags, void* lpMem)
    {
        ArenaFree(lpMem);
        return 1;
    }

    /// <summary>The size asked for when the block was allocated.</summary>
    internal static uint HeapSize(void* hHeap, uint dwFlags, void* lpMem) => *(uint*)((byte*)lpMem - 8);

    internal static void* memmove(void* dst, void* src, uint count)
    {
        Buffer.MemoryCopy(src, dst, count, count);
        return dst;
    }

    /// <summary>0, 22 (EINVAL) for a null pointer, 34 (ERANGE) when count exceeds the size.</summary>
    internal static int memmove_s(void* dst, uint dstSize, void* src, uint count)
    {
        if (count == 0)
        {
            return 0;
        }
        if (dst == null || src == null)
        {
            return 22;
        }
        if (dstSize < count)
        {
            return 34;
        }
        memmove(dst, src, count);
        return 0;
    }

    /// <summary>As memmove_s, but the destination is cleared on a null source or a short size.</summary>
    internal static int memcpy_s(void* dst, uint dstSize, void* src, uint count)
    {
        if (count == 0)
        {
            return 0;
        }
        if (dst == null)
        {
            return 22;
        }
        if (src == null || dstSize < count)
        {
            ZeroMemory((byte*)dst, dstSize);
            return src == null ? 22 : 34;
        }
        memmove(dst, src, count);
        return 0;
    }

    /// <summary>
    /// Appends src to the terminated string in dst of size bytes. 22 for a null pointer or an
    /// unterminated dst, 34 when the result does not fit; dst is emptied on either error.
    /// </summary>
    internal static int strcat_s(sbyte* dst, uint size, sbyte* src)
    {
        if (dst == null || size == 0)
        {
            return 22;
        }
        if (src == null)
        {
            *dst = 0;
            return 22;
        }
        uint end = 0;
        while (end < size && dst[end] != 0)
        {
            end++;
        }
        if (end == size)
        {
            *dst = 0;
            return 22;
        }
        uint i = 0;
        for (; src[i] != 0; i++)
        {
            if (end + i + 1 >= size)
            {
                *dst = 0;
                return 34;
            }
            dst[end + i] = src[i];
        }
        dst[end + i] = 0;
        return 0;
    }

    /// <summary>
    /// Wide printf over a 32-bit va_list: each argument takes a 4-byte slot, a double two. Takes
    /// the flags '-' and '0', a width and a precision before d u x s c f and %%. Returns the
    /// characters written, or -1 and an empty buffer when the result does not fit in size
    /// characters with its terminator.
    /// </summary>
    internal static int vswprintf_s(char* buffer, uint size, char* format, sbyte* args)
    {
        if (buffer == null || format == null || size == 0)
        {
            return -1;
        }
        var text = new StringBuilder();
        byte* arg = (byte*)args;
        for (char* p = format; *p != 0; p++)
        {
            if (*p != '%')
            {
                text.Append(*p);
                continue;
            }
            p++;
            bool left = false, zero = false;
            for (; *p == '-' || *p == '0'; p++)
            {
                left |= *p == '-';
                zero |= *p == '0';
            }
            int width = 0, precision = -1;
            for (; *p >= '0' && *p <= '9'; p++)
            {
                width = width * 10 + (*p - '0');
            }
            if (*p == '.')
            {
                precision = 0;
                for (p++; *p >= '0' && *p <= '9'; p++)
                {
                    precision = precision * 10 + (*p - '0');
                }
            }
            string item;
            switch (*p)
            {
            case 'd':
                item = (*(int*)arg).ToString();
                arg += 4;
                break;
            case 'u':
                item = (*(uint*)arg).ToString();
                arg += 4;
                break;
            case 'x':
                item = (*(uint*)arg).ToString("x");
                arg += 4;
                break;
            case 'c':
                item = ((char)*(ushort*)arg).ToString();
                arg += 4;
                break;
            case 's':
                item = *(int*)arg == 0 ? "(null)" : new string((char*)*(int*)arg);
                if (precision >= 0 && item.Length > precision)
                {
                    item = item.Substring(0, precision);
                }
                arg += 4;
                break;
            case 'f':
                item = (*(double*)arg).ToString("F" + (precision < 0 ? 6 : precision), System.Globalization.CultureInfo.InvariantCulture);
                arg += 8;
                break;
            case '%':
                item = "%";
                break;
            default:
                return -1;
            }
            if (item.Length < width)
            {
                bool pad0 = zero && !left && *p != 's' && *p != 'c';
                item = left ? item.PadRight(width) : pad0 && item[0] == '-' ? "-" + item.Substring(1).PadLeft(width - 1, '0') : item.PadLeft(width, pad0 ? '0' : ' ');
            }
            text.Append(item);
        }
        if (text.Length + 1 > size)
        {
            *buffer = '\0';
            return -1;
        }
        for (int i = 0; i < text.Length; i++)
        {
            buffer[i] = text[i];
        }
        buffer[text.Length] = '\0';
        return text.Length;
    }

    internal static double _hypot(double x, double y) => Math.Sqrt(x * x + y * y);

    /// <summary>Runs the function when the process exits.</summary>
    internal static int _atexit_m(delegate*<void> function)
    {
        IntPtr target = (IntPtr)function;
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => ((delegate*<void>)target)();
        return 0;
    }

    /// <summary>Copies an exception_ptr: its two 4-byte words.</summary>
    internal static void __ExceptionPtrCopy(void* dst, void* src)
    {
        *(long*)dst = src == null ? 0 : *(long*)src;
    }

    internal static void Sleep(uint dwMilliseconds) => System.Threading.Thread.Sleep((int)dwMilliseconds);

    /// <summary>The stream behind a FILE*, std::istream* or std::ifstream*.</summary>
    internal static Stream StreamOf(void* file) => (Stream)GCHandle.FromIntPtr(new IntPtr(*(int*)file)).Target;
}
