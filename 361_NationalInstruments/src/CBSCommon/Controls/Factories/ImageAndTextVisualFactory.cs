/*
 * Builds a ShellContentControl with a TextCommandParameter as its command parameter, whose
 * standard command content is left aligned. On attach, it binds the content's text block one way
 * to that parameter's Text, so changes to the parameter appear in the display. The constructor is
 * private, so ForToolBar is the only instance. That instance turns off label creation and has a
 * small left and top margin.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// A visual factory used for combining ControlType.ImageAndTextDisplay and ControlType.GenericDisplay into one instance.
    /// </summary>
    public class ImageAndTextVisualFactory : VisualFactory
    {
        private static readonly Lazy<ImageAndTextVisualFactory>
            _forToolBar = new Lazy<ImageAndTextVisualFactory>(() => new ImageAndTextVisualFactory
            {
                Margin = new SMThickness(6, 1, 0, 0)
            });

        public static ICommandVisualFactory ForToolBar => _forToolBar.Value;

        private ImageAndTextVisualFactory()
        {
            CreateLabel = false;
        }

        protected override PlatformVisual CreateVisual()
        {
            var visual = new ShellContentControl {CommandParameter = new TextCommandParameter()};

            var content = (FrameworkElement)visual.CreateStandardCommandContent(false, false, 2) ;
            content.HorizontalAlignment = HorizontalAlignment.Left;
            visual.Content = content;
            return visual;
        }

        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            base.Attach(command, visual, context);

            var source = GetCommandSourceForVisual(visual);
            var standardParts = source.GetStandardCommandContent();

            // Returns without binding when the standard content has no text part, so nothing is
            // bound.
            if (standardParts.Text == null)
                return;

            // The binding's source is the command source's own CommandParameter. For visuals from
            // this factory, that is the TextCommandParameter created in CreateVisual.
            var binding = new Binding("Text")
            {
                Mode = BindingMode.OneWay,
                Source = source.CommandParameter
            };
            standardParts.Text.SetBinding(TextBlock.TextProperty, binding);
        }
    }
}
