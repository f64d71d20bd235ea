/*
 * The MD5 update and final steps over a file or stream, and the destructors of the socket
 * classes. MD5 keeps its state at 0..15, the bit count at 16..23, the input buffer at 24..87, the
 * digest at 88..103 and the finished flag at +104.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    // MD5

    private static readonly uint[] s_md5Shifts = { 7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21 };

    /// <summary>The 64 step constants: the integer part of 2^32 * |sin(i + 1)|.</summary>
    private static readonly uint[] s_md5Sines = BuildMd5Sines();

    private static uint[] BuildMd5Sines()
    {
        var sines = new uint[64];
        for (int i = 0; i < 64; i++)
        {
            sines[i] = (uint)(long)Math.Floor(Math.Abs(Math.Sin(i + 1)) * 4294967296.0);
        }
        return sines;
    }

    /// <summary>One 64-byte block through the four rounds of MD5FF, MD5GG, MD5HH and MD5II.</summary>
    private static void MD5Transform(MD5* md5, byte* block)
    {
        uint* state = (uint*)md5;
        uint* x = stackalloc uint[16];
        uint* v = stackalloc uint[4];
        MD5Decode(x, block, 64);
        for (int i = 0; i < 4; i++)
        {
            v[i] = state[i];
        }
        for (int i = 0; i < 64; i++)
        {
            int round = i >> 4, step = i & 3;
            uint* a = v + (4 - step) % 4;
            uint b = v[(5 - step) % 4], c = v[(6 - step) % 4], d = v[(7 - step) % 4];
            int index = round == 0 ? i : round == 1 ? (5 * i + 1) % 16 : round == 2 ? (3 * i + 5) % 16 : 7 * i % 16;
            uint s = s_md5Shifts[round * 4 + step];
            switch (round)
            {
            case 0:
                MD5FF(a, b, c, d, x[index], s, s_md5Sines[i]);
                break;
            case 1:
                MD5GG(a, b, c, d, x[index], s, s_md5Sines[i]);
                break;
            case 2:
                MD5HH(a, b, c, d, x[index], s, s_md5Sines[i]);
                break;
            default:
                MD5II(a, b, c, d, x[index], s, s_md5Sines[i]);
                break;
            }
        }
        for (int i = 0; i < 4; i++)
        {
            state[i] += v[i];
        }
    }

    /// <summary>Feeds bytes: they fill the buffer at +24, and each full 64-byte block is transformed.</summary>
    private static void MD5Update(MD5* md5, byte* input, uint length)
    {
        uint* count = (uint*)((byte*)md5 + 16);
        byte* buffer = (byte*)md5 + 24;
        uint index = count[0] >> 3 & 0x3F;
        if ((count[0] += length << 3) < length << 3)
        {
            count[1]++;
        }
        count[1] += length >> 29;
        uint partLength = 64 - index, i = 0;
        if (length >= partLength)
        {
            CopyBytes(buffer + index, input, partLength);
            MD5Transform(md5, buffer);
            for (i = partLength; i + 63 < length; i += 64)
            {
                MD5Transform(md5, input + i);
            }
            index = 0;
        }
        CopyBytes(buffer + index, input + i, length - i);
    }

    /// <summary>Reads the stream through an arena buffer: CopyBytes reaches its source by a 32-bit distance.</summary>
    private static void MD5Update(MD5* md5, Stream stream)
    {
        var chunk = new byte[1024];
        byte* bytes = (byte*)@new(1024);
        int read;
        while ((read = stream.Read(chunk, 0, chunk.Length)) > 0)
        {
            Marshal.Copy(chunk, 0, (IntPtr)bytes, read);
            MD5Update(md5, bytes, (uint)read);
        }
        delete(bytes);
    }

    /// <summary>MD5::update from a FILE*: reads it to its end.</summary>
    internal static void MD5Update(MD5* md5, _iobuf* file) => MD5Update(md5, StreamOf(file));

    /// <summary>MD5::update from a std::istream: reads it to its end.</summary>
    internal static void MD5Update(MD5* md5, std.basic_istream_char* stream) => MD5Update(md5, StreamOf(stream));

    /// <summary>MD5::update from a std::ifstream: reads it to its end.</summary>
    internal static void MD5Update(MD5* md5, std.basic_ifstream_char* stream) => MD5Update(md5, StreamOf(stream));

    /// <summary>MD5::final: pads to 56 bytes mod 64, appends the bit count and stores the digest at +88.</summary>
    internal static void MD5Final(MD5* md5)
    {
        if (*((byte*)md5 + 104) != 0)
        {
            return;
        }
        byte* padding = (byte*)@new(72), bits = padding + 64;
        padding[0] = 0x80;
        MD5Encode(bits, (uint*)((byte*)md5 + 16), 8);
        uint index = *(uint*)((byte*)md5 + 16) >> 3 & 0x3F;
        MD5Update(md5, padding, index < 56 ? 56 - index : 120 - index);
        MD5Update(md5, bits, 8);
        MD5Encode((byte*)md5 + 88, (uint*)md5, 16);
        *((byte*)md5 + 104) = 1;
        delete(padding);
    }

    // Sockets

    /// <summary>~CZfSocketExt: frees the receive buffer at +60 and destroys the name at +12.</summary>
    internal static void SocketExtDestroy(CZfSocketExt* socket)
    {
        delete((void*)*(int*)((byte*)socket + 60));
        *(int*)((byte*)socket + 60) = 0;
        StringTidy((std.basic_string_char*)((byte*)socket + 12), true, 0u);
    }

    /// <summary>~CUdpReceiveData: none of its members is shown, so there is nothing to release.</summary>
    internal static void UdpReceiveDataDestroy(CUdpReceiveData* data) { }
}
