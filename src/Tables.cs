/*
 * Tearing down the sensor database's rows and tables. A table (28 bytes) is a string map (head +0,
 * size +4) followed by a CArray of row pointers at +8; a row is a string map of
 * CValueBase_WiFiSensor pointers.
 */
internal unsafe partial class Module1
{
    /// <summary>Destroys a row's map: erases all its nodes and frees its head.</summary>
    internal static void gwl(CRow_DB_WiFiSensor* row)
    {
        byte* head = (byte*)*(int*)row;
        if (head == null)
        {
            return;
        }
        EraseStringSubtree((std.agl*)row, (std.ags*)*(int*)(head + 4));
        delete(head);
        *(int*)row = 0;
        *(int*)((byte*)row + 4) = 0;
    }

    /// <summary>Destroys and deletes each row of the table and empties its row array.</summary>
    internal static void gvp(CTable_WiFiSensorDB* table)
    {
        var rows = (CArray_CRow_DB_WiFiSensor_p*)((byte*)table + 8);
        for (int i = 0; i < RowArrayGetSize(rows); i++)
        {
            CRow_DB_WiFiSensor* row = (CRow_DB_WiFiSensor*)*(int*)RowArrayElementAt(rows, i);
            if (row != null)
            {
                gwl(row);
                delete(row);
            }
        }
        RowArrayRemoveAll(rows);
    }
}
