/*
 * Provides two fixed browser commands that show the selected chassis's 10 MHz clock source and its
 * internal oscillator type. Both canExecute handlers forward to CanUpdate, giving it the discovery
 * symbol for their property and their own dictionary that maps the integer value to display text.
 * The type argument of CanUpdate only chooses the fallback text from _defaultStringMapping. This
 * fallback is used when there is no discovery content, no value, or a value with no entry in the
 * dictionary. In every case the handler writes text and returns true.
 */
namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Composition;
    using Controls.Shell;
    using Core;
    using ChassisClockSource = NationalInstruments.Restricted.Pxi.Platform.SystemModel.ClockSource;
    using ChassisInternalOscillator = NationalInstruments.Restricted.Pxi.Platform.SystemModel.InternalOscillator;
    using NationalInstruments.SystemDiagram.Design;
    using Pxi.Platform.Resources;
    using Restricted.Pxi.Platform.SystemManagement;
    using Shell;
    using NationalInstruments.SourceModel;
    using SystemManagement;
    using NationalInstruments.SystemManagement;

    /// <summary>
    /// This class provides commands for browser categories under Chassis PXI.<br/>
    /// </summary>
    public static class PxiChassisSystemDetailsCommands
    {
        private const double BaseWeight = 0.15000000000000002;

        /// <summary>
        /// CanUpdate&lt;T&gt; reads this dictionary with typeof(T) through the indexer, so every
        /// type passed as T needs an entry here, or a KeyNotFoundException is thrown. The clock
        /// fallback repeats the Unknown string from _clockSourceMapping.
        /// </summary>
        private static readonly IDictionary<Type, string> _defaultStringMapping = new Dictionary<Type, string>
        {
            {
                typeof(ClockSource),
                LocalizedStrings.PxiChassisCommand_PxiClock10Source_Unknown
            },
            {
                typeof(InternalOscillator),
                LocalizedStrings.PxiChassisCommand_InternalOscillator_Unsupported
            },
        };

        /// <summary>
        /// Keys are the enum members cast to int, because the discovery symbol is typed as int. A
        /// reported number missing from this table falls back to the default clock text.
        /// </summary>
        private static readonly IDictionary<int, string> _clockSourceMapping = new Dictionary<int, string>
        {
            {
                (int)ChassisClockSource.Unknown,
                LocalizedStrings.PxiChassisCommand_PxiClock10Source_Unknown
            },
            {
                (int)ChassisClockSource.Internal,
                LocalizedStrings.PxiChassisCommand_PxiClock10Source_Internal
            },
            {
                (int)ChassisClockSource.ExternalBuiltInConnector,
                LocalizedStrings.PxiChassisCommand_PxiClock10Source_ExternalBuiltInConnector
            },
            {
                (int)ChassisClockSource.ExternalTimingModule,
                LocalizedStrings.PxiChassisCommand_PxiClock10Source_ExternalTimingModule
            },
            {
                (int)ChassisClockSource.ExternalTrig10MHzPort0,
                LocalizedStrings.PxiChassisCommand_PxiClock10Source_ExternalTrig10MHzPort0
            },
        };

        /// <summary>
        /// Same int-keyed scheme for the oscillator. Unlisted values, like Unsupported itself,
        /// display the Unsupported text.
        /// </summary>
        private static readonly IDictionary<int, string> _internalOscillatorMapping = new Dictionary<int, string>
        {
            {
                (int)ChassisInternalOscillator.Unsupported,
                LocalizedStrings.PxiChassisCommand_InternalOscillator_Unsupported
            },
            {
                (int)ChassisInternalOscillator.VCXO,
                LocalizedStrings.PxiChassisCommand_InternalOscillator_VCXO
            },
            {
                (int)ChassisInternalOscillator.OCXO,
                LocalizedStrings.PxiChassisCommand_InternalOscillator_OCXO
            },
        };

        /// <summary>
        /// Weight for the 10 MHz clock selector.<br/>
        /// </summary>
        public const double PxiClock10SourceWeight = 0.15100000000000002;

        /// <summary>
        /// The command is to indicate PXI 10 MHz clock source.
        /// </summary>
        public static readonly ICommandEx PxiClock10Source = new ShellSelectionRelayCommand(
            null,
            canExecute: CanUpdatePxiClock10Source)
        {
            LabelTitle = LocalizedStrings.PxiChassisCommand_PxiClock10Source,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", nameof(PxiClock10Source)),
            MultipleSelectionBehavior = MultipleSelectionSupport.NoSelection,
            Weight = PxiClock10SourceWeight,
        };

        /// <summary>
        /// Weight for internal oscillator.<br/>
        /// </summary>
        public const double InternalOscillatorWeight = 0.15200000000000002;

        /// <summary>
        /// The command is to indicate internal oscillator.
        /// </summary>
        public static readonly ICommandEx InternalOscillatorCommand = new ShellSelectionRelayCommand(
            null,
            canExecute: CanUpdateInternalOscillator)
        {
            LabelTitle = LocalizedStrings.PxiChassisCommand_InternalOscillator,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", "InternallOscillator"),
            MultipleSelectionBehavior = MultipleSelectionSupport.NoSelection,
            Weight = InternalOscillatorWeight,
        };

        /// <summary>
        /// The host and site arguments are ignored. Only the selection and parameter are passed on.
        /// </summary>
        private static bool CanUpdatePxiClock10Source(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site) => CanUpdate<ClockSource>(
            parameter,
            selection,
            Pxi.Platform.SystemModel.PxiSymbols.PxiClock10Source,
            _clockSourceMapping);

        private static bool CanUpdateInternalOscillator(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site) => CanUpdate<InternalOscillator>(
            parameter,
            selection,
            Pxi.Platform.SystemModel.PxiSymbols.InternalOscillator,
            _internalOscillatorMapping);

        /// <summary>
        /// Returns true even when it falls back, so the rows look the same whether the value is
        /// known or not. The power supply commands, by contrast, return false when the value is
        /// unknown.
        /// </summary>
        private static bool CanUpdate<T>(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            DynamicPropertySymbol<int> symbol,
            IDictionary<int, string> mapping)
        {
            var discovery = selection.GetSelectedSystemModelContents().FirstOrDefault().FindMatchingDiscoveryContent();
            string text = null;
            if (discovery == null
                || !discovery.TryGetValue(symbol, out var value)
                || !mapping.TryGetValue(value, out text))
            {
                // Reached when any of the three lookups fails. A TryGetValue that failed may have
                // left text null, so it is overwritten here before use.
                text = _defaultStringMapping[typeof(T)];
            }

            TextCommandParameter.SetText(parameter, text);
            return true;
        }
    }
}
