/*
 * Shared base designer for graphs. It adds the four edges of the plot area to the snap lines so
 * that other controls on the parent can align to the plot area and not only to the control's outer
 * bounds. It also adds Graph appearance properties to the auto-format properties. The snap lines
 * are rebuilt on every read from the current PlotAreaBounds, so they follow any layout change.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>   Designer for graphs. </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Code form original framework")]
    internal class GraphDesigner : ControlBaseDesigner
    {
        #region Public Members

        public GraphDesigner()
        {
        }

        /// <summary>   Gets the snap lines. 
        /// These are used to snap plot area to other controls on the parent. </summary>
        /// <value> The snap lines. </value>
        public override IList SnapLines
        {
            get
            {
                // The list returned by the base is extended in place, so the base lines come first
                // and the plot-area lines follow.
                IList snapLines = base.SnapLines;

                // A control that does not implement IGraph gets only the base snap lines.
                IGraph graph = this.Control as IGraph;
                if (graph != null)
                {
                    Rectangle plotArea = graph.PlotAreaBounds;
                    snapLines.Add(new SnapLine(SnapLineType.Left, plotArea.Left));
                    snapLines.Add(new SnapLine(SnapLineType.Top, plotArea.Top));
                    // Right and Bottom are X plus Width and Y plus Height, so a plot area at (10,
                    // 5) sized 200 by 100 gives lines at 10, 5, 210 and 105.
                    snapLines.Add(new SnapLine(SnapLineType.Right, plotArea.Right));
                    snapLines.Add(new SnapLine(SnapLineType.Bottom, plotArea.Bottom));
                }
                return snapLines;
            }
        }

        /// <summary>   Generates auto format properties. </summary>
        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            // The Graph type is passed for every derived graph designer that does not override
            // this method.
            GenerateAutoFormatAppearanceProperties(typeof(Graph));
        }
        #endregion     
    }
}
