using System;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Visual factory for creating the connected RTSI cable control.
    /// </summary>
    internal class ConnectedRtsiControlFactory : VisualFactory
    {
        /// <summary>
        /// The default visual factory.
        /// </summary>
        private static readonly Lazy<ConnectedRtsiControlFactory> _value = new Lazy<ConnectedRtsiControlFactory>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectedRtsiControlFactory" /> class.
        /// </summary>
        public ConnectedRtsiControlFactory()
        {
            // Centers the label against the custom control, which may be taller than a single-line
            // field.
            LabelVerticalAlignment = VerticalAlignment.Center;
        }

        /// <summary>
        /// Gets the default visual factory.
        /// </summary>
        public static ConnectedRtsiControlFactory Value => _value.Value;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            // ConnectedRtsiCommands casts this visual's content to ConnectedRtsiControl, so the
            // two types must stay matched.
            return new ShellContentControl
            {
                Content = new ConnectedRtsiControl()
            };
        }
    }
}
