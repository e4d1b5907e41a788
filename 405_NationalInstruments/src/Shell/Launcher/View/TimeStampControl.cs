/*
 * Shows a time text in a templated label, either as a fixed string or through a binding. A
 * constructor only stores the value, and OnApplyTemplate applies it once the PART_TimeText block
 * exists.
 */
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher.View
{
    internal class TimeStampControl : UserControl
    {
        private const string TimeTextTemplateName = "PART_TimeText";

        private readonly PlatformBinding _textPropertyBinding;
        private readonly string _textValue;

        public TimeStampControl(PlatformBinding textPropertyBinding)
            : this()
        {
            _textPropertyBinding = textPropertyBinding;
        }

        public TimeStampControl(string textValue)
            : this()
        {
            _textValue = textValue;
        }

        /// <summary>
        /// Both public constructors chain here, so the default style that supplies the template is
        /// always set.
        /// </summary>
        private TimeStampControl()
        {
            DefaultStyleKey = typeof(TimeStampControl);
        }

        internal TextBlock TimeText { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            TimeText = (TextBlock)GetTemplateChild(TimeTextTemplateName);
            if (TimeText != null)
            {
                // The binding wins when present; if the template has no PART_TimeText part,
                // neither value is applied and the text stays empty.
                if (_textPropertyBinding != null)
                {
                    TimeText.SetBinding(TextBlock.TextProperty, _textPropertyBinding);
                }
                else
                {
                    TimeText.SetValue(TextBlock.TextProperty, _textValue);
                }
            }
        }
    }
}
