using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Contains definitions for System Designer symbols related to system controller workflows.
    /// </summary>
    [ExportSymbols(SystemDesignerSymbolNamespaces.Discovery)]
    public sealed class SystemControllerSymbols : SymbolsExport
    {
        /// <summary>
        /// Every symbol in this class is keyed in this one XML namespace, so a symbol name such as
        /// "Process.SystemImageName" only has to be unique within it.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = DiscoveryNamespaceSchema.XmlNamespace;

        /// <summary>
        /// Process-global view of all software installed on the system controller.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyDictionary<string, Package>> InstalledSoftwarePackages =
            DynamicPropertySymbol.CreateBuilder<IReadOnlyDictionary<string, Package>>("Process.SystemSoftwareInformation", _xmlNamespace)
            .AsNonCopyable()
            .AsNonSemantic()
            .AsNonPersistent()
            .WithSynchronization()
            .WithObserver(new InstalledSoftwarePackagesSymbolObserver())
            .ToSymbol();

        /// <summary>
        /// Process-global view of the last status of the query for installed software on the system controller.
        /// </summary>
        public static readonly DynamicPropertySymbol<InstalledSoftwareQueryStatus> InstalledSoftwareQueryStatus =
            DynamicPropertySymbol.CreateBuilder<InstalledSoftwareQueryStatus>("Process.SystemSoftwareInformationQueryStatus", _xmlNamespace)
            .WithDefaultValue(NationalInstruments.SystemManagement.InstalledSoftwareQueryStatus.NotStarted)
            .AsNonCopyable()
            .AsNonSemantic()
            .AsNonPersistent()
            .WithSynchronization()
            .ToSymbol();

        /// <summary>
        /// Process-global value containing the system controller image name.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> SystemImageName =
            DynamicPropertySymbol.CreateBuilder<string>("Process.SystemImageName", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Process-global value containing the system controller image version.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> SystemImageVersion =
            DynamicPropertySymbol.CreateBuilder<string>("Process.SystemImageVersion", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Process-global value containing the system controller boot time, in UTC.
        /// </summary>
        public static readonly DynamicPropertySymbol<DateTime> SystemBootTime =
            DynamicPropertySymbol.CreateBuilder<DateTime>("Process.SystemBootDate", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Process-global value indicating whether or not the system controller booted up in safe mode.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsSystemBootSafeMode =
            DynamicPropertySymbol.CreateBuilder<bool>("Process.IsSystemBootSafeMode", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Gets additional details regarding the last system boot.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> SystemBootDetails =
            DynamicPropertySymbol.CreateBuilder<string>("Process.SystemBootDetails", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Gets a string describing the operating system of the system controller.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> OperatingSystemDescription =
            DynamicPropertySymbol.CreateBuilder<string>("Process.OperatingSystemDescription", _xmlNamespace)
                .WithDefaultValue(string.Empty)
                .WithSerializer(PropertySerializers.StringSerializer)
                .AsNonSemantic()
                .ToSymbol();

        /// <summary>
        /// Process-global readonly property containing failed experts.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> FailedExperts =
            DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("Process.FailedExperts", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Process-global readonly property containing information about any failed expert dev builds installed to the system.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsAnyFailedExpertDevelopmentBuild =
            DynamicPropertySymbol.CreateBuilder<bool>("Process.IsAnyFailedExpertDevelopmentBuild", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// The hardware association tracker service to be used by System Designer to support the simulation of a system
        /// also created in System Designer.
        /// </summary>
        public static readonly DynamicPropertySymbol<IHardwareAssociationTracker> HardwareAssociationTracker =
            DynamicPropertySymbol.CreateBuilder<IHardwareAssociationTracker>("Process.HardwareAssociationTracker", _xmlNamespace)
                .AsNonSemantic()
                .AsNonPersistent()
                .ToSymbol();

        /// <summary>
        /// Gets the type of platform that System Designer is using to create deployments.
        /// </summary>
        public static readonly DynamicPropertySymbol<PlatformSupportType> PlatformType =
            DynamicPropertySymbol.CreateBuilder<PlatformSupportType>("Process.PlatformType", _xmlNamespace)
            .WithDefaultValue(PlatformSupportType.None)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Gets the system CPU model name.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> SystemCpuModelName =
            DynamicPropertySymbol.CreateBuilder<string>("Process.SystemCpuModelName", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent().
            ToSymbol();

        /// <summary>
        /// Gets the system total logical core count.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> SystemCpuCoreCount =
            DynamicPropertySymbol.CreateBuilder<int>("Process.SystemCpuCoreCount", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent().
            ToSymbol();

        /// <summary>
        /// Gets the system CPU count.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> SystemCpuCount =
            DynamicPropertySymbol.CreateBuilder<int>("Process.SystemCpuCount", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent().
            ToSymbol();
    }
}
