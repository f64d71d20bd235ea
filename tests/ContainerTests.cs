/*
 * Drives the program's container code through raw memory: CArray-like arrays with their data
 * pointer at +4 and count at +8, 24-byte narrow strings, sorted tree maps keyed by string or by
 * unsigned id, a list of uints, managed-object roots and the sensor database tables. Each object
 * is a zero-filled block from T.New of a stated size, which the tests fill and read by byte
 * offset. Addresses are stored in 32-bit ints throughout, which matches the 4-byte offsets of
 * these layouts. Archives round-trip through a MemoryStream. A block counts as freed once the
 * arena's tag word before it is gone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using ZedGraph;
using DC = DC_WFS200C_AP_PC.Module1;

public unsafe class ContainerTests
{
    /// <summary>
    /// One shared signature lets the six serializers run in a loop. The array is passed untyped, so
    /// the loading pass can hand every serializer a block allocated as a plain int array.
    /// </summary>
    private delegate void Serializer(void* array, CArchive* ar);

    /// <summary>
    /// Advances an iterator held in an int in place. Walk takes one of these so the same loop can
    /// serve maps whose increment functions differ.
    /// </summary>
    private delegate void Step(int* iterator);

    /// <summary>The array serializers, each on its own kind of CArray.</summary>
    private static readonly Serializer[] Serializers =
    {
        (a, ar) => Module1.SerializeIntArray((CArray_int*)a, ar),
        (a, ar) => Module1.SerializeRootArrayA((CArray_gcroot_PointPairList*)a, ar),
        (a, ar) => Module1.SerializeRootArrayB((CArray_gcroot_LineItem*)a, ar),
        (a, ar) => Module1.SerializeSensorRowArray((CArray_CRow_DB_WiFiSensor_p*)a, ar),
        (a, ar) => DC.Serialize((CArray_CRxTxFlags_p*)a, ar),
        (a, ar) => Module1.ButtonArraySerialize((CArray_CButtonEx_p*)a, ar),
    };

    /// <summary>
    /// Reads the element pointer at +4. Every array kind here is read through this same offset.
    /// </summary>
    private static int* Data(void* array) => (int*)*(int*)((byte*)array + 4);

    /// <summary>
    /// Copies count (+8) raw words. For the pointer arrays this compares addresses, so the
    /// round-trip test requires the loaded copy to hold the very same pointer values that were
    /// stored.
    /// </summary>
    private static int[] Items(void* array)
    {
        var items = new int[*(int*)((byte*)array + 8)];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = Data(array)[i];
        }
        return items;
    }

    /// <summary>The arena marks a block free by clearing the tag word before it.</summary>
    private static bool Freed(void* block) => *(uint*)((byte*)block - 4) != 0x4B4C4200u;

    /// <summary>
    /// The capacity word at +20 chooses where the characters live. From 16 up they sit on the heap,
    /// with the pointer in the first word; below that they sit inline from offset 0. For example,
    /// "temp" stays inline with capacity 15, while the 30-character name moves to the heap. The
    /// length always comes from StringSize.
    /// </summary>
    private static string Text(std.basic_string_char* str)
    {
        sbyte* chars = *(uint*)((byte*)str + 20) >= 16u ? (sbyte*)*(int*)str : (sbyte*)str;
        return new string(chars, 0, (int)Module1.StringSize(str));
    }

    /// <summary>
    /// Builds a fresh 24-byte string from an ANSI copy of the text.
    /// </summary>
    private static std.basic_string_char* Str(string text) => Module1.ConstructString(T.New<std.basic_string_char>(24), T.Ansi(text));

    /// <summary>
    /// A map's first word points to its head node. That node's word at +0 is the first node in key
    /// order, +4 is the root and +8 is the last node, and the head itself marks the end.
    /// </summary>
    private static byte* Head(void* map) => (byte*)*(int*)map;

    /// <summary>Inserts (key, value) into a string map through the map's own insert: the node and whether it was added.</summary>
    private static byte* Insert(void* map, string key, void* value, out bool added)
    {
        // A 28-byte entry: the key string fills offsets 0 to 23 and the value pointer sits at +24.
        var entry = T.New<std.agk>(28);
        Module1.ConstructString((std.basic_string_char*)entry, T.Ansi(key));
        *(int*)((byte*)entry + 24) = (int)value;
        long result = 0;
        // The insert writes an 8-byte pair into result: the node address in the low four bytes and
        // the added flag in byte 4.
        Module1.InsertStringMapEntry((std.agl*)map, (std.agz*)&result, entry);
        added = ((byte*)&result)[4] != 0;
        return (byte*)(int)result;
    }

    /// <summary>The keys of a string-keyed map from its first node to its head.</summary>
    private static List<string> Walk(void* map, Step next)
    {
        var keys = new List<string>();
        // Starts at the head's +0 word, the first key, and steps until it comes back to the head.
        // Each node's key string begins at +16.
        int it = *(int*)Head(map);
        for (; (byte*)it != Head(map); next(&it))
        {
            keys.Add(Text((std.basic_string_char*)(it + 16)));
        }
        return keys;
    }

    /// <summary>
    /// Less-than adapters for TreeInsert over node keys. The name map compares strings and the id
    /// map compares uints; the id compare gets null as its first argument.
    /// </summary>
    private static bool StringLess(IntPtr left, IntPtr right) => Module1.StringLessThan((std.basic_string_char*)left, (std.basic_string_char*)right);

    private static bool IdLess(IntPtr left, IntPtr right) => Module1.IdLess(null, (uint*)left, (uint*)right);

    [Fact]
    public void CountedArraysStoreIntoAnArchiveAndLoadBack()
    {
        var list = new PointPairList();
        var line = new LineItem("t");
        // Each array is a 20-byte block. The int and root arrays keep their values as set below,
        // while the three pointer arrays get fresh nonzero addresses.
        var ints = T.New<CArray_int>(20);
        Module1.ArraySetSize(ints, 3, -1);
        var roots = T.New<CArray_gcroot_PointPairList>(20);
        Module1.ArraySetSize(roots, 2, -1);
        // Only element 0 of each root array gets an object. The checks at the end show that
        // loading returns the same managed instances, not copies.
        DC.AssignPointList((gcroot_PointPairList*)Data(roots), list);
        var lines = T.New<CArray_gcroot_LineItem>(20);
        Module1.ArraySetSize(lines, 1, -1);
        DC.AssignLineItem((gcroot_LineItem*)Data(lines), line);
        var rows = T.New<CArray_CRow_DB_WiFiSensor_p>(20);
        Module1.ArraySetSize(rows, 2, -1);
        var flags = T.New<CArray_CRxTxFlags_p>(20);
        Module1.ArraySetSize(flags, 1, -1);
        var buttons = T.New<CArray_CButtonEx_p>(20);
        Module1.ArraySetSize(buttons, 2, -1);
        IntPtr[] arrays = { (IntPtr)ints, (IntPtr)roots, (IntPtr)lines, (IntPtr)rows, (IntPtr)flags, (IntPtr)buttons };
        for (int a = 3; a < 6; a++)
        {
            for (int i = 0; i < *(int*)((byte*)arrays[a] + 8); i++)
            {
                Data((void*)arrays[a])[i] = (int)T.New<byte>(8);
            }
        }
        // -1 and 0x12345678 check that the sign and every byte of a word survive the round trip.
        Data(ints)[0] = 7;
        Data(ints)[1] = -1;
        Data(ints)[2] = 0x12345678;
        uint[] words = { 1u, 0xFFFFFFFFu };

        var stream = new MemoryStream();
        CArchive* ar = T.Archive(stream, false);
        Assert.Equal(1, Module1.ArchiveIsStoring(ar));
        // All six arrays and then the two words go into one stream in this order. The loading pass
        // must read them back in the same order, since nothing in the stream separates them.
        for (int a = 0; a < 6; a++)
        {
            Serializers[a]((void*)arrays[a], ar);
        }
        fixed (uint* w = words)
        {
            Module1.SerializeUIntElements(ar, w, 2);
        }

        stream.Position = 0;
        ar = T.Archive(stream, true);
        Assert.Equal(0, Module1.ArchiveIsStoring(ar));
        var copies = new IntPtr[6];
        for (int a = 0; a < 6; a++)
        {
            // Every copy is allocated as an int array whatever its kind. This works because all
            // the kinds share the 20-byte layout.
            copies[a] = (IntPtr)T.New<CArray_int>(20);
            Serializers[a]((void*)copies[a], ar);
            Assert.Equal(Items((void*)arrays[a]), Items((void*)copies[a]));
        }
        // stackalloc gives uninitialised memory, so matching values prove that the load wrote both
        // words.
        uint* back = stackalloc uint[2];
        Module1.SerializeUIntElements(ar, back, 2);
        Assert.Equal(words, new[] { back[0], back[1] });
        Assert.Same(list, Module1.RootAToPointList((gcroot_PointPairList*)Data((void*)copies[1])));
        Assert.Same(line, Module1.RootBToLineItem((gcroot_LineItem*)Data((void*)copies[2])));
    }

    [Fact]
    public void ArchiveShortReadsRaiseEndOfFileAndNullBuffersRaiseInvalidArgument()
    {
        // A 2-byte count of 2 followed by only one 4-byte element. Reading the second element runs
        // out of data, and cause 3 is MFC's endOfFile. A stream of one byte cannot even hold the
        // count.
        var countAndOne = new byte[] { 2, 0, 1, 0, 0, 0 };
        foreach (Serializer serialize in Serializers)
        {
            Assert.Equal(3, Assert.Throws<CArchiveException>(() => serialize(T.New<CArray_int>(20), T.Archive(new MemoryStream(countAndOne), true))).Cause);
            Assert.Equal(3, Assert.Throws<CArchiveException>(() => serialize(T.New<CArray_int>(20), T.Archive(new MemoryStream(new byte[1]), true))).Cause);
        }
        // Two uints need 8 bytes, and 7 leaves the second one short by a byte. The next two lines
        // test the exact boundary: 3 of 4 bytes fails and 4 of 4 succeeds.
        Assert.Equal(3, Assert.Throws<CArchiveException>(() => Module1.SerializeUIntElements(T.Archive(new MemoryStream(new byte[7]), true), T.New<uint>(8), 2)).Cause);
        Assert.Equal(3, Assert.Throws<CArchiveException>(() => Module1.ArchiveEnsureRead(T.Archive(new MemoryStream(new byte[3]), true), T.New<byte>(4), 4)).Cause);
        Module1.ArchiveEnsureRead(T.Archive(new MemoryStream(new byte[4]), true), T.New<byte>(4), 4);

        // A count of 0 empties the array and reads nothing more; a count with no buffer is refused.
        var ints = T.New<CArray_int>(20);
        Module1.ArraySetSize(ints, 3, -1);
        // The count of 0 uses the first two bytes. The stream position of 2 afterwards proves the
        // trailing 9 was not read, and the array drops from 3 to 0 items.
        var stream = new MemoryStream(new byte[] { 0, 0, 9 });
        Module1.SerializeIntArray(ints, T.Archive(stream, true));
        Assert.Equal(0, Module1.IntArrayGetSize(ints));
        Assert.Equal(2, stream.Position);
        CArchive* ar = T.Archive(new MemoryStream(), false);
        // A null buffer is refused only when there is something to move. The last line shows that
        // null with a count of 0 goes through.
        Assert.Throws<CInvalidArgException>(() => Module1.SerializeIntElements(ar, null, 1));
        Assert.Throws<CInvalidArgException>(() => Module1.SerializeRootElementsA(ar, null, 1));
        Assert.Throws<CInvalidArgException>(() => Module1.SerializeRootElementsB(ar, null, 1));
        Assert.Throws<CInvalidArgException>(() => Module1.SerializeSensorRows(ar, null, 1));
        Assert.Throws<CInvalidArgException>(() => Module1.SerializeRxTxFlagsElements(ar, null, 1));
        Assert.Throws<CInvalidArgException>(() => Module1.SerializeButtonElements(ar, null, 1));
        Assert.Throws<CInvalidArgException>(() => Module1.SerializeUIntElements(ar, null, 1));
        Module1.SerializeUIntElements(ar, null, 0);
    }

    [Fact]
    public void StringsBuildAssignAppendCompareAndFree()
    {
        // Thirty characters exceed the 15 that fit inline, so this string forces heap storage.
        const string longName = "sensor in the north greenhouse";
        // a is built from text, b is a copy of a, and c is default-constructed, which gives an
        // empty string.
        std.basic_string_char* a = Str("temp"), b = Module1.ConstructString(T.New<std.basic_string_char>(24), a), c = Module1.ConstructString(T.New<std.basic_string_char>(24));
        Assert.Equal(new[] { "temp", "temp", "" }, new[] { Text(a), Text(b), Text(c) });
        Module1.AssignString(c, T.Ansi(longName));
        Assert.Equal(longName, Text(c));
        Assert.Equal((uint)longName.Length, Module1.StringSize(c));
        // Both the operator and the named append are tested, each with char* and with string
        // arguments, giving "temp" + "-" + "temp" + ":" + the long name.
        Module1.StringOperatorAppend(b, T.Ansi("-"));
        Module1.StringOperatorAppend(b, a);
        Module1.StringAppend(b, T.Ansi(":"));
        Module1.StringAppend(b, c);
        Assert.Equal("temp-temp:" + longName, Text(b));
        // Assigning the long name makes a grow; assigning "hum" afterwards must shrink its
        // contents, whatever storage a keeps.
        Module1.StringOperatorAssign(a, c);
        Assert.Equal(longName, Text(a));
        Module1.StringOperatorAssign(a, T.Ansi("hum"));
        Assert.Equal("hum", Text(a));

        // The heap buffer is captured now so that its release can be checked after DestroyString.
        sbyte* heap = (sbyte*)*(int*)c;
        // A pointer inside the heap buffer counts as contained. The object's own address does not,
        // because c's characters are not inline.
        Assert.True(Module1.StringContainsPointer(c, heap + 3));
        Assert.False(Module1.StringContainsPointer(c, (sbyte*)c));
        // For the inline "hum" the range is [start, start + size): offset 2 is in, while offset 3,
        // the terminator, is out.
        std.basic_string_char* inline = Str("hum");
        Assert.True(Module1.StringContainsPointer(inline, (sbyte*)inline + 2));
        Assert.False(Module1.StringContainsPointer(inline, (sbyte*)inline + 3));
        // "hum" against the long name: 'h' is below 's', so a sorts first both ways round.
        Assert.True(Module1.CompareStringTo(a, c) < 0 && Module1.CompareStringTo(c, a) > 0);
        Assert.True(Module1.StringLessThan(a, c));
        Assert.False(Module1.StringLessThan(c, a));

        // Destroying frees the heap buffer and leaves c as an empty inline string with capacity
        // 15.
        Module1.DestroyString(c);
        Assert.True(Freed(heap));
        Assert.Equal("", Text(c));
        Assert.Equal(15u, *(uint*)((byte*)c + 20));
    }

    [Fact]
    public void StringsAliasThemselvesCompareBytesUnsignedAndPrefixesFirst()
    {
        std.basic_string_char* s = Str("0123456789");
        // Appends the string's own first 10 characters. The result needs 20, more than 15, so
        // storage moves while the source points into it.
        Module1.StringAppend(s, (sbyte*)s, 10u);
        Assert.Equal("01234567890123456789", Text(s));
        // Takes "56789" from offset 15 of the string's own heap buffer.
        Module1.AssignString(s, (sbyte*)*(int*)s + 15);
        Assert.Equal("56789", Text(s));
        // Self-assignment must leave the text intact.
        Module1.StringOperatorAssign(s, s);
        Assert.Equal("56789", Text(s));
        Assert.False(Module1.StringContainsPointer(s, null));
        Assert.False(Module1.StringContainsPointer(s, (sbyte*)s - 1));

        // high is a character outside ASCII. It must sort after "z", which holds only if bytes are
        // compared unsigned.
        std.basic_string_char* abc = Str("abc"), abcd = Str("abcd"), high = Str("\u00e9");
        // A proper prefix sorts first, and the result is exactly -1 or 1, not a byte difference.
        Assert.Equal(-1, Module1.CompareStringTo(abc, abcd));
        Assert.Equal(1, Module1.CompareStringTo(abcd, abc));
        Assert.Equal(0, Module1.CompareStringTo(abc, Str("abc")));
        Assert.False(Module1.StringLessThan(abc, abc));
        Assert.True(Module1.StringLessThan(Str("z"), high));
    }

    [Fact]
    public void MapsInsertFindAndWalkInKeyOrder()
    {
        // RowInit sets up a 8-byte row that is itself a string map, with its head at +0 and its
        // count at +4.
        var row = Module1.RowInit(T.New<CRow_DB_WiFiSensor>(8));
        // The key longer than fifteen characters makes one node's key heap-stored.
        string[] keys = { "temperature", "humidity", "battery", "a name longer than fifteen", "voltage", "uv index" };
        var nodes = new Dictionary<string, IntPtr>();
        foreach (string key in keys)
        {
            nodes[key] = (IntPtr)Insert(row, key, T.New<byte>(8), out bool added);
            Assert.True(added);
        }
        Assert.Equal(6, *(int*)((byte*)row + 4));
        var sorted = new List<string>(keys);
        // Ordinal order is byte order for these ASCII keys: "a name…", "battery", "humidity",
        // "temperature", "uv index", "voltage".
        sorted.Sort(string.CompareOrdinal);
        Assert.Equal(sorted, Walk(row, it => Module1.IncrementStringMapIterator((std.agi*)it)));
        int found = 0;
        Module1.FindInStringTree((std.agl*)row, (std.agm*)&found, Str("humidity"));
        Assert.Equal(nodes["humidity"], (IntPtr)found);
        // A missing key yields the head, the end position.
        Module1.FindInStringTree((std.agl*)row, (std.agm*)&found, Str("pressure"));
        Assert.Equal((int)Head(row), found);
        var back = new List<IntPtr>();
        // Stepping back from the head first reaches the last key: voltage, then uv index, then
        // temperature.
        for (int i = 0; i < 3; i++)
        {
            Module1.DecrementStringMapIterator((std.agi*)&found);
            back.Add((IntPtr)found);
        }
        Assert.Equal(new[] { nodes["voltage"], nodes["uv index"], nodes["temperature"] }, back);
        // Erasing from the root at head +4 frees every node in the tree.
        Module1.EraseStringSubtree((std.agl*)row, (std.ags*)*(int*)(Head(row) + 4));
        foreach (IntPtr node in nodes.Values)
        {
            Assert.True(Freed((void*)node));
        }

        // Name and id nodes are built by hand. A name node is 44 bytes with its key string at +16,
        // and an id node is 24 bytes with its uint at +16. TreeInsert returns null when it accepts
        // a node.
        var names = Module1.ConstructNameMap(T.New<std.ahh>(8));
        var ids = Module1.ConstructIdMap(T.New<std.ahi>(8));
        for (uint i = 0; i < 3; i++)
        {
            byte* name = T.New<byte>(44);
            Module1.ConstructString((std.basic_string_char*)(name + 16), T.Ansi(keys[i]));
            Assert.True(Module1.TreeInsert(names, name, false, StringLess) == null);
            byte* id = T.New<byte>(24);
            *(uint*)(id + 16) = 30u - i * 10u;
            Assert.True(Module1.TreeInsert(ids, id, false, IdLess) == null);
        }
        Assert.Equal(new[] { "battery", "humidity", "temperature" }, Walk(names, it => Module1.IncrementNameMapIterator((std.ahd*)it)));
        Module1.FindInNameTree((std.ahk*)names, (std.ahl*)&found, Str("humidity"));
        Assert.Equal("humidity", Text((std.basic_string_char*)(found + 16)));
        Module1.IncrementNameTreeIterator((std.ahl*)&found);
        Assert.Equal("temperature", Text((std.basic_string_char*)(found + 16)));
        // "hum" is only a prefix of "humidity", and the lookup matches whole keys only, so it
        // lands on the head.
        Module1.FindInNameTree((std.ahk*)names, (std.ahl*)&found, Str("hum"));
        Assert.Equal((int)Head(names), found);

        var order = new List<uint>();
        for (int it = *(int*)Head(ids); (byte*)it != Head(ids); Module1.IncrementIdMapIterator((std.ahc*)&it))
        {
            order.Add(*(uint*)(it + 16));
        }
        Assert.Equal(new[] { 10u, 20u, 30u }, order);
        uint wanted = 20u;
        Module1.FindInIdTree((std.ahm*)ids, (std.ahn*)&found, &wanted);
        Assert.Equal(20u, *(uint*)(found + 16));
        wanted = 25u;
        // 25 lies between stored keys and is not found.
        Module1.FindInIdTree((std.ahm*)ids, (std.ahn*)&found, &wanted);
        Assert.Equal((int)Head(ids), found);
    }

    [Fact]
    public void MapsRefuseDuplicateKeysAndMissKeysOutsideTheirRange()
    {
        var map = Module1.ConstructStringMap(T.New<std.agj>(8));
        int found = 0;
        // On an empty map the lookup returns the head.
        Module1.FindInStringTree((std.agl*)map, (std.agm*)&found, Str("a"));
        Assert.Equal((int)Head(map), found);
        byte* first = Insert(map, "m", null, out _);
        Insert(map, "c", null, out _);
        Insert(map, "x", null, out _);
        // A duplicate key returns the existing node with added false, and the count stays at 3.
        Assert.True(first == Insert(map, "m", null, out bool added));
        Assert.False(added);
        Assert.Equal(3, *(int*)((byte*)map + 4));
        // The absent keys fall below, between and above the stored ones, and include the empty
        // key.
        foreach (string absent in new[] { "a", "e", "mm", "z", "" })
        {
            Module1.FindInStringTree((std.agl*)map, (std.agm*)&found, Str(absent));
            Assert.Equal((int)Head(map), found);
        }
        // Head +8 is the last node, "x", and incrementing it reaches the head. Decrementing the
        // first node, "c", also gives the head.
        found = *(int*)(Head(map) + 8);
        Module1.IncrementStringMapIterator((std.agi*)&found);
        Assert.Equal((int)Head(map), found);
        found = *(int*)Head(map);
        Module1.DecrementStringMapIterator((std.agi*)&found);
        Assert.Equal((int)Head(map), found);

        var ids = Module1.ConstructIdMap(T.New<std.ahi>(8));
        // 1 must come first and 0xFFFFFFFF last, which holds only if IdLess compares unsigned.
        // Signed compare would put 0x80000000 first.
        foreach (uint id in new[] { 0x80000000u, 1u, 0xFFFFFFFFu })
        {
            byte* node = T.New<byte>(24);
            *(uint*)(node + 16) = id;
            Module1.TreeInsert(ids, node, false, IdLess);
        }
        Assert.Equal(1u, *(uint*)(*(int*)Head(ids) + 16));
        Assert.Equal(0xFFFFFFFFu, *(uint*)(*(int*)(Head(ids) + 8) + 16));
    }

    private static CRow_DB_WiFiSensor* Row(int id, double temperature)
    {
        // A row map holding an int "id" and a double "temperature". The type tag (1 or 2) is
        // written into each value's first word before the setter runs, and ValueBaseGetType
        // returns it later.
        var row = Module1.RowInit(T.New<CRow_DB_WiFiSensor>(8));
        var idValue = T.New<CValueInt_WiFiSensor>(8);
        *(int*)idValue = 1;
        Module1.ValueIntSet(idValue, id);
        var temperatureValue = T.New<CValueDouble_WiFiSensor>(16);
        *(int*)temperatureValue = 2;
        Module1.ValueDoubleSet(temperatureValue, temperature);
        Insert(row, "id", idValue, out _);
        Insert(row, "temperature", temperatureValue, out _);
        return row;
    }

    /// <summary>
    /// A table's row array sits at +8. The table's own string map takes offsets +0 and +4.
    /// </summary>
    private static CArray_CRow_DB_WiFiSensor_p* Rows(CTable_WiFiSensorDB* table) => (CArray_CRow_DB_WiFiSensor_p*)((byte*)table + 8);

    private static void AddRow(CTable_WiFiSensorDB* table, CRow_DB_WiFiSensor* row)
    {
        int count = Module1.RowArrayGetSize(Rows(table));
        Module1.ArraySetSize(Rows(table), count + 1, -1);
        *(int*)Module1.RowArrayElementAt(Rows(table), count) = (int)row;
    }

    private static CValueBase_WiFiSensor* Value(CRow_DB_WiFiSensor* row, string name)
    {
        int found = 0;
        Module1.FindInStringTree((std.agl*)row, (std.agm*)&found, Str(name));
        // A node's key string starts at +16 and is 24 bytes long, so the value pointer follows at
        // +40.
        return (CValueBase_WiFiSensor*)*(int*)(found + 40);
    }

    private static CTable_WiFiSensorDB*[] Tables(CWiFiSensorDatabase* db) => new[]
    {
        Module1.GetWiFiSensorTable1(db), Module1.GetWiFiSensorTable2(db), Module1.GetWiFiSensorTable3(db),
        Module1.GetWiFiSensorTable4(db), Module1.GetWiFiSensorTable5(db), Module1.GetWiFiSensorTable6(db),
    };

    [Fact]
    public void DatabaseTablesHoldRowsOfTypedValuesAndTearDown()
    {
        // One 176-byte database, from which six getters hand out its tables.
        var db = T.New<CWiFiSensorDatabase>(176);
        CTable_WiFiSensorDB*[] tables = Tables(db);
        foreach (CTable_WiFiSensorDB* table in tables)
        {
            Module1.ConstructStringMap((std.agj*)table);
        }
        // Gives table 0's map a node, so that TableClear has something to free.
        Insert(tables[0], "id", null, out _);
        AddRow(tables[0], Row(1, 21.5));
        AddRow(tables[0], Row(2, -3.25));
        for (int i = 3; i <= 7; i++)
        {
            AddRow(tables[5], Row(i, 40.0));
        }
        var counts = new int[6];
        for (int i = 0; i < 6; i++)
        {
            counts[i] = Module1.TableGetCount(tables[i]);
        }
        Assert.Equal(new[] { 2, 0, 0, 0, 0, 5 }, counts);

        var second = (CRow_DB_WiFiSensor*)*(int*)Module1.RowArrayElementAt(Rows(tables[0]), 1);
        CValueBase_WiFiSensor* id = Value(second, "id"), temperature = Value(second, "temperature");
        Assert.Equal(new[] { 1, 2 }, new[] { Module1.ValueBaseGetType(id), Module1.ValueBaseGetType(temperature) });
        Assert.Equal(2, Module1.ValueIntGet((CValueInt_WiFiSensor*)id));
        Assert.Equal(-3.25, Module1.ValueDoubleGet((CValueDouble_WiFiSensor*)temperature));

        // Removing index 0 shifts the second row down to index 0.
        Assert.Equal(1, Module1.TableRemoveAt(tables[0], 0));
        Assert.Equal(1, Module1.TableGetCount(tables[0]));
        Assert.Equal((int)second, *(int*)Module1.RowArrayElementAt(Rows(tables[0]), 0));
        byte* tableHead = Head(tables[0]), rowHead = Head(second);
        // Clearing frees the table's map and zeroes its head but keeps the rows, so the count
        // stays at 1. Destroying then frees the remaining row and that row's map.
        Module1.TableClear(tables[0]);
        Assert.True(Freed(tableHead) && *(int*)tables[0] == 0);
        Assert.Equal(1, Module1.TableGetCount(tables[0]));
        Module1.TableDestroy(tables[0]);
        Assert.True(Freed(second) && Freed(rowHead));
        Assert.Equal(0, Module1.TableGetCount(tables[0]));

        var firstOfSixth = (CRow_DB_WiFiSensor*)*(int*)Module1.RowArrayElementAt(Rows(tables[5]), 0);
        rowHead = Head(firstOfSixth);
        // Destroying the database tears down every table, including the five rows of table 5, and
        // leaves each table with count 0 and head 0.
        Module1.WiFiSensorDatabaseDestroy(db);
        Assert.True(Freed(firstOfSixth) && Freed(rowHead));
        foreach (CTable_WiFiSensorDB* table in tables)
        {
            Assert.Equal(0, Module1.TableGetCount(table));
            Assert.Equal(0, *(int*)table);
        }
    }

    [Fact]
    public void TableRemoveAtOutOfRangeChangesNothingAndAnUnbuiltDatabaseTearsDown()
    {
        var table = Tables(T.New<CWiFiSensorDatabase>(176))[2];
        AddRow(table, Row(1, 0.5));
        // An index of -1 or one equal to the count returns 0 and keeps the row.
        Assert.Equal(0, Module1.TableRemoveAt(table, -1));
        Assert.Equal(0, Module1.TableRemoveAt(table, 1));
        Assert.Equal(1, Module1.TableGetCount(table));
        Module1.TableClear(table);
        // A second clear, with the head already zero, must not fail. Destroying a zero-filled
        // database that was never built must not fail either.
        Module1.TableClear(table);
        Module1.WiFiSensorDatabaseDestroy(T.New<CWiFiSensorDatabase>(176));
    }

    /// <summary>The pointer and int arrays: set size, count, element, remove a range, remove all.</summary>
    private static readonly (Action<IntPtr, int> SetSize, Func<IntPtr, int> Count, Func<IntPtr, int, IntPtr> At, Action<IntPtr, int, int> RemoveAt, Action<IntPtr> RemoveAll)[] Arrays =
    {
        ((a, n) => Module1.ArraySetSize((CArray_CRxTxFlags_p*)a, n, -1), a => DC.GetCount((CArray_CRxTxFlags_p*)a), (a, i) => (IntPtr)DC.ElementAt((CArray_CRxTxFlags_p*)a, i), (a, i, n) => DC.RemoveAt((CArray_CRxTxFlags_p*)a, i, n), null),
        ((a, n) => Module1.ArraySetSize((CArray_CButtonEx_p*)a, n, -1), a => Module1.ButtonArrayGetSize((CArray_CButtonEx_p*)a), (a, i) => (IntPtr)Module1.ButtonArrayElementAt((CArray_CButtonEx_p*)a, i),
            (a, i, n) => Module1.ButtonArrayRemoveAt((CArray_CButtonEx_p*)a, i, n), a => Module1.ButtonArrayRemoveAll((CArray_CButtonEx_p*)a)),
        ((a, n) => Module1.ArraySetSize((CArray_CRow_DB_WiFiSensor_p*)a, n, -1), a => Module1.RowArrayGetSize((CArray_CRow_DB_WiFiSensor_p*)a), (a, i) => (IntPtr)Module1.RowArrayElementAt((CArray_CRow_DB_WiFiSensor_p*)a, i), (a, i, n) => Module1.RowArrayRemoveAt((CArray_CRow_DB_WiFiSensor_p*)a, i, n), a => Module1.RowArrayRemoveAll((CArray_CRow_DB_WiFiSensor_p*)a)),
        ((a, n) => Module1.ArraySetSize((CArray_int*)a, n, -1), a => Module1.IntArrayGetSize((CArray_int*)a), (a, i) => (IntPtr)Module1.IntArrayElementAt((CArray_int*)a, i), null, a => Module1.IntArrayRemoveAll((CArray_int*)a)),
        ((a, n) => Module1.ArraySetSize((CArray_int*)a, n, -1), a => Module1.CharPtrArrayGetSize((CArray_char_p*)a), (a, i) => (IntPtr)Module1.CharPtrArrayElementAt((CArray_char_p*)a, i), null, null),
    };

    private static int[] Walk(CList_uint* list)
    {
        var items = new List<int>();
        // Walks from the head position. GetNext returns a pointer to the current value and moves
        // position on, until position becomes null.
        for (__POSITION* position = Module1.ListGetHeadPosition(list); position != null;)
        {
            items.Add((int)*Module1.ListGetNext(list, &position));
        }
        return items.ToArray();
    }

    [Fact]
    public void PointerArraysListsAndRootsHoldWhatIsPutInThem()
    {
        // The fifth kind is sized through the int-array SetSize but read through the char-pointer
        // getters, which relies on the two layouts matching.
        foreach (var kind in Arrays)
        {
            var array = (IntPtr)T.New<byte>(20);
            kind.SetSize(array, 4);
            for (int i = 0; i < 4; i++)
            {
                *(int*)kind.At(array, i) = 10 * (i + 1);
            }
            Assert.Equal(4, kind.Count(array));
            Assert.Equal(30, *(int*)kind.At(array, 2));
            if (kind.RemoveAt != null)
            {
                // Removing two items from index 1 turns {10, 20, 30, 40} into {10, 40}.
                kind.RemoveAt(array, 1, 2);
                Assert.Equal(new[] { 2, 10, 40 }, new[] { kind.Count(array), *(int*)kind.At(array, 0), *(int*)kind.At(array, 1) });
            }
            if (kind.RemoveAll != null)
            {
                kind.RemoveAll(array);
                Assert.Equal(0, kind.Count(array));
            }
        }

        var list = new PointPairList();
        var line = new LineItem("t");
        gcroot_PointPairList* root = DC.AssignPointList(Module1.CreateRootA(T.New<gcroot_PointPairList>(4)), list);
        var curves = T.New<CArray_gcroot_PointPairList>(20);
        // Add returns the new index: 0, then 1.
        Assert.Equal(0, Module1.PointListArrayAdd(curves, root));
        Assert.Equal(1, Module1.PointListArrayAdd(curves, root));
        Assert.Equal(2, Module1.PointListArrayGetSize(curves));
        Assert.Same(list, Module1.RootAOperatorArrow(Module1.PointListArrayElementAt(curves, 1)));
        // Freeing the source root clears its word, yet element 0 still yields the list, so the
        // array kept roots of its own.
        Module1.FreeRootA(root);
        Assert.Equal(0, *(int*)root);
        Assert.Same(list, Module1.RootAToPointList(Module1.PointListArrayElementAt(curves, 0)));
        gcroot_LineItem* lineRoot = DC.AssignLineItem(Module1.CreateRootB(T.New<gcroot_LineItem>(4)), line);
        Assert.Same(line, Module1.RootBToLineItem(lineRoot));
        Module1.FreeRootB(lineRoot);
        Assert.Equal(0, *(int*)lineRoot);
        // Delete with flag 1 returns the block and frees it. With flag 0, as further down, the
        // block stays allocated and only its handle word is cleared.
        Assert.True(Module1.DeleteRootA(Module1.CreateRootA(root), 1) == root && Freed(root));
        Assert.True(Module1.DeleteRootB(Module1.CreateRootB(lineRoot), 1) == lineRoot && Freed(lineRoot));

        // 28-byte lists. The head list gets 1 and 2, and the tail list gets 3, 4 and 5.
        CList_uint* head = T.New<CList_uint>(28), tail = T.New<CList_uint>(28);
        for (uint i = 1; i <= 5; i++)
        {
            Module1.ListAddTail(i <= 2 ? head : tail, &i);
        }
        // Appends the tail's values to the head list and leaves the tail list unchanged.
        Module1.ListAddTailList(head, tail);
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Walk(head));
        Assert.Equal(new[] { 3, 4, 5 }, Walk(tail));
        // The node block pointer is kept at +20. RemoveAll frees that block and zeroes the count
        // at +12.
        byte* block = (byte*)*(int*)((byte*)head + 20);
        Module1.ListRemoveAll(head);
        Assert.Empty(Walk(head));
        Assert.Equal(0, *(int*)((byte*)head + 12));
        Assert.True(Freed(block));
    }

    [Fact]
    public void ArrayIndexesOutOfBoundsAndOverflowingRangesAreRefused()
    {
        foreach (var kind in Arrays)
        {
            var array = (IntPtr)T.New<byte>(20);
            kind.SetSize(array, 3);
            // Both -1 and the count (3) are out of range for element access.
            Assert.Throws<CInvalidArgException>(() => kind.At(array, -1));
            Assert.Throws<CInvalidArgException>(() => kind.At(array, 3));
            if (kind.RemoveAt != null)
            {
                // Refused cases: a negative index, a negative count, a range running past the end
                // (1 + 3 > 3), and int.MaxValue, where 1 + count overflows.
                Assert.Throws<CInvalidArgException>(() => kind.RemoveAt(array, -1, 1));
                Assert.Throws<CInvalidArgException>(() => kind.RemoveAt(array, 0, -1));
                Assert.Throws<CInvalidArgException>(() => kind.RemoveAt(array, 1, 3));
                Assert.Throws<CInvalidArgException>(() => kind.RemoveAt(array, 1, int.MaxValue));
                *(int*)kind.At(array, 1) = 5;
                // After removing the last item the count is 2. Removing zero items at index 2,
                // equal to the new count, is then accepted.
                kind.RemoveAt(array, 2, 1);
                kind.RemoveAt(array, 2, 0);
                Assert.Equal(new[] { 2, 5 }, new[] { kind.Count(array), *(int*)kind.At(array, 1) });
            }
        }
        var curves = T.New<CArray_gcroot_PointPairList>(20);
        // Any index into an empty array is refused.
        Assert.Throws<CInvalidArgException>(() => Module1.PointListArrayElementAt(curves, 0));

        CList_uint* list = T.New<CList_uint>(28);
        uint one = 1;
        Module1.ListAddTail(list, &one);
        // Appending an empty list changes nothing, while a null list is refused.
        Module1.ListAddTailList(list, T.New<CList_uint>(28));
        Assert.Equal(new[] { 1 }, Walk(list));
        Assert.Throws<CInvalidArgException>(() => Module1.ListAddTailList(list, null));

        gcroot_PointPairList* root = Module1.CreateRootA(T.New<gcroot_PointPairList>(4));
        Module1.DeleteRootA(root, 0);
        Assert.False(Freed(root));
        Assert.Equal(0, *(int*)root);
    }
}
