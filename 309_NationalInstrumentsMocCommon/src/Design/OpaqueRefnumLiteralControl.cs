using NationalInstruments.Controls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The opaque refnum control shown inside OpaqueRefnum literals
    /// </summary>
    public class OpaqueRefnumLiteralControl : OpaqueRefnum
    {
    }
}
