using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specialized MenuItem used by the WindowRuntimeMenu control
    /// </summary>
    public class RuntimeMenuItem : MenuItem
    {
        /// <summary>
        /// Identifies the EventSourceModelIdentifier dependency property.
        /// </summary>
        public static readonly DependencyProperty EventSourceModelIdentifierProperty = DependencyProperty.Register("EventSourceModelIdentifier", typeof(string), typeof(RuntimeMenuItem), new PropertyMetadata(null));
        /// <summary>
        /// Identifies the ItemPath dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemPathProperty = DependencyProperty.Register("ItemPath", typeof(string), typeof(RuntimeMenuItem), new PropertyMetadata(null));
        /// <summary>
        /// Identifies the ItemTag dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemTagProperty = DependencyProperty.Register("ItemTag", typeof(string), typeof(RuntimeMenuItem), new PropertyMetadata(null));
        /// <summary>
        /// Identifies the CultureInvariantInputGestureText dependency property.
        /// </summary>
        public static readonly DependencyProperty CultureInvariantInputGestureTextProperty = DependencyProperty.Register(nameof(CultureInvariantInputGestureText), typeof(string), typeof(RuntimeMenuItem), new PropertyMetadata(null, OnCultureInvariantInputGestureTextChanged));

        /// <summary>
        /// Runs on every change of CultureInvariantInputGestureText, so the stored invariant form
        /// and the localized shortcut text shown beside the header stay in step.
        /// </summary>
        private static void OnCultureInvariantInputGestureTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (RuntimeMenuItem)d;
            // A null, empty or unparsable value yields no gesture; the displayed shortcut text is
            // then cleared rather than left holding the previous key.
            var gesture = Core.ShellKeyGesture.ConvertFromInvariantString((string)e.NewValue);
            item.InputGestureText = gesture != null ? gesture.LocalizedDisplayString : string.Empty;
        }

        /// <summary>
        /// Points the default style key at this type so a theme can give RuntimeMenuItem its own
        /// template instead of the plain MenuItem one.
        /// </summary>
        static RuntimeMenuItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RuntimeMenuItem), new FrameworkPropertyMetadata(typeof(RuntimeMenuItem)));
        }

        /// <summary>
        /// Gets or sets the EventSourceModelIdentifier property.  This dependency property
        /// indicates the EventSourceModelIdentifier of the control.
        /// </summary>
        public string EventSourceModelIdentifier
        {
            get { return (string)GetValue(EventSourceModelIdentifierProperty); }
            set { SetValue(EventSourceModelIdentifierProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="RuntimeMenuItem"/>'s path by using the ItemTag of the specified item, appending the colon separator (:), and repeating until the root parent MenuItem is reached.  Read this property to retrieve the complete path for the specified object. Set this property to specify the item's path.
        /// </summary>
        public string ItemPath
        {
            // ItemPath is only assigned, never recomputed; WindowRuntimeMenu sets it once when the
            // item is inserted, so it does not follow later moves of the item.
            get { return (string)GetValue(ItemPathProperty); }
            set { SetValue(ItemPathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="RuntimeMenuItem"/>'s ItemTag. Read this property to determine the current value of the ItemTag. Set this property to change the ItemTag.
        /// </summary>
        public string ItemTag
        {
            // ItemTag is the key under which WindowRuntimeMenu registers the item, so changing it
            // after insertion leaves the lookup under the old tag.
            get { return (string)GetValue(ItemTagProperty); }
            set { SetValue(ItemTagProperty, value); }
        }

        /// <summary>
        /// Gets or sets the culture-invariant text for the shortcut key of the menu item.
        /// Setting it updates InputGestureText with the localized display string of the gesture.
        /// </summary>
        public string CultureInvariantInputGestureText
        {
            get { return (string)GetValue(CultureInvariantInputGestureTextProperty); }
            set { SetValue(CultureInvariantInputGestureTextProperty, value); }
        }
    }
}
