using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NationalInstruments.Design.UI;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// This class extends the ArrowStyleEditor to be specific for the Annotation.
    /// This editor shows the front color of the ArrowStyle as the actual Annotation
    /// which the ArrowStyle is assigned to and the back color as the plot 
    /// area color of the graph.
	/// </summary>	
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification="Per StyleCop attribute spec")]
	internal class AnnotationArrowStyleEditor : ArrowStyleEditor
	{
        /// <summary>
        /// Gets the background color of the area in which the drop-down is drawn.
        /// This is overriden and hooked up to show graph plotarea color.
        /// </summary>
        protected override Color BackColor
        {
            get
            {
                Color backColor = base.BackColor;
                // The plot area color is used only when the annotation's owner is an IGraph;
                // otherwise the base black is kept.
                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;

                if (annotation != null)
                {
                    //Only graphs are supported as owners of the Annotation.
                    IGraph graph = annotation.Owner as IGraph;
                    if (graph != null)
                    {
                        backColor = graph.PlotAreaColor;
                    }
                }
                return backColor;
            }
        }

        /// <summary>
        /// Gets the color to draw the arrow into. This property is overridden and hooked up
        /// to get the ArrowColor of the Annotation.
        /// </summary>
        protected override Color ForeColor
        {
            get
            {
                Color foreColor = base.ForeColor;
                // As in BackColor, the annotation is looked up by type on Instance;
                // otherwise the default white is kept.
                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;

                if (annotation != null)
                {
                    foreColor = annotation.ArrowColor;
                }
                return foreColor;
            }
        }
    }
}
