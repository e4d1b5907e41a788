/*
 * Builds the property mapper service for clock content, which tells table views and cards how to
 * show clock properties. CreateService constructs the instance and runs Initialize, which runs the
 * base setup and then adds the clock mappings. The frequency property reads frequency values from
 * the content and formats them as MHz text for columns, context help and card primary text, and
 * converts edited text back to Hz. The card icon, card color and short description are constant
 * values.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Globalization;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Client service for mapping detailed model properties to table view columns and column sorting/filtering.
    /// </summary>
    public class ClockPropertyMapperService : SystemDiagramPropertyMapperService
    {
        /// <summary>
        /// Creates the instance of this service class.
        /// </summary>
        /// <returns>New instance of this service.</returns>
        public static ClockPropertyMapperService CreateService()
        {
            // The constructor is protected, so this factory method is the way to get an instance
            // with its mappings in place.
            ClockPropertyMapperService service = new ClockPropertyMapperService();

            // Initialize is not called by the constructor, so skipping this call would leave the
            // mapper empty.
            service.Initialize();

            return service;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClockPropertyMapperService"/> class.
        /// </summary>
        protected ClockPropertyMapperService()
        {
        }

        /// <inheritdoc/>
        protected override void Initialize()
        {
            // Base mappings are set first and the clock mappings are added after them.
            base.Initialize();
            MapUserFacingProperties();
        }

        /// <summary>
        /// Maps properties on ISystemModelContent to text for user-facing text, such as card text and context help.
        /// </summary>
        protected void MapUserFacingProperties()
        {
            var frequencyProperty = new UserFacingSystemModelProperty(ResourceSymbols.FrequencyInHz) { Label = LocalizedStrings.ClockProperty_Frequency };
            frequencyProperty.CanEdit = false;
            // Sorting uses the raw value cast to double, so columns sort numerically rather than
            // by the formatted text.
            frequencyProperty.ToSortableFunction = obj => (double)obj;
            frequencyProperty.GetValueFromContentFunction = content =>
                {
                    // A range is shown only when both bounds exist and differ; equal bounds fall
                    // through to the single-frequency text.
                    if (content.TryGetValue(ResourceSymbols.MinimumFrequency, out double min) && content.TryGetValue(ResourceSymbols.MaximumFrequency, out double max) && min != max)
                    {
                        // Both bounds are divided by 1e6 and given four significant digits, so a
                        // minimum of 10e6 and a maximum of 20e6 Hz read as "10-20 MHz"; invariant
                        // culture keeps the dot as decimal separator.
                        return $"{(min / 1e6).ToString("g4", CultureInfo.InvariantCulture)}-{(max / 1e6).ToString("g4", CultureInfo.InvariantCulture)} MHz";
                    }

                    // The single frequency keeps up to eight significant digits, so 100e6 Hz reads
                    // as "100 MHz".
                    return $"{(content.GetValue(ResourceSymbols.FrequencyInHz) / 1e6).ToString("g8", CultureInfo.InvariantCulture)} MHz";
                };
            // Edited text is parsed as a positive number in MHz and scaled back to Hz, so "2.5"
            // becomes 2.5e6.
            frequencyProperty.ConvertValueBackFunction = x => DocumentModelUtilities.TryConvertStringToPositiveDouble((string)x) * 1e6;
            this.AddDynamicContextHelpContent(frequencyProperty);
            // The property is keyed as MHz even though the underlying symbol holds Hz; the
            // conversion functions above bridge the two.
            this.UserFacingPropertyMapper.SetMapping("FrequencyInMHz", frequencyProperty);

            var cardIconProperty = new ResourceUri(typeof(SystemDiagramSourceModelCardImages), SystemDiagramSourceModelCardImages.TargetCardClockLocal);
            this.UserFacingPropertyMapper.SetMapping("CardIcon", new UserFacingConstantProperty(cardIconProperty));

            // The same frequency property object is reused, so card primary text shows the same
            // formatted frequency as the column.
            this.UserFacingPropertyMapper.SetMapping("CardPrimaryText", frequencyProperty);

            var cardDarkColor = PlatformColor.FromArgb(255, 127, 63, 127);
            this.UserFacingPropertyMapper.SetMapping("CardColor", new UserFacingConstantProperty(cardDarkColor));

            var cardShortDescription = SystemDiagramConstants.UserOnboardClockString;
            this.UserFacingPropertyMapper.SetMapping("CardShortDescription", new UserFacingConstantProperty(cardShortDescription));
        }
    }
}
