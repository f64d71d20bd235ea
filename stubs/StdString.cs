/*
 * Stand-in for the MSVC std::string members the code calls, built on its own char traits and
 * allocator helpers (CharsLength, MoveChars, CompareChars, AllocateChars, DeallocateChars,
 * StringContainsPointer). Layout: a 16-byte buffer, or the address of the characters when the
 * capacity is 16 or more, at 0; the size at +16; the capacity at +20.
 */
using System;

internal unsafe partial class Module1
{
    private static sbyte* StringChars(std.basic_string_char* str) => *(uint*)((byte*)str + 20) >= 16u ? (sbyte*)*(int*)str : (sbyte*)str;

    /// <summary>_Eos: sets the size and terminates.</summary>
    private static void StringEnd(std.basic_string_char* str, uint newSize)
    {
        *(uint*)((byte*)str + 16) = newSize;
        StringChars(str)[newSize] = 0;
    }

    /// <summary>_Tidy: when built and on the heap, the first newSize characters move inline and the block is freed.</summary>
    internal static void StringTidy(std.basic_string_char* str, bool built, uint newSize)
    {
        uint capacity = *(uint*)((byte*)str + 20);
        if (built && capacity >= 16u)
        {
            sbyte* heap = (sbyte*)*(int*)str;
            if (newSize > 0)
            {
                MoveChars((sbyte*)str, heap, newSize);
            }
            DeallocateChars(null, heap, capacity + 1);
        }
        *(uint*)((byte*)str + 20) = 15u;
        StringEnd(str, newSize);
    }

    /// <summary>_Grow: makes room for newSize characters; true when there is something to copy.</summary>
    private static bool StringGrow(std.basic_string_char* str, uint newSize)
    {
        if (StringMaxSize(str) < newSize)
        {
            throw new ArgumentOutOfRangeException(nameof(newSize), "string too long");
        }
        uint capacity = *(uint*)((byte*)str + 20);
        if (capacity < newSize)
        {
            uint newCapacity = newSize | 15u;
            if (StringMaxSize(str) < newCapacity)
            {
                newCapacity = newSize;
            }
            else if (capacity / 2 > newCapacity / 3)
            {
                newCapacity = capacity <= StringMaxSize(str) - capacity / 2 ? capacity + capacity / 2 : StringMaxSize(str);
            }
            sbyte* chars = AllocateChars(null, newCapacity + 1);
            uint size = *(uint*)((byte*)str + 16);
            if (size > 0)
            {
                MoveChars(chars, StringChars(str), size);
            }
            StringTidy(str, true, 0);
            *(int*)str = (int)chars;
            *(uint*)((byte*)str + 20) = newCapacity;
            StringEnd(str, size);
        }
        else if (newSize == 0)
        {
            StringEnd(str, 0);
        }
        return newSize > 0;
    }

    private static uint StringCheckPosition(std.basic_string_char* str, uint pos)
    {
        uint size = *(uint*)((byte*)str + 16);
        if (size < pos)
        {
            throw new ArgumentOutOfRangeException(nameof(pos), "invalid string position");
        }
        return size - pos;
    }

    /// <summary>assign(const string&amp; right, pos, count).</summary>
    internal static std.basic_string_char* StringAssign(std.basic_string_char* str, std.basic_string_char* right, uint pos, uint count)
    {
        uint num = Math.Min(StringCheckPosition(right, pos), count);
        if (str == right)
        {
            StringEnd(str, pos + num);
            MoveChars(StringChars(str), StringChars(str) + pos, num);
            StringEnd(str, num);
        }
        else if (StringGrow(str, num))
        {
            MoveChars(StringChars(str), StringChars(right) + pos, num);
            StringEnd(str, num);
        }
        return str;
    }

    /// <summary>assign(const char* ptr, count).</summary>
    internal static std.basic_string_char* StringAssign(std.basic_string_char* str, sbyte* ptr, uint count)
    {
        if (StringContainsPointer(str, ptr))
        {
            return StringAssign(str, str, (uint)(ptr - StringChars(str)), count);
        }
        if (StringGrow(str, count))
        {
            MoveChars(StringChars(str), ptr, count);
            StringEnd(str, count);
        }
        return str;
    }

    /// <summary>append(const string&amp; right, pos, count).</summary>
    internal static std.basic_string_char* StringAppend(std.basic_string_char* str, std.basic_string_char* right, uint pos, uint count)
    {
        count = Math.Min(StringCheckPosition(right, pos), count);
        uint size = *(uint*)((byte*)str + 16);
        if (uint.MaxValue - size <= count)
        {
            throw new ArgumentOutOfRangeException(nameof(count), "string too long");
        }
        if (count > 0 && StringGrow(str, size + count))
        {
            MoveChars(StringChars(str) + size, StringChars(right) + pos, count);
            StringEnd(str, size + count);
        }
        return str;
    }

    /// <summary>append(const char* ptr, count).</summary>
    internal static std.basic_string_char* StringAppend(std.basic_string_char* str, sbyte* ptr, uint count)
    {
        if (StringContainsPointer(str, ptr))
        {
            return StringAppend(str, str, (uint)(ptr - StringChars(str)), count);
        }
        uint size = *(uint*)((byte*)str + 16);
        if (uint.MaxValue - size <= count)
        {
            throw new ArgumentOutOfRangeException(nameof(count), "string too long");
        }
        if (count > 0 && StringGrow(str, size + count))
        {
            MoveChars(StringChars(str) + size, ptr, count);
            StringEnd(str, size + count);
        }
        return str;
    }

    /// <summary>compare(pos, n1, const char* ptr, count): below, at or above zero.</summary>
    internal static int StringCompare(std.basic_string_char* str, uint pos, uint n1, sbyte* ptr, uint count)
    {
        n1 = Math.Min(StringCheckPosition(str, pos), n1);
        int answer = CompareChars(StringChars(str) + pos, ptr, Math.Min(n1, count));
        return answer != 0 ? answer : n1 < count ? -1 : n1 == count ? 0 : 1;
    }
}
