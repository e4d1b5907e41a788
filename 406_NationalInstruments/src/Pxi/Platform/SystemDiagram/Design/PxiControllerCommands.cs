using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// A static helper class that provides the ability to load from a context provider
    /// the commands that will be added to the PxiController ModelCommands
    /// </summary>
    public static class PxiControllerCommands
    {
        /// <summary>
        /// Weights set the relative order of rows within the details view. The detail rows are
        /// spaced 0.01 apart from this base, and the memory module header sits 0.1 above it.
        /// </summary>
        private const double CpuOperationalStateWeight = 0.31000000000000005;
        /// <summary>
        /// The header is about 0.41, which places it after every memory row, whose weights run up
        /// to about 0.35.
        /// </summary>
        private const double MemoryModuleHeaderWeight = CpuOperationalStateWeight + 0.1;
        /// <summary>
        /// Submodel shares its weight with the processor state row, so the order between those two
        /// comes from something other than weight.
        /// </summary>
        private const double SubmodelWeight = CpuOperationalStateWeight;
        /// <summary>
        /// Each memory step adds 0.01, giving roughly 0.32, 0.33, 0.34 and 0.35. Floating point
        /// addition can leave tiny remainders, so compare these only by order and never by
        /// equality.
        /// </summary>
        private const double ManufacturerDescriptionWeight = SubmodelWeight + 0.01;
        private const double MemoryModuleLocationWeight = ManufacturerDescriptionWeight + 0.01;
        private const double MemoryModuleModelNameWeight = MemoryModuleLocationWeight + 0.01;
        private const double MemoryModuleCapacityWeight = MemoryModuleModelNameWeight + 0.01;

        /// <summary>
        /// System settings rows are spaced 0.10 apart, giving 0.1, 0.2, 0.3, 0.4 and 0.5. Each mode
        /// choice therefore comes directly before the manager row it governs.
        /// </summary>
        private const double SystemSettingHeaderWeight = 0.10;
        private const double ResourceManagerWeight = SystemSettingHeaderWeight + 0.10;
        private const double CurrentResourceManagerWeight = ResourceManagerWeight + 0.10;
        private const double TriggerManagerWeight = CurrentResourceManagerWeight + 0.10;
        private const double DefaultTriggerManagerWeight = TriggerManagerWeight + 0.10;
        /// <summary>
        /// Prefix shared by every help id and unique id in this class; changing it changes all of
        /// those ids.
        /// </summary>
        private const string DomainId = "Pxi";
        
        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the MemoryModuleHeader
        /// </summary>
        public static readonly ICommandEx MemoryModuleHeader = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.PxiControllerCommand_MemoryModuleHeader,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "MemoryModuleHeader"),
            Weight = MemoryModuleHeaderWeight
        };

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the SystemSettingsHeader
        /// </summary>
        public static readonly ICommandEx SystemSettingsHeader = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.SystemSettingsHeader,
            RequiredKeywords = OSInformation.WindowsKeyword.ToEnumerable(),
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "SystemSettingsHeader"),
            Weight = SystemSettingHeaderWeight
        };

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the CpuOperationalState
        /// </summary>
        public static readonly ICommandEx CpuOperationalState = new TextCommandBuilder()
            .WithDiscoveryContentRequired()
            .WithLabelTitle(LocalizedStrings.PxiControllerCommand_CpuOperationalState)
            .WithReadOnlySymbol(PxiSymbols.CpuOperationalState, (v) => v.ToLocalizedString())
            .WithUniqueId(DomainId, "CpuOperationalState")
            .WithWeight(CpuOperationalStateWeight)
            .ToCommand();

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the SubModel
        /// </summary>
        public static readonly ICommandEx Submodel = new TextCommandBuilder()
            .WithDiscoveryContentRequired()
            .WithLabelTitle(LocalizedStrings.PxiControllerCommand_Submodel)
            .WithReadOnlySymbol(PxiSymbols.Submodel)
            .WithUniqueId(DomainId, "Submodel")
            .WithWeight(SubmodelWeight)
            .WithNullOrEmptyStringAsNotFound()
            .AsHiddenWhenValueNotFound()
            .ToCommand();

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the ManufacturerDescription
        /// </summary>
        public static readonly ICommandEx ManufacturerDescription = new TextCommandBuilder()
            .WithDiscoveryContentRequired()
            .WithLabelTitle(LocalizedStrings.PxiControllerCommand_ManufacturerDescription)
            .WithReadOnlySymbol(PxiSymbols.ManufacturerDescription)
            .WithUniqueId(DomainId, "ManufacturerDescription")
            .WithWeight(ManufacturerDescriptionWeight)
            .WithNullOrEmptyStringAsNotFound()
            .AsHiddenWhenValueNotFound()
            .ToCommand();

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the ResourceManagerMethod
        /// </summary>
        public static readonly ICommandEx ResourceManagerMethod = new ChoiceCommandBuilder<ManagerSelectionMode>()
            .WithChoices(
                v => v.ToLocalizedString(),
                ManagerSelectionMode.Automatic,
                ManagerSelectionMode.UserSpecified)
            .WithDiscoveryContentRequired()
            .WithLabelTitle(LocalizedStrings.ResourceManagerMethod)
            .WithPostSetValueAction((_, __, e) => RefreshCommandsAsync(e))
            .WithReadWriteSymbol(PxiSymbols.ResourceManagerSelectionMode)
            .WithRequiredKeywords(OSInformation.WindowsKeyword)
            .WithUniqueId(DomainId, "ResourceManagerMethod")
            .WithWeight(ResourceManagerWeight)
            .ToCommand();

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the CurrentResourceManager
        /// </summary>
        public static readonly ICommandEx CurrentResourceManager = new ChoiceCommandBuilder<string>()
            .WithChoicesFromSymbol(PxiSymbols.ResourceManagerChoices)
            .WithDiscoveryContentRequired()
            .WithLabelTitle(LocalizedStrings.CurrentResourceManager)
            .WithReadWriteSymbol(PxiSymbols.CurrentResourceManager)
            .WithRequiredKeywords(OSInformation.WindowsKeyword)
            .WithUniqueId(DomainId, "CurrentResourceManager")
            .WithWeight(CurrentResourceManagerWeight)
            .ToCommand();

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the TriggerManagerMethod
        /// </summary>
        public static readonly ICommandEx TriggerManagerMethod = new ChoiceCommandBuilder<ManagerSelectionMode>()
            .WithChoices(
                v => v.ToLocalizedString(),
                ManagerSelectionMode.Automatic,
                ManagerSelectionMode.UserSpecified)
            .WithDiscoveryContentRequired()
            .WithLabelTitle(LocalizedStrings.TriggerManagerMethod)
            .WithPostSetValueAction((_, __, e) => RefreshCommandsAsync(e))
            .WithReadWriteSymbol(PxiSymbols.TriggerManagerSelectionMode)
            .WithRequiredKeywords(OSInformation.WindowsKeyword)
            .WithUniqueId(DomainId, "TriggerManagerMethod")
            .WithWeight(TriggerManagerWeight)
            .ToCommand();

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the DefaultTriggerManager
        /// </summary>
        public static readonly ICommandEx DefaultTriggerManager = new ChoiceCommandBuilder<string>()
            .WithChoicesFromSymbol(PxiSymbols.TriggerManagerChoices)
            .WithDiscoveryContentRequired()
            .WithLabelTitle(LocalizedStrings.DefaultTriggerManager)
            .WithReadWriteSymbol(PxiSymbols.DefaultTriggerManager)
            .WithRequiredKeywords(OSInformation.WindowsKeyword)
            .WithUniqueId(DomainId, "DefaultTriggerManager")
            .WithWeight(DefaultTriggerManagerWeight)
            .ToCommand();

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the MemoryModuleLocationBuilder
        /// </summary>
        public static readonly TextCommandBuilder MemoryModuleLocationBuilder = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.PxiControllerCommand_MemoryModuleLocation)
            .WithUniqueId(DomainId, "MemoryModuleLocation")
            .WithDefaultValue(LocalizedStrings.None)
            .WithNullOrEmptyStringAsNotFound()
            .WithWeight(MemoryModuleLocationWeight);

        /// <summary>
        /// Builds the location row for one memory module. The builder's default text is shown when
        /// the location is null or empty.
        /// </summary>
        internal static ICommandEx BuildMemoryModuleLocationCommand(MemoryModuleData data)
        {
            // The getter captures this module's data, so each row reads its own module rather than
            // a shared symbol.
            return MemoryModuleLocationBuilder
                .WithCustomGetValue(_ => data.Location)
                .ToCommand();
        }

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the MemoryModuleModelNameBuilder
        /// </summary>
        public static readonly TextCommandBuilder MemoryModuleModelNameBuilder = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.PxiControllerCommand_MemoryModuleModelName)
            .WithUniqueId(DomainId, "MemoryModuleModelName")
            .WithDefaultValue(LocalizedStrings.None)
            .WithNullOrEmptyStringAsNotFound()
            .WithWeight(MemoryModuleModelNameWeight);

        /// <summary>
        /// Builds the model name row for one memory module, with the same empty value handling as
        /// the location row.
        /// </summary>
        internal static ICommandEx BuildMemoryModuleModelNameCommand(MemoryModuleData data)
        {
            return MemoryModuleModelNameBuilder
                .WithCustomGetValue(_ => data.Name)
                .ToCommand();
        }

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the MemoryModuleCapacityBuilder
        /// </summary>
        public static readonly TextCommandBuilder MemoryModuleCapacityBuilder = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.PxiControllerCommand_MemoryModuleCapacity)
            .WithUniqueId(DomainId, "MemoryModuleCapacity")
            .WithWeight(MemoryModuleCapacityWeight);

        /// <summary>
        /// Builds the capacity row for one memory module. This builder sets no default value, so a
        /// capacity is always formatted, including zero.
        /// </summary>
        internal static ICommandEx BuildMemoryModuleCapacityCommand(MemoryModuleData data)
        {
            // The capacity is in bytes and is turned into readable size text by the file size
            // format provider.
            return MemoryModuleCapacityBuilder
                .WithCustomGetValue(_ => FormatFileSize(data.Capacity))
                .ToCommand();
        }

        /// <summary>
        /// Adds an unique spacing command to the context
        /// </summary>
        /// <param name="context">The context to add the group to</param>
        /// <param name="index">the index of the command</param>
        /// <returns>The added command</returns>
        /// <remarks>
        /// This method is added due to a known issue where commands with the same unique name
        /// cannot be added to the same group.  This method appends an empty command with an incrementing index
        /// to the same group so that we can put the commands close together while only using the
        /// official APIs
        /// </remarks>
        internal static IDisposable AddToGroup(ICommandPresentationContext context, int index)
        {
            // The index is appended to the spacing command's base id, so every group gets a
            // distinct id. Passing the same index twice reproduces an id and runs into the same
            // clash described in the remarks above.
            var spacingCommand = SpacingGroup.SetUniqueId($"{SpacingGroup.UniqueId}{index}");
            // The returned IDisposable comes from AddGroup. The caller owns it, and disposing it
            // ends the group scope.
            return context.AddGroup(spacingCommand, DeviceDetailsCommands.MultiSubSectionLayout);
        }

        /// <summary>
        /// Reports whether a manager picker is worth offering. This requires the mode to be
        /// UserSpecified and more than one choice to exist. With zero or one choice, nothing
        /// remains to pick, so the result is false.
        /// </summary>
        internal static bool IsManagerUserSelected(
            ISystemModelContent content,
            DynamicPropertySymbol<ManagerSelectionMode> methodSymbol,
            DynamicPropertySymbol<IReadOnlyList<string>> listSymbol)
        {
            // The results of TryGetValue are ignored. A missing value leaves the default, which
            // makes the comparison below fail unless the stored mode really is UserSpecified.
            content.TryGetValue(methodSymbol, out var method);
            // A missing or null list is turned into an empty sequence below, so it counts as no
            // choices.
            content.TryGetValue(listSymbol, out var choices);
            return method == ManagerSelectionMode.UserSpecified &&
                choices.ToSafeEnumerable().HasMoreThan(1);
        }

        /// <summary>
        /// The <see cref="ICommandEx"/> command to use for the SpacingGroup
        /// </summary>
        public static readonly ICommandEx SpacingGroup = new ShellRelayCommand
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "SpacingCommand"),
            LabelTitle = string.Empty
        };

        /// <summary>
        /// Used only for the memory module capacity text.
        /// </summary>
        private static string FormatFileSize(long fileSizeBytes)
        {
            return string.Format(
                FileSizeFormatProvider.Instance,
                "{0:fs}",
                fileSizeBytes);
        }

        /// <summary>
        /// Runs after either manager mode changes. It recreates every command so rows that depend
        /// on the mode, such as the manager selectors, reflect the new value.
        /// </summary>
        private static async Task RefreshCommandsAsync(DocumentEditSite editSite)
        {
            // When there is no edit site, nothing is refreshed. No await appears here, so the
            // refresh happens synchronously before the returned task completes.
            editSite?.RefreshCommandContent(RefreshCommandOption.ForceRefresh);
        }
    }
}
