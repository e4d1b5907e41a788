using System.Windows;

namespace NationalInstruments.TextCode.Themes
{
    /// <remarks>
    /// These must match the keys in the xaml files located in FrontPanel/Themes.
    /// </remarks>
    public static class ResourceKeys
    {
        /// <summary>
        /// Each key is created on first access and then reused. Each id string must match the key
        /// used in the XAML; keys with the same type and id compare equal, so a second instance
        /// created by concurrent first access still finds the same resource.
        /// </summary>
        private static ComponentResourceKey _stock_TextCodeDiagramControlBase;
        private static ComponentResourceKey _stock_TextCodeDiagramControl;
        private static ComponentResourceKey _stock_TextCodeDocumentEditControl;
        private static ComponentResourceKey _stock_StatusBarControl;

        /// <summary>
        /// Normal look-n-feel for the Update diagram with the toolbar. Defined for TextCode, TMR, ITER, FOR and WHILE loop.
        /// </summary>
        public static ComponentResourceKey Stock_TextCodeDiagramControlBase => _stock_TextCodeDiagramControlBase ?? (_stock_TextCodeDiagramControlBase = new ComponentResourceKey(typeof(ResourceKeys), @"Stock_TextCodeDiagramControlBase"));
        
        /// <summary>
        /// Diagram Control without the toolbar. Defined for TextCode, TMR, ITER, FOR and WHILE loop.
        /// </summary>
        public static ComponentResourceKey Stock_TextCodeDiagramControl => _stock_TextCodeDiagramControl ?? (_stock_TextCodeDiagramControl = new ComponentResourceKey(typeof(ResourceKeys), @"Stock_TextCodeDiagramControl"));

        /// <summary>
        /// @"Stock_TextCodeDocumentEditControl"
        /// </summary>
        public static ComponentResourceKey Stock_TextCodeDocumentEditControl => _stock_TextCodeDocumentEditControl ?? (_stock_TextCodeDocumentEditControl = new ComponentResourceKey(typeof(ResourceKeys), @"Stock_TextCodeDocumentEditControl"));

        /// <summary>
        /// @"Stock_StatusBarControl"
        /// </summary>
        public static ComponentResourceKey Stock_StatusBarControl => _stock_StatusBarControl ?? (_stock_StatusBarControl = new ComponentResourceKey(typeof(ResourceKeys), @"Stock_StatusBarControl"));
    }
}
