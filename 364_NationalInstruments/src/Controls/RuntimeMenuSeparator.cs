using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines the concept of a separator for the <see cref="RuntimeContextMenu"/> class, under >= .NET 4.0. 
    /// </summary>
    public class RuntimeMenuSeparator : NISeparator
    {
        /// <summary>
        /// For separators injected on Appsearch menu items, we use this tag to identify them.
        /// </summary>
        public const string SeparatorItemTag = "APP_SEPARATOR";

        /// <summary>
        /// Template name for RuntimeMenuSeparators.
        /// </summary>
        public const string SeparatorItemName = "-";

        /// <summary>
        /// Initializes static members of the <see cref="RuntimeMenuSeparator"/> class.
        /// </summary>
        static RuntimeMenuSeparator()
        {
            //This OverrideMetadate call tells the system that this element wants to provide a style 
            //that is different than its base class.
            //This style is defined in NIThemeStyleResources.xaml
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RuntimeMenuSeparator), new FrameworkPropertyMetadata(typeof(RuntimeMenuSeparator)));
        }
    }
}
