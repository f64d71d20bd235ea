/*
 * Joins the long type names of Module1.MainDialog.cs to the short ones the other files use, and lets the
 * dialog functions in namespace DC_WFS200C_AP_PC call the global Module1's members unqualified.
 */
global using string_basic_string_char_std = std.co;
global using CStringW_ATL = ATL.bw;
global using CSimpleStringW_ATL = ATL.cr;
global using gcroot_handle = dk;
global using gcroot_LineItem = dl;
global using array_CRow_DB_WiFiSensor_p_ATL_CSimpleArray_std = eo;
global using array_int_ATL_CSimpleArray_std = df;
global using array_LineItem_p_ATL_CSimpleArray_std = dg;
global using CWinFormsControl_ZedGraphControl = Microsoft.VisualC.MFC.cq;

namespace DC_WFS200C_AP_PC
{
    internal partial class Module1 : global::Module1
    {
    }
}
