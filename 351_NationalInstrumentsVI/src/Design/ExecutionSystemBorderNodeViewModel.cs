using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for an ExecutionSystemBorderNode
    /// </summary>
    public sealed class ExecutionSystemBorderNodeViewModel : TimedLoopBuiltInViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">The Left ExecutionSystemBorderNode being viewed</param>
        public ExecutionSystemBorderNodeViewModel(LeftExecutionSystemBorderNode element) : base(element)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">The Right ExecutionSystemBorderNode being viewed</param>
        public ExecutionSystemBorderNodeViewModel(RightExecutionSystemBorderNode element) : base(element)
        {
        }

        /// <summary>
        /// Gets the render data needed to draw this node.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Appended last, so the image is drawn on top of whatever the base class draws.
                ViewModelImageData timedloopimage = new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof (VIResourceKey), "Design/Resources/ExecutionSystemBorderNode"),
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center
                    };
                // The base render data is kept, and this node's image is added to it.
                return base.RenderData.Append(timedloopimage);
            }
        }
    }
}
