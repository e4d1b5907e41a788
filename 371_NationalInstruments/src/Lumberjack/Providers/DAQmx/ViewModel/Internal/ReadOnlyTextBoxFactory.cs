/*
 * Supplies one shared text box factory for bridge offset values, created lazily on first use. Its
 * text boxes are read-only, have vertical labels and right-aligned text, and are removed from the
 * tab order when attached.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Design;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class ReadOnlyTextBoxFactory : TextBoxFactory
    {
        public static TextBoxFactory ForBridgeOffsetValue => _forBridgeOffsetValue.Value;
        
        private ReadOnlyTextBoxFactory()
        {
            IsReadOnly = true;
        }

        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            // The base attach runs first so that the command source for the visual exists before
            // its tab stop is turned off.
            base.Attach(command, visual, context);
            ((ShellTextBox)GetCommandSourceForVisual(visual)).IsTabStop = false;
        }

        private static readonly Lazy<TextBoxFactory> _forBridgeOffsetValue = new Lazy<TextBoxFactory>(() => new ReadOnlyTextBoxFactory
        {
            LabelOrientation = System.Windows.Controls.Orientation.Vertical,
            TextAlignment = System.Windows.TextAlignment.Right,
        });
    }
}
