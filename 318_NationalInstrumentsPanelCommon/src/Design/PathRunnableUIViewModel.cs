/*
 * When a run ends, writes the size of a runtime path or line visual back to the source model's
 * Width and Height. The base class runs first, and the size assigned here replaces the width and
 * height the base class wrote.
 */
using System;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Service that sets the runtime visibility back to model when finished running.
    /// </summary>
    public class PathRunnableUIViewModel : RunnableUIViewModel
    {
        /// <summary>
        /// Constructor for the runnable UI view model.
        /// </summary>
        /// <param name="model">The element we are attaching the service to.</param>
        /// <param name="primaryViewModel">The primary view model.</param>
        public PathRunnableUIViewModel(Element model, IElementViewModel primaryViewModel)
            : base(model, primaryViewModel)
        {
        }

        /// <inheritdoc />
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            // A Path's size is the bounding box of its flattened geometry.
            System.Windows.Shapes.Path path = runtimeVisual.AsFrameworkElement as System.Windows.Shapes.Path;
            SMSize designSize = SMSize.Empty;
            if (path != null)
            {
                designSize = ModelGeometryHelpers.GetBounds(new SMPathGeometry(path.Data.GetFlattenedPathGeometry())).Size();
            }
            else
            {
                LVLine line = runtimeVisual.AsFrameworkElement as LVLine;
                if (line != null)
                {
                    // For a line, the size is the absolute difference of its end points. For
                    // example, a line from (10,40) to (70,20) gives 60 by 20.
                    designSize = new SMSize((float)Math.Abs(line.StartPoint.X - line.EndPoint.X), (float)Math.Abs(line.StartPoint.Y - line.EndPoint.Y));
                }
                else
                {
                    // In this case designSize stays SMSize.Empty, and that value is what the
                    // following assignments write to the model.
                    Log.ReportErrorInternal(4069456334u, "For runtime visual which is either not Path or LVLine, we are unable to set its size back to source model.");
                }
            }
            ((VisualModel)Model).Width = designSize.Width;
            ((VisualModel)Model).Height = designSize.Height;
        }
    }
}
