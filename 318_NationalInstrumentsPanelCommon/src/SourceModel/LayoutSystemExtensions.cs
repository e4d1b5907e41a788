using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Extension methods relating to layout system properties of panel models.
    /// </summary>
    public static class LayoutSystemExtensions
    {
        /// <summary>
        /// True only for Absolute; a panel can be neither absolute nor flexible if LayoutSystem
        /// holds another value.
        /// </summary>
        public static bool IsAbsoluteLayout(this ControlPanelModel panel)
        {
            return (panel.LayoutSystem == LayoutSystem.Absolute);
        }

        public static bool IsFlexibleLayout(this ControlPanelModel panel)
        {
            return (panel.LayoutSystem == LayoutSystem.Flexible);
        }
    }
}
