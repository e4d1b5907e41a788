using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>Control for Value Class.</summary>
    public class ValueClassLiteralControl : NationalInstruments.Controls.ValueClassControl
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public ValueClassLiteralControl()
        {
        }
    }
}
