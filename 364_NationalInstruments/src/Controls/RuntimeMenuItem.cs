using NationalInstruments.Core;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Menu item which show menu items defined in a menu lookup table
    /// </summary>
    /// <remarks>We have two identifiers for RuntimeMenuItem. ItemPath is the identifier dediced from the menu lookup table and used to find
    /// Float 32 icons for the menu items; ItemTag is the tag that makes menu items unique. UICommand part can utilize ItemTag for activation.
    /// This way, there can be multiple menu items sharing same ItemTag, and then the UICommand can be looked up with the shared ItemTag and can decide
    /// what to do based on the ItemPath.
    /// </remarks>
    public class RuntimeMenuItem : MenuItem
    {
        /// <summary>
        /// Identifies the EventRuntimeIdentifier dependency property.
        /// </summary>
        public static readonly DependencyProperty EventRuntimeIdentifierProperty;

        /// <summary>
        /// Identifies the ItemPath dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemPathProperty;

        /// <summary>
        /// Identifies the ItemTag dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemTagProperty;

        /// <summary>
        /// Identifies the CultureInvariantInputGestureText dependency property.
        /// </summary>
        public static readonly DependencyProperty CultureInvariantInputGestureTextProperty;

        /// <summary>
        /// Initializes static members of the <see cref="RuntimeMenuItem"/> class.
        /// </summary>
        static RuntimeMenuItem()
        {
            //This OverrideMetadate call tells the system that this element wants to provide a style 
            //that is different than its base class.
            //This style is defined in NIThemeStyleResources.xaml
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RuntimeMenuItem), new FrameworkPropertyMetadata(typeof(RuntimeMenuItem)));

            // Defaults to 0 until an event registration assigns an identifier.
            EventRuntimeIdentifierProperty = DependencyProperty.Register(
            "EventRuntimeIdentifier",
            typeof(uint),
            typeof(RuntimeMenuItem),
            new PropertyMetadata(0U));

            ItemPathProperty = DependencyProperty.Register(
            "ItemPath",
            typeof(string),
            typeof(RuntimeMenuItem),
            new PropertyMetadata(null));

            ItemTagProperty = DependencyProperty.Register(
            "ItemTag",
            typeof(string),
            typeof(RuntimeMenuItem),
            new PropertyMetadata(null));

            CultureInvariantInputGestureTextProperty = DependencyProperty.Register(
            "CultureInvariantInputGestureText",
            typeof(string),
            typeof(RuntimeMenuItem),
            new PropertyMetadata(null,
                new PropertyChangedCallback(OnCultureInvariantInputGestureTextChanged)));
        }

        /// <summary>
        /// Gets or sets the properties as a result of the event register
        /// </summary>
        public uint EventRuntimeIdentifier
        {
            get { return (uint)GetValue(EventRuntimeIdentifierProperty); }
            set { SetValue(EventRuntimeIdentifierProperty, value); }
        }

        /// <summary>
        /// Gets or sets the path of an item in the menu lookup table
        /// </summary>
        public string ItemPath
        {
            get { return (string)GetValue(ItemPathProperty); }
            set { SetValue(ItemPathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tag of the item
        /// </summary>
        public string ItemTag
        {
            get { return (string)GetValue(ItemTagProperty); }
            set { SetValue(ItemTagProperty, value); }
        }

        /// <summary>
        /// Gets or sets the invariant input gesture text.
        /// </summary>
        /// <remarks>Used internally for Python.</remarks>
        public string CultureInvariantInputGestureText
        {
            get { return (string)GetValue(CultureInvariantInputGestureTextProperty); }
            set { SetValue(CultureInvariantInputGestureTextProperty, value); }
        }

        private static void OnCultureInvariantInputGestureTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RuntimeMenuItem menu = (RuntimeMenuItem)d;
            // The invariant text is stored, while the displayed gesture text is the localized
            // form; an unparsable value clears the display text.
            ShellKeyGesture gesture = ShellKeyGesture.ConvertFromInvariantString((string)e.NewValue);
            menu.InputGestureText = gesture != null ? gesture.LocalizedDisplayString : string.Empty;
        }
    }
}
