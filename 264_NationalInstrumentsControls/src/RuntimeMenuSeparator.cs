using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specialized Separator used by the RuntimeMenu control
    /// </summary>
    public class RuntimeMenuSeparator : NISeparator
    {
        /// <summary>
        /// String to Tag separator items in the WindowRuntimeMenu visual items
        /// in provisional.
        /// </summary>
        public const string SeparatorItemTag = "APP_SEPARATOR";

        /// <summary>
        /// String to represent the StringValue of a STA_Separator in menus. 
        /// </summary>
        public const string SeparatorItemName = "-";

        /// <summary>
        /// Lets a theme supply a separate template for runtime separators.
        /// </summary>
        static RuntimeMenuSeparator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RuntimeMenuSeparator), new FrameworkPropertyMetadata(typeof(RuntimeMenuSeparator)));
        }
    }
}
