using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Restricted.Controls.Design;
using NationalInstruments.SourceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.PanelCommon.Design;
using JsonObject = System.Json.JsonObject;


namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// A text box that updates the model in response to user change events.
    /// </summary>
    public class HtmlTransactedTextBox : TransactedTextBox
    {
        private readonly HtmlConnectionHelper _connectionHelper;

        private bool _hasKeyboardFocus;

        /// <summary>
        /// Gets or sets the foreground when editing.
        /// </summary>
        /// <value>
        /// The foreground when editing.
        /// </value>
        public SMColor ForegroundWhenEditing { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlTransactedTextBox" /> class.
        /// </summary>
        public HtmlTransactedTextBox(HtmlConnectionHelper connectionHelper)
        {
            _connectionHelper = connectionHelper;
            ForegroundWhenEditing = SMColors.Black;
            // Starts unfocused, so the WPF text is transparent until editing begins.
            UpdateForeground();

            TextWrapping = TextWrapping.Wrap;
            VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
        }

        /// <summary>
        /// Called when the text box loses keyboard focus.
        /// </summary>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // The flag is cleared before both updates because both read it.
            _hasKeyboardFocus = false;
            UpdateForeground();
            // The scroll bar shows only while editing.
            VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            UpdateHtmlForeground();

            base.OnLostKeyboardFocus(e);
        }

        /// <summary>
        /// Called when [got keyboard focus].
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Input.KeyboardFocusChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // The flag is set first so both foreground updates see the focused state.
            _hasKeyboardFocus = true;
            UpdateForeground();
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            UpdateHtmlForeground();

            base.OnGotKeyboardFocus(e);
        }

        /// <summary>
        /// Updates the foreground of the text box.
        /// </summary>
        public void UpdateForeground()
        {
            // While focused, the WPF text uses the editing colour and the HTML foreground is
            // transparent; unfocused, it is the reverse. Exactly one of the two shows the text.
            Foreground = (_hasKeyboardFocus ? new SMSolidColorBrush(ForegroundWhenEditing).ToBrush() : Brushes.Transparent);
        }

        /// <summary>
        /// Updates the foreground in HTML.
        /// </summary>
        private void UpdateHtmlForeground()
        {
            var jsonObject = new JsonObject();
            // This is the inverse of UpdateForeground: transparent while focused, the editing
            // colour otherwise.
            jsonObject["foreground"] = JsonModelDataTypeSerializer.SerializeSMColor(_hasKeyboardFocus ? SMColors.Transparent : ForegroundWhenEditing);
            _connectionHelper.UpdateProperty(jsonObject);
        }
    }
}
