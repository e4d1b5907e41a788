/*
 * Visual factory that returns a new matrix cards info control each time a visual is requested.
 */
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    internal class MatrixCardsInfoControlFactory : VisualFactory
    {
        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new MatrixCardsInfoControl();
        }
    }
}
