/*
 * Colors the arrow style editor's preview to match the edited annotation: the background comes
 * from its owning graph's plot area and the foreground from its arrow color, otherwise the
 * editor's defaults apply.
 */
using NationalInstruments.UI;
using System.Drawing;

namespace NationalInstruments.Design.UI
{
    internal class AnnotationArrowStyle : ArrowStyleEditor
    {
        protected override Color BackColor
        {
            get
            {
                Color color = base.BackColor;
                Annotation annotation = this.Instance as Annotation;
                if (annotation != null)
                {
                    // An owner that is not an IGraph keeps the base background, while ForeColor
                    // still uses the arrow color.
                    IGraph graph = annotation.Owner as IGraph;
                    if (graph != null)
                    {
                        color = graph.PlotAreaColor;
                    }
                }
                return color;
            }
        }

        protected override Color ForeColor
        {
            get
            {
                Color color = base.ForeColor;
                Annotation annotation = this.Instance as Annotation;
                if (annotation != null)
                {
                    color = annotation.ArrowColor;
                }
                return color;
            }
        }
    }
}
