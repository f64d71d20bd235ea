/*
 * Stand-in for the GDI+ flat API calls, handed on to System.Drawing (libgdiplus under Mono).
 * A GpImage or GpStringFormat is the GC handle of a System.Drawing Image or StringFormat, so an
 * int slot can hold it. Encoders are listed in the 32-bit ImageCodecInfo layout: CLSID 0,
 * FormatID 16, CodecName 32, DllName 36, FormatDescription 40, FilenameExtension 44, MimeType 48,
 * Flags 52, Version 56, SigCount 60, SigSize 64, SigPattern 68, SigMask 72; 76 bytes each, the
 * strings and signatures after the last of them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    private static int EncoderSize(ImageCodecInfo codec)
    {
        int size = 76 + 2 * (codec.CodecName.Length + (codec.DllName ?? "").Length + codec.FormatDescription.Length + codec.FilenameExtension.Length + codec.MimeType.Length + 5);
        foreach (byte[] pattern in codec.SignaturePatterns)
        {
            size += 2 * pattern.Length;
        }
        return size;
    }

    internal static Gdiplus.Status GdipGetImageEncodersSize(uint* numEncoders, uint* size)
    {
        ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
        *numEncoders = (uint)codecs.Length;
        *size = 0;
        foreach (ImageCodecInfo codec in codecs)
        {
            *size += (uint)EncoderSize(codec);
        }
        return Gdiplus.Status.Ok;
    }

    internal static Gdiplus.Status GdipGetImageEncoders(uint numEncoders, uint size, Gdiplus.ImageCodecInfo* encoders)
    {
        ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
        uint needed = 0;
        foreach (ImageCodecInfo codec in codecs)
        {
            needed += (uint)EncoderSize(codec);
        }
        if (numEncoders != codecs.Length || size < needed)
        {
            return Gdiplus.Status.GenericError;
        }
        byte* info = (byte*)encoders;
        byte* extra = info + 76 * codecs.Length;
        foreach (ImageCodecInfo codec in codecs)
        {
            Marshal.Copy(codec.Clsid.ToByteArray(), 0, (IntPtr)info, 16);
            Marshal.Copy(codec.FormatID.ToByteArray(), 0, (IntPtr)(info + 16), 16);
            string[] texts = { codec.CodecName, codec.DllName ?? "", codec.FormatDescription, codec.FilenameExtension, codec.MimeType };
            for (int i = 0; i < texts.Length; i++)
            {
                *(int*)(info + 32 + 4 * i) = (int)extra;
                foreach (char c in texts[i])
                {
                    *(char*)extra = c;
                    extra += 2;
                }
                *(char*)extra = '\0';
                extra += 2;
            }
            *(int*)(info + 52) = (int)codec.Flags;
            *(int*)(info + 56) = codec.Version;
            *(int*)(info + 60) = codec.SignaturePatterns.Length;
            *(int*)(info + 64) = codec.SignaturePatterns.Length > 0 ? codec.SignaturePatterns[0].Length : 0;
            *(int*)(info + 68) = (int)extra;
            foreach (byte[] pattern in codec.SignaturePatterns)
            {
                Marshal.Copy(pattern, 0, (IntPtr)extra, pattern.Length);
                extra += pattern.Length;
            }
            *(int*)(info + 72) = (int)extra;
            foreach (byte[] mask in codec.SignatureMasks)
            {
                Marshal.Copy(mask, 0, (IntPtr)extra, mask.Length);
                extra += mask.Length;
            }
            info += 76;
        }
        return Gdiplus.Status.Ok;
    }

    /// <summary>
    /// Saves the image with the encoder whose CLSID is given; FileNotFound for an unknown
    /// encoder, Win32Error when the file cannot be written (libgdiplus reports that as a plain Exception).
    /// </summary>
    internal static Gdiplus.Status GdipSaveImageToFile(Gdiplus.GpImage* image, char* filename, _GUID* clsidEncoder, Gdiplus.EncoderParameters* encoderParams)
    {
        var picture = Gdi<Image>((int)image);
        if (picture == null || filename == null || clsidEncoder == null)
        {
            return Gdiplus.Status.InvalidParameter;
        }
        var bytes = new byte[16];
        Marshal.Copy((IntPtr)clsidEncoder, bytes, 0, 16);
        var clsid = new Guid(bytes);
        ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.Clsid == clsid);
        if (codec == null)
        {
            return Gdiplus.Status.FileNotFound;
        }
        try
        {
            picture.Save(new string(filename), codec, null);
        }
        catch (Exception)
        {
            return Gdiplus.Status.Win32Error;
        }
        return Gdiplus.Status.Ok;
    }

    internal static Gdiplus.Status GdipCloneStringFormat(Gdiplus.GpStringFormat* format, Gdiplus.GpStringFormat** newFormat)
    {
        var source = Gdi<StringFormat>((int)format);
        if (source == null || newFormat == null)
        {
            return Gdiplus.Status.InvalidParameter;
        }
        *(int*)newFormat = (int)GCHandle.ToIntPtr(GCHandle.Alloc(source.Clone()));
        return Gdiplus.Status.Ok;
    }
}
