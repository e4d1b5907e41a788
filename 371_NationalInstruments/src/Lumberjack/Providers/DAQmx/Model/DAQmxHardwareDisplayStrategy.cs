namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Lumberjack.Core.HardwareTopology;
    using Resources;
    using System.Resources;

    /// <summary>
    /// Abstract base class that houses common functionality; hardware display strategies should subclass this abstraction.
    /// </summary>
    public abstract class DAQmxHardwareDisplayStrategy : IHardwareDisplayStrategy
    {                
        /// <summary>
        /// Cached per instance after the first non-empty lookup, so later label changes on the
        /// model are not picked up once a name has been found.
        /// </summary>
        private string _marketingName;
        private static ResourceManager _daqSystemDesignerPlugInAssemblyResourceManager;

        /// <summary>
        /// Constructor of the Abstract base class, fill in some data about the hardware
        /// </summary>
        /// <param name="hardwareModel">The Hardware model to construct from</param>
        protected DAQmxHardwareDisplayStrategy([IL.NotNull]HardwareModel hardwareModel)
        {
            Model = hardwareModel;
        }

        /// <summary>
        /// The hardware that this strategy was initialized with
        /// </summary>
        protected HardwareModel Model { get; }

        /// <summary>
        /// The display name for the hardware
        /// </summary>
        public abstract string DisplayName { get; }

        /// <summary>
        /// The short display name for the hardware. This name is used within the configuration tree controls like the project explorer
        /// </summary>
        public abstract string ShortDisplayName { get; }

        /// <summary>
        /// An additional description of the hardware device (which additional information is display depends on concrete types)
        /// </summary>
        public virtual string DisplayDescription => string.Empty;

        /// <summary>
        /// The marketing name for the hardware device; can be changed by platforms
        /// </summary>
        protected string MarketingName
        {
            get
            {
                // An empty lookup result is not cached, so the lookup is retried on each access
                // until it yields text or the device label is empty.
                if (string.IsNullOrEmpty(_marketingName) && !string.IsNullOrEmpty(Model.DeviceLabel))
                {
                    _marketingName = GetLocalizedSystemDesignString(Model.DeviceLabel);
                }

                return _marketingName;
            }
        }

        /// <summary>
        /// Returns the localized description for a given <paramref name="accessoryIdentifier"/>.
        /// </summary>
        /// <param name="accessoryIdentifier">The ID of the accessory which should be used to return its description</param>
        public static string GetAccessoryDescription(ulong accessoryIdentifier)
        {
            // The resource key is the identifier in invariant digits plus "_tags", for example 42
            // gives "42_tags", so the key does not vary with the current culture.
            return GetLocalizedSystemDesignString($"{accessoryIdentifier.ToString(CultureInfo.InvariantCulture)}_tags");
        }

        private static string GetLocalizedSystemDesignString(string name)
        {
            // An absent plugin assembly or a missing key both yield an empty string rather than
            // null.
            return DaqSystemDesignerPlugInAssemblyResourceManager?.GetString(name, NationalInstruments.Lumberjack.Core.Resources.LocalizedStrings.Culture) ?? string.Empty;
        }

        private static ResourceManager DaqSystemDesignerPlugInAssemblyResourceManager
        {
            get
            {
                // Stays null until the plugin assembly is loaded, so each access rescans the
                // loaded assemblies until it appears, then the manager is kept for the process
                // lifetime.
                if (_daqSystemDesignerPlugInAssemblyResourceManager == null)
                {
                    //see if the assembly is loaded. If it is, return a resource manager.
                    //Otherwise return null
                    var pluginAssembly = AppDomain.CurrentDomain.GetAssemblies()
                        .SingleOrDefault(assembly => assembly.GetName().Name == "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin");
                    // SingleOrDefault throws if more than one loaded assembly has this name.
                    if (pluginAssembly != null)
                    {
                        _daqSystemDesignerPlugInAssemblyResourceManager = new ResourceManager("NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings", pluginAssembly);
                    }
                }

                return _daqSystemDesignerPlugInAssemblyResourceManager;
            }
        } 
    }
}
