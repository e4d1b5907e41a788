/*
 * Chooses the icon drawn for a breakpoint from its configuration and from whether a probe shares
 * its row, out of six icon resources held in static Lazy fields. GetBreakpointIcon is the entry
 * point: the probe flag picks one of two selectors, and each selector tests disabled first, then
 * always-pause, and otherwise falls back to the conditional icon. The fields are static and shared
 * by every caller, so all breakpoints in the same state get the same cached collection instance.
 */
using System;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    internal static class BreakpointIconProvider
    {
        /// <summary>
        /// Resource paths handed to DebuggingItemViewModel.LoadIconImage. Disabled and enabled
        /// icons each come in a plain form and a probe form, but the conditional icon exists only
        /// in enabled form, because a disabled breakpoint is drawn as disabled whatever its
        /// condition is.
        /// </summary>
        public const string EnabledBreakpointIconPath =             "Resources/Debugging/BreakpointEnabled.xml";
        public const string DisabledBreakpointIconPath =            "Resources/Debugging/BreakpointDisabled.xml";
        public const string EnabledBreakpointIconForUseWithProbePath = "Resources/Debugging/BreakpointEnabledForUseWithProbe.xml";
        public const string DisabledBreakpointIconForUseWithProbePath = "Resources/Debugging/BreakpointDisabledForUseWithProbe.xml";
        public const string EnabledConditionalBreakpointIconPath =  "Resources/Debugging/BreakpointEnabledConditional.xml";
        public const string EnabledConditionalBreakpointIconForUseWithProbePath = "Resources/Debugging/BreakpointEnabledConditionalForUseWithProbe.xml";

        /// <summary>
        /// Each Lazy computes its Value at most once and then returns that cached collection, so
        /// the properties below share one result per path.
        /// </summary>
        private static readonly Lazy<RenderDataCollection> _enabledBreakpointIconLazy = new Lazy<RenderDataCollection>(DebuggingItemViewModel.LoadIconImage(EnabledBreakpointIconPath));
        private static readonly Lazy<RenderDataCollection> _disabledBreakpointIconLazy = new Lazy<RenderDataCollection>(DebuggingItemViewModel.LoadIconImage(DisabledBreakpointIconPath));
        private static readonly Lazy<RenderDataCollection> _enabledBreakpointIconWhenThereIsAProbeLazy = new Lazy<RenderDataCollection>(DebuggingItemViewModel.LoadIconImage(EnabledBreakpointIconForUseWithProbePath));
        private static readonly Lazy<RenderDataCollection> _disabledBreakpointIconWhenThereIsAProbeLazy = new Lazy<RenderDataCollection>(DebuggingItemViewModel.LoadIconImage(DisabledBreakpointIconForUseWithProbePath));
        private static readonly Lazy<RenderDataCollection> _enabledConditionalBreakpointIcon = new Lazy<RenderDataCollection>(DebuggingItemViewModel.LoadIconImage(EnabledConditionalBreakpointIconPath));
        private static readonly Lazy<RenderDataCollection> _enabledConditionalBreakpointIconWhenThereIsAProbe = new Lazy<RenderDataCollection>(DebuggingItemViewModel.LoadIconImage(EnabledConditionalBreakpointIconForUseWithProbePath));

        private static RenderDataCollection EnabledBreakpointIcon
        {
            get { return _enabledBreakpointIconLazy.Value; }
        }
        private static RenderDataCollection DisabledBreakpointIcon
        {
            get { return _disabledBreakpointIconLazy.Value; }
        }
        private static RenderDataCollection EnabledBreakpointIconForUseWithProbe
        {
            get { return _enabledBreakpointIconWhenThereIsAProbeLazy.Value; }
        }
        private static RenderDataCollection DisabledBreakpointIconForUseWithProbe
        {
            get { return _disabledBreakpointIconWhenThereIsAProbeLazy.Value; }
        }
        private static RenderDataCollection EnabledConditionalBreakpointIcon
        {
            get { return _enabledConditionalBreakpointIcon.Value; }
        }
        private static RenderDataCollection EnabledConditionalBreakpointIconForUseWithProbe
        {
            get { return _enabledConditionalBreakpointIconWhenThereIsAProbe.Value; }
        }

        /// <summary>
        /// hasProbe only chooses which set of icons is used, and the configuration chooses the
        /// state. For example, a disabled breakpoint with a probe yields
        /// DisabledBreakpointIconForUseWithProbe.
        /// </summary>
        public static RenderDataCollection GetBreakpointIcon(IBreakpointConfiguration breakpointConfiguration, bool hasProbe)
        {
            return hasProbe
                ? GetBreakpointIconWithProbe(breakpointConfiguration)
                : GetBreakpointIconWithoutProbe(breakpointConfiguration);
        }

        private static RenderDataCollection GetBreakpointIconWithProbe(IBreakpointConfiguration breakpointConfiguration)
        {
            // Disabled is tested before always-pause, so in this order the disabled state wins
            // over any other state the configuration reports.
            if(breakpointConfiguration.IsSetToDisabled())
            {
                return DisabledBreakpointIconForUseWithProbe;
            }
            else if(breakpointConfiguration.IsSetToAlwaysPause())
            {
                return EnabledBreakpointIconForUseWithProbe;
            }
            else
            {
                // Any configuration that is neither disabled nor always-pause ends up here, so the
                // conditional icon is the fallback and not the result of a positive check for a
                // condition.
                return EnabledConditionalBreakpointIconForUseWithProbe;
            }
        }

        private static RenderDataCollection GetBreakpointIconWithoutProbe(IBreakpointConfiguration breakpointConfiguration)
        {
            // This uses the same test order as the probe variant, but returns the icons meant for
            // rows that have no probe.
            if(breakpointConfiguration.IsSetToDisabled())
            {
                return DisabledBreakpointIcon;
            }
            else if (breakpointConfiguration.IsSetToAlwaysPause())
            {
                return EnabledBreakpointIcon;
            }
            else
            {
                return EnabledConditionalBreakpointIcon;
            }
        }
    }
}
