/*
 * Lets the dialog functions in namespace DC_WFS200C_AP_PC call the global Module1's members
 * unqualified.
 */

namespace DC_WFS200C_AP_PC
{
    internal partial class Module1 : global::Module1
    {
    }
}
