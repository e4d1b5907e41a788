using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Helper extensions for the PanelExecutionWindowModel.
    /// </summary>
    public static class PanelExecutionWindowModelExtensions
    {
        /// <summary>
        /// Retrieves the PanelExecutionWindowModel from the NativeFrontPanel.
        /// </summary>
        public static PanelExecutionWindowModel GetPanelExecutionWindowModel(this FrontPanel frontPanel)
        {
            // Plain FrontPanel instances yield null, as does a native panel without an execution
            // window model.
            NativeFrontPanel nativeFrontPanel = frontPanel as NativeFrontPanel;
            return nativeFrontPanel?.PanelExecutionWindowModel;
        }
    }
}
