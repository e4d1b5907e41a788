using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Provider for HTML controls feature toggles
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(ControlReference, CodeReadiness.Production)]
    [ExposeFeatureToggle(FlexibleHtmlPanelLayout, CodeReadiness.Production)]
    [ExposeFeatureToggle(ValueChangedEvents, CodeReadiness.Production)]
    [ExposeFeatureToggle(OnlineStatusChangedEvent, CodeReadiness.Production)]
    public sealed class HtmlControlsFeatureToggles : FeatureTogglesProvider<HtmlControlsFeatureToggles>
    {
        /// <summary>
        /// Every toggle name shares this prefix, e.g. ControlReference becomes
        /// "HtmlControls.FeatureToggle.ControlReference".
        /// </summary>
        private const string FeaturePrefix = "HtmlControls.FeatureToggle.";
        /// <summary>
        /// Feature toggle for controls
        /// </summary>
        public const string ControlReference = FeaturePrefix + nameof(ControlReference);
        /// <summary>
        /// These names are private, so outside code reads them only through the static properties
        /// below. ControlReference and CustomControlStylingUsingCssClasses stay public as names.
        /// </summary>
        private const string FlexibleHtmlPanelLayout = FeaturePrefix + nameof(FlexibleHtmlPanelLayout);
        private const string ValueChangedEvents = FeaturePrefix + nameof(ValueChangedEvents);
        private const string OnlineStatusChangedEvent = FeaturePrefix + nameof(OnlineStatusChangedEvent);
        /// <summary>
        /// Feature toggle for custom control styling using CSS classes.
        /// </summary>
        public const string CustomControlStylingUsingCssClasses = FeaturePrefix + nameof(CustomControlStylingUsingCssClasses);

        /// <summary>
        /// One static cache per toggle, created when the type initializes. Each property below
        /// reads its cache rather than looking the toggle up by name.
        /// </summary>
        private static readonly FeatureToggleValueCache _controlReference = CreateFeatureToggleValueCache(ControlReference);
        private static readonly FeatureToggleValueCache _flexibleHtmlPanelLayout = CreateFeatureToggleValueCache(FlexibleHtmlPanelLayout);
        private static readonly FeatureToggleValueCache _valueChangedEvents = CreateFeatureToggleValueCache(ValueChangedEvents);
        private static readonly FeatureToggleValueCache _onlineStatusChangedEvent = CreateFeatureToggleValueCache(OnlineStatusChangedEvent);

        /// <summary>
        /// Creates a <see cref="HtmlControlsFeatureToggles"/> instance. It is created by MEF.
        /// </summary>
        public HtmlControlsFeatureToggles()
        {
        }

        /// <summary>
        /// Determines if a control is referenceable.
        /// </summary>
        /// <returns>Indicates whether or not the <see cref="ControlReference"/> feature toggle is enabled.</returns>
        public static bool IsControlReferenceEnabled => _controlReference.IsEnabled;

        /// <summary>
        /// Determines if Flexible Layout mode is enabled for HTML Panels.
        /// </summary>
        /// <returns>
        /// Indicates whether or not the <see cref="FlexibleHtmlPanelLayout"/> feature toggle is enabled.
        /// </returns>
        public static bool IsFlexibleHtmlPanelLayoutEnabled => _flexibleHtmlPanelLayout.IsEnabled;

        /// <summary>
        /// Determines if HTML control value change events are enabled.
        /// </summary>
        /// <returns>
        /// Indicates whether or not the <see cref="ValueChangedEvents"/> feature toggle is enabled.
        /// </returns>
        public static bool AreValueChangedEventsEnabled => _valueChangedEvents.IsEnabled;
        
        /// <summary>
        /// Determines if HTML Panel online status changed event is enabled.
        /// </summary>
        /// <returns>
        /// Indicates whether or not the <see cref="OnlineStatusChangedEvent"/> feature toggle is enabled.
        /// </returns>
        public static bool IsOnlineStatusChangedEventEnabled => _onlineStatusChangedEvent.IsEnabled;
    }
}
