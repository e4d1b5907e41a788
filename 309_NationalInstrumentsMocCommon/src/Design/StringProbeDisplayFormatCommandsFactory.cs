using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Creates probe switch to display-as-escaped command for String data type 
    /// </summary>
    [Export(typeof(IProbeDisplayFormatCommandsFactory))]
    internal sealed class StringProbeDisplayFormatCommandsFactory : IProbeDisplayFormatCommandsFactory
    {
        /// <summary>
        /// Creates display in ASCII switch commands
        /// </summary>
        /// <param name="probe">The probe view model</param>
        /// <returns>List of command parameter for display in ASCII switch</returns>
        public IEnumerable<ICommandParameter> CreateCommands(ProbeViewModel probe)
        {
            // There is always exactly one command, the escaped-text toggle.
            List<SwitchStringProbeDisplayModeCommandParameter> switchDisplayInCommands = new List<SwitchStringProbeDisplayModeCommandParameter>()
            {
                CreateSwitchProbeCommandParameter(probe)
            };

            return switchDisplayInCommands;
        }

        private static SwitchStringProbeDisplayModeCommandParameter CreateSwitchProbeCommandParameter(ProbeViewModel probeViewModel)
        {
            return new SwitchStringProbeDisplayModeCommandParameter(probeViewModel);
        }

        /// <summary>
        /// Factory supports only string and 1D array of string as DataType
        /// </summary>
        /// <param name="dataType">NI data type</param>
        /// <returns>true if item is a string or array of strings. Otherwise false.</returns>
        public bool SupportsDataType(ValriTor dataType)
        {
            // An array is unwrapped to its element type, so both strings and arrays of strings are
            // supported.
            var ephemeralElement = PFTypes.GetElementTypeIfArrayUsingEphemeral(dataType);
            return ephemeralElement.IsString();
        }
    }

    /// <summary>
    /// Single command parameter to display probe's string in Ascii format
    /// </summary>
    public class SwitchStringProbeDisplayModeCommandParameter : CheckableCommandParameter, IProbeDisplayFormatParameter
    {
        /// <summary>
        /// Probe viewmodel property
        /// </summary>
        public ProbeViewModel ProbeViewModel { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchStringProbeDisplayModeCommandParameter"/> class.
        /// </summary>
        /// <param name="probeViewModel">The probe view model of the path for the sub diagram dropdown element.</param>
        public SwitchStringProbeDisplayModeCommandParameter(ProbeViewModel probeViewModel)
            : base(DebuggingCommands.SwitchDisplayFormatCommand)
        {
            // Rejects a null probe, since every other member dereferences it.
            Verifier.VerifyArgumentIsNotNull(probeViewModel, nameof(probeViewModel));

            LabelTitle = LocalizedStrings.EscapeTextCommandLabel;

            ProbeViewModel = probeViewModel;
        }

        /// <summary>
        /// Set IsChecked property for escaped probe format command
        /// </summary>
        /// <param name="parameter">command parameter to set it to ChecableCommandParameter and set IsChecked property</param>
        public void SetIsCheckedParameterForProbeDisplayFormat(ICommandParameter parameter)
        {
            SMTextDisplayMode selectedDisplayMode = GetProbeStringDisplayMode(ProbeViewModel);
            // The command shows as checked only for the escaped mode; a missing format counts as
            // Default.
            IsChecked = selectedDisplayMode == SMTextDisplayMode.Escaped;
            SetChecked(parameter, this.IsChecked);
        }

        /// <summary>
        /// Set probe display mode to StringDataDisplayFormat
        /// </summary>
        public void SetProbeDisplayFormatForParameter()
        {
            // Toggles the mode: Default becomes Escaped, and anything else, including Escaped,
            // becomes Default.
            StringDataDisplayFormat displayMode = StringDataDisplayFormat.Create(GetProbeStringDisplayMode(ProbeViewModel) == SMTextDisplayMode.Default ? SMTextDisplayMode.Escaped : SMTextDisplayMode.Default);
            ProbeViewModel.DisplayFormat = displayMode;
        }

        /// <summary>
        /// Returns StringDataDisplayFormat dat if the data type is String
        /// </summary>
        /// <param name="probeViewModel">Probe viewmodel if data type is a string</param>
        /// <returns>StringDataDisplayFormat of a probe</returns>
        private static SMTextDisplayMode GetProbeStringDisplayMode(ProbeViewModel probeViewModel)
        {
            StringDataDisplayFormat displayFormatMode = probeViewModel.DisplayFormat as StringDataDisplayFormat;
            // Probes without a string display format, for example before one has been set, are
            // treated as Default.
            if (displayFormatMode == null)
            {
                return SMTextDisplayMode.Default;
            }

            return displayFormatMode.DisplayMode;
        }
    }
}
