using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Contains the helper for the array adorner.
    /// </summary>
    public class ArrayAdornerHelper : ControlAdorner, IDesignerToolAdorner
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayAdornerHelper"/> class.
        /// </summary>
        /// <param name="adornedElement">The adorned element.</param>
        public ArrayAdornerHelper(ArrayViewer adornedElement)
            : base(adornedElement, CreateArrayAdorner(adornedElement), Placement.Side)
        {
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Built in a static method because the view is needed as a base constructor argument. The
        /// view model wraps the array's model proxy.
        /// </summary>
        private static ArrayAdorner CreateArrayAdorner(ArrayViewer adornedElement)
        {
            return new ArrayAdorner {DataContext = new ArrayAdornerViewModel(adornedElement.GetModelForVisual() as ArrayViewerProxy)};
        }

        #endregion

        #region Implementation of IDesignerToolAdorner

        /// <summary>
        /// Initializes the adorner with the given designer tool.
        /// </summary>
        /// <param name="tool">The tool.</param>
        public void Initialize(IDesignerTool tool)
        {
            // Only validates the argument; this adorner keeps no reference to the tool.
            Verifier.VerifyArgumentIsNotNull(tool, "tool");
        }

        #endregion
    }
}
