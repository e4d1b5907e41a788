/*
 * Gives a dropdown editor its preview of a tank style. It puts the candidate style on the edited
 * ITank for a moment, draws it, and then puts the old style back. The editor width is widened to
 * 235 pixels.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Defines a type editor for the <see cref="TankStyle"/> class.
    /// </summary>
    internal class TankStyleEditor : NumericPointerStyleEditor
    {
        /// <inheritdoc />
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(TankStyle)); }
        }

        /// <inheritdoc />
        protected override int EditorWidth
        {
            get { return 235; }
        }

        /// <inheritdoc />
        protected override void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args)
        {
            // Nothing is drawn unless the edited instance is an ITank and the candidate is a
            // TankStyle.
            ITank tank = DesignUtility.GetInstanceOfType(Instance, typeof(ITank)) as ITank;
            TankStyle tankStyle = style as TankStyle;

            if (tank != null && tankStyle != null)
            {
                TankStyle originalStyle = tank.TankStyle;
                try
                {
                    // The live control is restyled so its own Draw renders the candidate.
                    tank.TankStyle = tankStyle;
                    tank.Draw(args);
                }
                finally
                {
                    // The finally block puts the original style back even if Draw throws, so the
                    // control is never left changed.
                    tank.TankStyle = originalStyle;
                }
            }
        }
    }
}
