using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using System;

namespace NationalInstruments.Restricted.MocCommon.Design
{
    /// <summary>
    /// Command Parameter for Switching the display format of a numeric probe to one of the specified base format.
    /// </summary>
    internal sealed class SwitchNumericProbeRadixBaseCommandParameter : CheckableCommandParameter, IProbeDisplayFormatParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchNumericProbeRadixBaseCommandParameter"/> class.
        /// </summary>
        /// <param name="radixBase">Radix represented by this command parameter.</param>
        /// <param name="probeViewModel">View Model for the probe.</param>
        public SwitchNumericProbeRadixBaseCommandParameter(
            RadixBase radixBase,
            ProbeViewModel probeViewModel)
            : base(DebuggingCommands.SwitchDisplayFormatCommand)
        {
            Verifier.VerifyArgumentIsNotNull(probeViewModel, nameof(probeViewModel));

            LabelTitle = GetRadixBaseLabelTitle(radixBase);
            RadixBase = radixBase;
            ProbeViewModel = probeViewModel;
        }

        /// <summary>
        /// Gets the radix represented by this command parameter.
        /// </summary>
        public RadixBase RadixBase { get; private set; }

        /// <summary>
        /// Gets the view model for the probe that will change to display format to <see cref="RadixBase"/>.
        /// </summary>
        public ProbeViewModel ProbeViewModel { get; private set; }

        /// <summary>
        /// Sets whether <see cref="NumericDataDisplayFormat"/> applied to the probe is of <see cref="RadixBase"/>.
        /// </summary>
        /// <param name="parameter">
        /// Command Parameter to update whether the command parameter for this View model is of
        /// Checked or Unchecked state.
        /// </param>
        public void SetIsCheckedParameterForProbeDisplayFormat(ICommandParameter parameter)
        {
            var radixBase = GetProbeIntegerRadixBase(ProbeViewModel);
            // Any non-numeric display format counts as decimal, so the decimal choice is checked
            // for probes that have no numeric format.
            IsChecked = RadixBase == radixBase;
            SetChecked(parameter, IsChecked);
        }

        /// <summary>
        /// Sets the display format of the probe to the <see cref="RadixBase"/> represented by this View Model.
        /// </summary>
        public void SetProbeDisplayFormatForParameter()
        {
            // The new format object replaces the current one rather than mutating it, and only the
            // radix is taken from this parameter.
            var newPresentationFormat = NumericDataDisplayFormat.Create(RadixBase);
            ProbeViewModel.DisplayFormat = newPresentationFormat;
        }

        /// <summary>
        /// Gets the <see cref="RadixBase"/> represented by a probe.
        /// </summary>
        /// <param name="probeViewModel">View model for the probe to provide information about.</param>
        /// <returns><see cref="RadixBase"/> for the probe.</returns>
        private static RadixBase GetProbeIntegerRadixBase(ProbeViewModel probeViewModel)
        {
            var numericPresentationFormat = probeViewModel.DisplayFormat as NumericDataDisplayFormat;

            // Non-numeric or missing formats fall back to decimal so that exactly one radix choice
            // still shows as checked.
            if (numericPresentationFormat is null)
            {
                return RadixBase.Decimal;
            }

            return numericPresentationFormat.RadixBase;
        }
        
        /// <summary>
        /// Gets the label title for the command parameter for the specified <see cref="RadixBase"/>.
        /// </summary>
        /// <param name="radixBase">Radix for which label title is retrieved.</param>
        /// <returns>Label title for the command parameter for the specified <see cref="RadixBase"/>.</returns>
        private string GetRadixBaseLabelTitle(RadixBase radixBase)
        {
            // Only binary, octal, decimal and hexadecimal have labels; any other radix throws, so
            // the constructor fails for it before the other properties are set.
            switch (radixBase)
            {
                case RadixBase.Binary:
                    return LocalizedStrings.NumericDisplayFormatRadixBase_Binary;
                case RadixBase.Octal:
                    return LocalizedStrings.NumericDisplayFormatRadixBase_Octal;
                case RadixBase.Decimal:
                    return LocalizedStrings.NumericDisplayFormatRadixBase_Decimal;
                case RadixBase.Hexadecimal:
                    return LocalizedStrings.NumericDisplayFormatRadixBase_Hexadecimal;
                default:
                    throw new InvalidOperationException($"{radixBase} is not expected.");
            }
        }
    }
}
