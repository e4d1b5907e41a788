using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Class that adorns elements with a UI tool, that float around it
    /// </summary>
    public class DesignerToolAdorner : ControlAdorner, IDesignerToolAdorner
    {
        /// <summary>
        /// Constructor that takes the element on which the adorner should put the controls
        /// </summary>
        /// <param name="adornedElement"></param>
        /// <param name="adornerControl"></param>
        public DesignerToolAdorner(UIElement adornedElement, Control adornerControl)
            : base(adornedElement, adornerControl)
        {
        }

        /// <summary>
        /// Constructor that takes the element on which the adorner should put the controlsets the placement of adorner control relative to adorned element.
        /// </summary>
        /// <param name="adornedElement"></param>
        /// <param name="adornerControl"></param>
        /// <param name="placement"></param>
        public DesignerToolAdorner(UIElement adornedElement, Control adornerControl, Placement placement)
            : base(adornedElement, adornerControl, placement)
        {
        }

        /// <summary>
        /// Initializes this tool adorner with the specified owner tool.
        /// </summary>
        /// <param name="tool">Tool that will control this tool adorner.</param>
        public void Initialize(IDesignerTool tool)
        {
            // Verify the tool argument is non-null.
            Verifier.VerifyArgumentIsNotNull(tool, "tool");
        }
    }
}
