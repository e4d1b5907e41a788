/*
 * Extends the base modes palette initialization: once the base class has finished, a newly created
 * definition has its palette base name set to "Diagram", and definitions that are not new keep the
 * base name they already have.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The initialization service for the mode palette document.
    /// </summary>
    public class VIModesPaletteService : ModesPaletteInitializationService
    {
        #region Method Overrides
        /// <inheritdoc />
        public override void FinalizeInitialization(Envoy envoy, bool newDefinition)
        {
            base.FinalizeInitialization(envoy, newDefinition);

            if (newDefinition)
            {
                var paletteDefinition = (PaletteDefinition) envoy.ReferenceDefinition;
                paletteDefinition.PaletteBaseName = "Diagram";
            }
        }
        #endregion
    }
}
