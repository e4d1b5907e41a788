using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class contains several constants and definitions related to the 
    /// FrontPanel.
    /// </summary>
    public static class NativeFrontPanelConstants
    {
        /// <summary>
        /// The keyword string used in the NationalInstruments.VI.NativePanelBinding.config
        /// file. This string is used to associate the NativeFrontPanel type to the native XAML panel.
        /// </summary>
        public static string PanelBindingKeywordString
        {
            // Must match the keyword in the binding config file exactly, or the panel type will
            // not be bound to the native XAML panel.
            get { return "NativePanel"; }
        }
    }
}
