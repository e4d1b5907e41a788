using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Wraps a ControlDefinitionPanel so that its UI model and those of its children can display properties for
    /// comparison in the Compare Changes dialog.
    /// </summary>
    public class ControlDefinitionPanelWrapper : CanvasModelWrapper
    {
        #region Dependency

        /// <summary>
        /// Gets control definition panel's type.
        /// </summary>
        public static System.Type ControlDefinitionPanelType => typeof(ControlDefinitionPanel);

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlDefinitionPanelWrapper"/> class.
        /// </summary>
        /// <param name="controlDefinitionPanel">Control definition panel</param>
        /// <param name="owner">The content wrapper that owns this wrapper.</param>
        public ControlDefinitionPanelWrapper(ControlDefinitionPanel controlDefinitionPanel, ContentWrapper owner)
            : base(controlDefinitionPanel, owner)
        {
        }
    }
}
