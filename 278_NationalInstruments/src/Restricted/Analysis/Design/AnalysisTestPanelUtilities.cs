using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.FuseControls;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Helper class providing useful common routines for test panel
    /// </summary>
    internal static class AnalysisTestPanelUtilities
    {
        #region Private members
        private static Collection<SamplingRateElement> _standardSampleRateList;

        #endregion Private members

        #region Public members

        /// <summary>
        /// View Gear test panel options command
        /// </summary>
        public static ShellRelayCommand ViewGearCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            SmallImageSource = NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(AnalysisTestPanelUtilities),
                "TestPanel/Resources/Gear_16x16.xml")).NineGridToImage(new Size(16, 16))
        };

        /// <summary>
        /// Default decimal digit number that displayed in the <c>FixedRangeSlider</c>
        /// </summary>
        public static int DefaultSliderPrecisionDigitNumber = 3;
        #endregion Public members

        /// <summary>
        /// Gets the list of standard sampling rates.
        /// </summary>
        public static Collection<SamplingRateElement> StandardSampleRateList
        {
            get
            {
                // The list is built on first access and then shared. Its first entry has rate 0
                // and acts as the "Presets" heading, not a real rate.
                return _standardSampleRateList ?? (_standardSampleRateList = new Collection<SamplingRateElement>
                {
                    
                    new SamplingRateElement(0, TPStrings.SAMPRATE_Presets),
                    new SamplingRateElement(8000, TPStrings.SAMPRATE_Telephone),
                    new SamplingRateElement(11025, TPStrings.SAMPRATE_MPEG),
                    new SamplingRateElement(22050, TPStrings.SAMPRATE_VoIP),
                    new SamplingRateElement(32000, TPStrings.SAMPRATE_MiniDV),
                    new SamplingRateElement(44056, TPStrings.SAMPRATE_NTSCDigitalAudio),
                    new SamplingRateElement(44100, TPStrings.SAMPRATE_CDAudio),
                    new SamplingRateElement(48000, TPStrings.SAMPRATE_DVDDigitalTV),
                    new SamplingRateElement(96000, TPStrings.SAMPRATE_BlueRay)
                });
            }
        }

        /// <summary>
        /// Populate the dropdown button with the HeadingSettings command list
        /// </summary>
        /// <param name="commandList">the command list</param>
        /// <param name="dropDownButton">the dropdown button</param>
        public static void PopulateDropDownButton(IList<ShellRelayCommand> commandList, ShellDropDownButton dropDownButton)
        {
            // With an empty command list the button is disabled, not left empty.
            if (commandList.Any())
            {
                foreach (ShellRelayCommand button in commandList.AsEnumerable())
                {
                    ICommandSourceEx button2 = null;
                    // Commands whose UI type is not "checkBox" or "radioButton" are added as plain
                    // items.
                    switch (button.UIType)
                    {
                        case "checkBox":
                            button2 = new ShellCheckBox() { Command = button };
                            break;
                        case "radioButton":
                            button2 = new ShellRadioButton() { Command = button };
                            break;
                    }
                    if (button2 != null)
                    {
                        dropDownButton.AddItem(button2);
                    }
                    else
                    {
                        dropDownButton.AddItem(button);
                    }
                }
            }
            else
            {
                dropDownButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Returns the identifier of a data element's first IDataPaneItem, or returns empty string if no IDataPaneItems can by found
        /// </summary>
        /// <param name="dataElement">IDataElement to return explorer path information for</param>
        /// <returns>string of IDataPaneItem identifier, string.Empty if none exists</returns>
        public static string GetDataItemIdentifier(IDataElement dataElement)
        {
            // Attempt to get at an IDataPaneItem that references this IDataElement
            IDataPaneItem dataPaneItem = dataElement.QueryService<IDataPaneItem>().FirstOrDefault();
            if (dataPaneItem == null)
            {
                return string.Empty;
            }
            return dataPaneItem.Identifier;
        }

        /// <summary>
        /// Returns an approriate slider interval for a range input, based on user's input
        /// </summary>
        /// <param name="maximumValue">the highest value of the range</param>
        /// <param name="digitNumber">the number of decimal digits that should be displayed by the slider</param>
        /// <returns>a positive double value that serves as the desired slider interval</returns>
        public static double GetPositiveDoubleRangeInterval(double maximumValue, int digitNumber)
        {
            // The interval is 10 raised to the decade of the maximum, less the digit count; e.g. a
            // maximum of 500 with 3 digits gives 10^(3-3) = 1. A maximum of zero or less gives
            // Log10 of negative infinity or NaN.
            return Math.Pow(10.0, Math.Ceiling(Math.Log10(maximumValue)) - digitNumber);
        }

        /// <summary>
        /// Returns an approriate slider interval for a range input, based on user's input
        /// </summary>
        /// <param name="maximumValue">the highest value of the range</param>
        /// <param name="digitNumber">the number of decimal digits that should be displayed by the slider</param>
        /// <returns>a positive double value that serves as the desired slider interval</returns>
        public static double GetPositiveIntegerRangeInterval(int maximumValue, int digitNumber)
        {
            // The same decade rule as the double version, but never below 1, so integer sliders
            // always step by a whole number.
            return Math.Max(Math.Pow(10,
                                   Math.Ceiling(Math.Log10(maximumValue)) - digitNumber), 1);
        }

        /// <summary>
        /// Get range slider Options of GraphFormat smooth window width VI and the tolerance options in objecttometric
        /// </summary>
        /// <param name="sliderValue">Current slider value</param>
        /// <param name="maxSliderValue">Valid max slider value</param>
        /// <param name="initialValue">Initial value of the terminal (event source) to be set on GraphFormat smooth window width </param>
        /// <param name="digitNumber">the number of decimal digits that should be displayed by the slider</param>
        /// <param name="showAllValidRanges">Show all valid ranges regardless of value</param>
        /// <returns>A collection of double options</returns>
       public static Collection<RangeSliderOption> GetPositiveDoubleRangeSliderOptions(double sliderValue, double maxSliderValue,
                                                                                 double initialValue, int digitNumber, bool showAllValidRanges = false)
        {
            Collection<RangeSliderOption> result = new Collection<RangeSliderOption>();
            // Options step by decades from the initial value: an initial value of 2 with a maximum
            // of 1000 gives 2-20, 20-200, 200-1000.
            double minOption = initialValue < 0 ? 0 : initialValue;
            // An initial value below 1 starts the first range at 1, e.g. 0.5 to 1.
            double maxOption = Math.Min(initialValue < 1 ? 1 : minOption * 10, maxSliderValue);
            // Unless all ranges are shown, listing stops at the first range whose lower bound is
            // above the current slider value.
            while (showAllValidRanges ? (maxOption <= maxSliderValue) : (minOption <= sliderValue && maxOption <= maxSliderValue))
            {
                // Without this check the loop would never end once the maximum is reached, because
                // the upper bound stays equal to the lower bound.
                if (minOption >= maxOption)
                {
                    break;
                }
                result.Add(new RangeSliderOption(
                            (minOption < 1 && minOption > 0 ? string.Format(CultureInfo.InvariantCulture, "{0:F3}", minOption)
                                : string.Format(CultureInfo.InvariantCulture, "{0:N}", minOption))
                            + " - " + string.Format(CultureInfo.InvariantCulture, "{0:N}", maxOption),
                            minOption, maxOption,
                            GetPositiveDoubleRangeInterval(maxOption, digitNumber)));
                minOption = maxOption;
                maxOption = Math.Min(10 * minOption, maxSliderValue);
            }
            return result;
        }
        
        /// <summary>
        /// Get range slider Options of GraphFormat smooth window width VI and the tolerance options in objecttometric
        /// </summary>
        /// <param name="sliderValue">Current slider value</param>
        /// <param name="maxSliderValue">Valid max slider value</param>
        /// <param name="initialValue">Initial value of the terminal (event source) to be set on GraphFormat smooth window width </param>
        /// <param name="digitNumber">the number of decimal digits that should be displayed by the slider</param>
        /// <returns>A collection of integer options</returns>
       public static Collection<RangeSliderOption> GetPositiveIntegerRangeSliderOptions(int sliderValue, int maxSliderValue,
                                                                                 int initialValue, int digitNumber)
        {
            Collection<RangeSliderOption> result = new Collection<RangeSliderOption>();
            int minOption = initialValue < 0 ? 0 : initialValue;
            // An initial value of 0 gives a first range of 0 to 10, because ten times zero would
            // give an empty range.
            int maxOption = Math.Min(Equals(initialValue, 0) ? 10 : minOption * 10, maxSliderValue);
            // With no real upper limit (int.MaxValue), stopping depends on the slider value,
            // because the bounds would otherwise keep growing toward the limit.
            while (Equals(int.MaxValue, maxSliderValue) ? (minOption <= sliderValue) : (maxOption <= maxSliderValue))
            {
                if (minOption >= maxOption)
                {
                    break;
                }
                result.Add(new RangeSliderOption(
                    string.Format(CultureInfo.InvariantCulture, "{0:N}", minOption) + " - " + string.Format(CultureInfo.InvariantCulture, "{0:N}", maxOption),
                    minOption, maxOption,
                    GetPositiveIntegerRangeInterval(maxOption, digitNumber)));
                minOption = maxOption;
                maxOption = Math.Min(10 * minOption, maxSliderValue);
            }
            return result;
        }

        /// <summary>
        /// Populates the option list of FixedRangeSlider corresponding to different terminal
        /// The option is ranging from -10^x to 10^x(x=0,1,2...) which is larger than terminal's initial value
        /// </summary>
        /// <param name="sliderValue">Current slider value</param>
        /// <param name="maxSliderValue">Maximum value of the slider</param>
        /// <param name="digitNumber">the number of decimal digits that should be displayed by the slider</param>
        /// <returns>A collection of positive and negative double </returns>
        public static Collection<RangeSliderOption> GetPositiveNegativeDoubleRangeSliderOptions(double sliderValue, double maxSliderValue, int digitNumber)
        {
            Collection<RangeSliderOption> result = new Collection<RangeSliderOption>();
            // Ranges are symmetric around zero, so only the size of the value matters.
            sliderValue = Math.Abs(sliderValue);
            maxSliderValue = Math.Abs(maxSliderValue);
            if (sliderValue <= maxSliderValue)
            {
                // The first range is at most -10 to 10; each loop step widens it tenfold until the
                // range covers the slider value, e.g. 250 gives ±10, ±100, ±1000. The widened
                // range is not capped by the maximum.
                double maxValue = Math.Min(10, maxSliderValue);
                result.Add(new RangeSliderOption((string.Format(CultureInfo.InvariantCulture, "{0:N}", -maxValue) + " - " + string.Format(CultureInfo.InvariantCulture, "{0:N}", maxValue)),
                    -maxValue, maxValue,
                    GetPositiveDoubleRangeInterval(maxValue, digitNumber)));
                while (maxValue > 0 && maxValue <= sliderValue)
                {
                    maxValue *= 10;
                    result.Add(new RangeSliderOption(
                        (string.Format(CultureInfo.InvariantCulture, "{0:N}", -maxValue) + " - " + string.Format(CultureInfo.InvariantCulture, "{0:N}", maxValue)),
                        -maxValue, maxValue,
                        GetPositiveDoubleRangeInterval(maxValue, digitNumber)));
                }
            }
            return result;
        }
        
        /// <summary>
        /// Given a double value and additional notation trim for suffix and display format for double in randered text
        /// </summary>
        /// <param name="value">double</param>
        /// <param name="notationSuffix">Notation/Unit to display as suffix</param>
        /// <returns>A string of notation trimming in format of " Double Value Known Notation"</returns>
        public static string TrimDoubleValueString(double value, string notationSuffix)
        {
            try
            {
                var valueStr = Math.Round(value, 2);
                // Values that round to 0, or that are above 1e8, use scientific notation so that
                // small values don't show as 0.00 and large ones stay short.
                if (valueStr.Equals(0) || valueStr > 100000000)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0:E2}" + notationSuffix, value);
                }
                else
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0:N2}" + notationSuffix, valueStr);
                }
            }
            catch (System.ArgumentOutOfRangeException) //valueStr out of Range
            {
                return value.ToString(CultureInfo.InvariantCulture) + notationSuffix;
            }
        }
    }
}
