// Written for the tree: the driver-factory base that a capability part exports to the host, and its MEF exports.
using System;
using System.ComponentModel.Composition;
using System.Configuration;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>Gives the host the text and notification kind for a driver's exception.</summary>
    public interface IErrorInformationProvider
    {
        NotificationIdentifier NotificationIdentifier { get; }

        bool CanProvideErrorInformation(Exception exception);

        int GetErrorCode(Exception exception);

        string GetLongDescription(Exception exception);

        string GetShortDescription(Exception exception);
    }

    /// <summary>Exports an error information provider for the exceptions of one driver.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExportDriverSpecificErrorInformationProviderAttribute : ExportAttribute
    {
        public ExportDriverSpecificErrorInformationProviderAttribute(string driverName)
            : this(driverName, 0.0)
        {
        }

        public ExportDriverSpecificErrorInformationProviderAttribute(string driverName, double weight)
            : base(typeof(IErrorInformationProvider))
        {
            DriverName = driverName;
            Weight = weight;
        }

        public string DriverName { get; }

        public double Weight { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common
{
    public interface IDriverUtility
    {
    }

    public interface INameValidator
    {
    }

    public interface IExceptionTranslator
    {
    }

    /// <summary>Translates a driver's exception into the error information the host shows under the title.</summary>
    public delegate IErrorInformation TranslateErrorDelegate(Exception exception, string title, IInstrumentInformation instrumentInformation);

    public interface IDriverDeployment
    {
    }

    public interface IKeyedEnumValueInformation
    {
    }

    /// <summary>Exports a driver factory to the host, with the soft front panel it serves and the driver it needs.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportDriverFactoryAttribute : ExportAttribute
    {
        public ExportDriverFactoryAttribute(string softFrontPanelType, string driverName, string minimumDriverVersion, string packageName,
            bool supportsSimulatedDevices, params string[] registryLocations)
            : base(typeof(BaseDriverFactory))
        {
            SoftFrontPanelType = softFrontPanelType;
            DriverName = driverName;
            MinimumDriverVersion = minimumDriverVersion;
            PackageName = packageName;
            SupportsOfflineDevices = supportsSimulatedDevices;
            RuntimeRegistryLocations = registryLocations;
        }

        public string SoftFrontPanelType { get; }

        public string DriverName { get; }

        public string MinimumDriverVersion { get; }

        public string PackageName { get; }

        public bool SupportsOfflineDevices { get; }

        public string[] RuntimeRegistryLocations { get; }
    }

    /// <summary>What a driver's capability plug-in gives the host: its operations, capabilities and translators.</summary>
    public abstract class BaseDriverFactory
    {
        private const string DemoModeProductIdSettingSuffix = ".DemoModeProductId";

        public abstract IDriverUtility DriverUtility { get; }

        public abstract IDriverOperations CreateDriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection);

        public abstract INameValidator CreateNameValidator();

        public abstract string CreateDiagramMergeScript(string taskName, string configuration);

        public abstract string CreatePanelMergeScript(string taskName, string configuration);

        public abstract IExceptionTranslator CreateDriverExceptionTranslator();

        public abstract IDriverDeployment CreateDriverDeployment();

        public abstract bool TryGetDemoModeDeviceInformation(out string deviceName, out ulong productId);

        public IDeviceCapabilities GetDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            return CreateDeviceCapabilities(deviceManager, deviceCreationInformation);
        }

        protected abstract IDeviceCapabilities CreateDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation);

        /// <summary>
        /// The product a factory shows in demo mode: the application setting "&lt;factory type&gt;.DemoModeProductId" when
        /// it holds a number, else the factory's default.
        /// </summary>
        protected static ulong GetProductIdentifierPreferenceForDemoMode(Type factoryType, ulong defaultProductId)
        {
            ulong productId;
            string setting = ConfigurationManager.AppSettings[factoryType.FullName + DemoModeProductIdSettingSuffix];
            return ulong.TryParse(setting, out productId) ? productId : defaultProductId;
        }
    }
}
