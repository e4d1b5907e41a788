using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A LabVIEW-scoped hyperlink control
    /// </summary>
    [DefaultProperty("TargetUrl")]
    public class LVHyperlinkControl : ContentControl
    {
        #region TargetUrl

        /// <summary>TargetUrl dependency property.</summary>
        public static readonly DependencyProperty TargetUrlProperty =
            DependencyProperty.Register(
                "TargetUrl",
                typeof(string),
                typeof(LVHyperlinkControl),
                new PropertyMetadata(null, TargetUrlChangedShim));

        /// <summary>
        /// Gets or sets the URL to navigate to.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "LabVIEW doesn't support Uris")]
        [Category("Value")]
        // ReSharper disable UseIndexedProperty
        public string TargetUrl
        {
            get
            {
                return (string)GetValue(TargetUrlProperty);
            }

            set
            {
                SetValue(TargetUrlProperty, value);
            }
        }

        // ReSharper restore UseIndexedProperty
        private static void TargetUrlChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A hard cast is used because the property is registered only on this type.
            var control = (LVHyperlinkControl)d;
            control.OnTargetUrlChanged((string)e.OldValue, (string)e.NewValue);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "oldValue", Justification = "generated")]
        private void OnTargetUrlChanged(string oldValue, string newValue)
        {
            Uri result;
            // NavigateUri only ever holds an address the helper produced. Text the helper rejects
            // clears it instead of keeping the previous address.
            if (NavigationUriHelpers.TryBuildNavigationUri(newValue, out result))
            {
                NavigateUri = result;
            }
            else
            {
                NavigateUri = null;
            }
        }

        #endregion

        #region TargetName

        /// <summary>TargetName dependency property.</summary>
        public static readonly DependencyProperty TargetNameProperty =
            DependencyProperty.Register(
                "TargetName",
                typeof(string),
                typeof(LVHyperlinkControl),
                new PropertyMetadata("_blank"));

        /// <summary>
        /// Gets or sets the frame, window, or iFrame within which to open the Hyperlink control content.
        /// </summary>
        [Category("Behavior")]
        // ReSharper disable UseIndexedProperty
        public string TargetName
        {
            get
            {
                return (string)GetValue(TargetNameProperty);
            }

            set
            {
                SetValue(TargetNameProperty, value);
            }
        }
        // ReSharper restore UseIndexedProperty

        #endregion

        #region NavigateUri

        private static readonly DependencyProperty NavigateUriPropertyKey = DependencyProperty.Register(
            "NavigateUri",
            typeof(Uri),
            typeof(LVHyperlinkControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Silverlight has no read-only dependency properties, so the key and this field are one
        /// object. NavigateUri is read-only only through its private setter.
        /// </summary>
        internal static readonly DependencyProperty NavigateUriProperty = NavigateUriPropertyKey;

        /// <summary>
        /// Gets the navigate uri.
        /// </summary>
        // ReSharper disable UseIndexedProperty
        public Uri NavigateUri
        {
            get
            {
                return (Uri)GetValue(NavigateUriProperty);
            }

            // Only OnTargetUrlChanged writes this, so NavigateUri changes only when TargetUrl
            // changes.
            private set
            {
                SetValue(NavigateUriPropertyKey, value);
            }
        }

        // ReSharper restore UseIndexedProperty
        #endregion

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static LVHyperlinkControl()
        {
        }

        /// <summary>
        /// Gets or sets whether the control may show its fast template during resize and arrange operations now (the
        /// designer turns it off while the text is edited in place). The hyperlink has no fast template of its own.
        /// </summary>
        public bool CanSwitchToFastTemplateNow { get; set; } = true;

        /// <summary>
        /// Constructs a new LVHyperlinkControl control.
        /// </summary>
        public LVHyperlinkControl()
        {
            DefaultStyleKey = typeof(LVHyperlinkControl);
        }
    }
}
