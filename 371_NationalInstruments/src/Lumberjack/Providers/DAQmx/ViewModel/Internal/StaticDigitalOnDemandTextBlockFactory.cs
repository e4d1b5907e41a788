/*
 * Text factory for a left-aligned, vertically centred table header text with no label, used for
 * the digital on-demand sample rate header.
 */
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Design;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    public class StaticDigitalOnDemandTextBlockFactory : StaticTextFactory
    {
        public static StaticDigitalOnDemandTextBlockFactory ForTableHeader(string text)
        {
            return new StaticDigitalOnDemandTextBlockFactory
            {
                CreateLabel = false,
                TextVerticalAlignment = VerticalAlignment.Center,
                TextAlignment = TextAlignment.Left,
                Text = text
            };
        }

        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            // The cast assumes that the command source for the visual is a ShellTextBlock;
            // otherwise it throws InvalidCastException.
            var textBlock = (ShellTextBlock)GetCommandSourceForVisual(visual);
            textBlock.Width = 191;
            textBlock.Padding = new SMThickness(11, 0, 0, 0);
            // The width and padding are set before the base attach runs.
            base.Attach(command, visual, context);
        }
    }
}
