using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its caller (the facade view model provider, for the hardware's row view facade): the view model
    /// of a hardware shown as a row, its view the row view control (hover and intelliglyph panel).
    /// </summary>
    internal sealed class SystemHardwareRowViewModel : SystemHardwareRowViewModelBase
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="SystemHardwareRowViewModel"/> class.
        /// </summary>
        /// <param name="hardware">Hardware that owns the receiver.</param>
        public SystemHardwareRowViewModel(SystemHardware hardware) : base(hardware)
        {
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            var control = new SystemHardwareRowViewControl();
            control.SetBinding(ContentControl.ContentProperty, "Content");
            return control;
        }
    }

    /// <summary>
    /// Written new from its caller (the facade view model provider, for the row port view facade of a connector): the
    /// view model of a hardware port shown as a row, its view the row port view control (not hit when the model is not
    /// selectable).
    /// </summary>
    internal sealed class SystemHardwareRowPortViewModel : SystemHardwareRowViewModelBase
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="SystemHardwareRowPortViewModel"/> class.
        /// </summary>
        /// <param name="hardware">Hardware that owns the receiver.</param>
        public SystemHardwareRowPortViewModel(SystemHardware hardware) : base(hardware)
        {
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            var control = new SystemHardwareRowPortViewControl();
            control.SetBinding(ContentControl.ContentProperty, "Content");
            return control;
        }
    }
}
