using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.Restricted;
using System.Windows.Forms.Design;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Editor class for ComplexRangeAnnotation PaletteStyle.RangeFillColor , where RangeFillColor which
    /// is a FillStyles instance type, that needs to display Complex Palette drawing according to IComplexGraph's PlotAreaColor.
    /// </summary>
    internal class ComplexRangeAnnotationRangeFillStyleEditor : FillStyleEditor
    {
        /// <summary>
        /// Get the BackColor of the Graph
        /// </summary>
        protected override System.Drawing.Color BackColor
        {
            get
            {
                Color backColor = base.BackColor;
                // Falls back to the base default whenever the edited instance is not a
                // ComplexRangeAnnotation or its owner is not an IComplexGraph.
                ComplexRangeAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexRangeAnnotation)) as ComplexRangeAnnotation;
                if (annotation != null)
                {
                    IComplexGraph parent = annotation.Owner as IComplexGraph;
                    if (parent != null)
                    {
                        // The None preview then matches the plot area the annotation is drawn on.
                        backColor = parent.PlotAreaColor;
                    }
                }
                return backColor;
            }
        }
        /// <summary>
        /// Get the ForeColor of the Graph
        /// </summary>
        protected override System.Drawing.Color ForeColor
        {
            get
            {
                Color foreColor = base.ForeColor;
                ComplexRangeAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexRangeAnnotation)) as ComplexRangeAnnotation;
                if (annotation != null)
                {
                    // Previews use the annotation's own range fill colour as foreground, so the
                    // patterns show in the colour they will render with.
                    foreColor = annotation.RangeFillColor;
                }
                return foreColor;
            }
        }
    }
}
