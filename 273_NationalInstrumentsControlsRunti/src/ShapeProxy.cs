/*
 * Exposes a shape's stroke and fill brushes as packed unsigned 32-bit colors, converting each way
 * through BrushToUInt32Converter. Each accessor calls ThrowUnsupportedIfOnHtml before touching the
 * Shape, then reads through InvokeGetter or writes through InvokeSetter.
 */
using System.Windows.Shapes;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Proxy for Shape control.
    /// </summary>
    [HiddenInClassHierarchy()]
    [HasLocalizableResources("ShapeProxy")]
    public class ShapeProxy : DecorationProxy
    {
        /// <summary>
        /// The stroke color of the object.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public uint StrokeColor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();

                // The Stroke brush is converted to a packed color inside the InvokeGetter
                // delegate, so the Shape is read only through the proxy's getter call.
                return InvokeGetter(() => (uint)BrushToUInt32Converter.ConvertBrushToUInt32(((Shape)ProxiedObject).Stroke));
            }

            set
            {
                ThrowUnsupportedIfOnHtml();

                // A new brush is built from the packed value and replaces Stroke; the property
                // name goes to InvokeSetter with it.
                InvokeSetter(() => ((Shape)ProxiedObject).Stroke = BrushToUInt32Converter.ConvertUInt32ToBrush(value), nameof(StrokeColor));
            }
        }

        /// <summary>
        /// The fill color of the object.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public uint FillColor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();

                return InvokeGetter(() => (uint)BrushToUInt32Converter.ConvertBrushToUInt32(((Shape)ProxiedObject).Fill));
            }

            set
            {
                ThrowUnsupportedIfOnHtml();

                // Works like the StrokeColor setter but replaces Fill, and both properties share
                // the GObjectProxy_Color diagram type id.
                InvokeSetter(() => ((Shape)ProxiedObject).Fill = BrushToUInt32Converter.ConvertUInt32ToBrush(value), nameof(FillColor));
            }
        }
    }
}
