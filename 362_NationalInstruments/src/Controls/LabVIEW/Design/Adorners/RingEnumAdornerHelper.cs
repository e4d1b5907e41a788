using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// TextBox-like adorner for ring items
    /// </summary>
    public class RingEnumAdornerHelper : ControlAdorner, IDesignerToolAdorner
    {
        #region Constructor
        /// <summary>
        /// Ring enum adorner helper constructor.
        /// This is used for legacy rings. Wizard built rings, which are a
        /// superset of legacy rings, use the IPushAdornerFactory approach.
        /// </summary>
        /// <param name="adornedElement">The element which is being adorned.</param>
        public RingEnumAdornerHelper(FrameworkElement adornedElement)
            : base(adornedElement, new RingEnumAdorner(adornedElement), NationalInstruments.Core.Placement.BottomOutside | NationalInstruments.Core.Placement.RightOutside)
        {
        }
        #endregion

        #region IDesignerToolAdorner Members
        /// <summary>
        /// Operates on the given designer tool.
        /// </summary>
        /// <param name="tool">The designer tool.</param>
        public void Initialize(IDesignerTool tool)
        {
            // A null tool is rejected. Apart from that this method does nothing.
            Verifier.VerifyArgumentIsNotNull(tool, "tool");

        }
        #endregion
    }
}
