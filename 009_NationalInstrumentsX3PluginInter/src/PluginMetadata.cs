using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;

namespace NationalInstruments.X3.PluginInterfaces
{
    /// <summary>
    /// Attribute required for backward compatibility of plugin interaces.
    /// Contains the unique ID of the plugin. Should never change.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
        "LRT001:AllTypesAreInNationalInstrumentsNamespace",
        Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming",
        "CA1709:IdentifiersShouldBeCasedCorrectly",
        MessageId = "ID",
        Justification = "TODO")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes",
        Justification = "TODO")]
    public class UniqueIDAttribute : Attribute
    {
        /// <summary>
        /// Set once by the constructor, so the ID a plugin is exported under cannot change after
        /// the attribute is built.
        /// </summary>
        private readonly string _uniqueID;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="uniqueID">Plugin unique ID.</param>
        [SuppressMessage("Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly",
            MessageId = "ID",
            Justification = "TODO")]
        public UniqueIDAttribute(string uniqueID)
        {
            // Null or duplicate IDs are not rejected here; uniqueness depends entirely on the
            // values written at each use.
            _uniqueID = uniqueID;
        }

        /// <summary>
        /// Gets the unique ID for the plugin.
        /// </summary>
        [SuppressMessage("Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly",
            MessageId = "ID",
            Justification = "TODO")]
        public string UniqueID
        {
            // Read by MEF as metadata because the class is marked MetadataAttribute, so the
            // property name becomes the metadata key.
            get { return _uniqueID; }
        }
    }

    /// <summary>
    /// Required attribute for PluginRegistry.
    /// Contains the plugin type that will affect the registry.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
        "LRT001:AllTypesAreInNationalInstrumentsNamespace",
        Justification = "TODO")]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes",
        Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming",
        "CA1704:IdentifiersShouldBeSpelledCorrectly",
        MessageId = "Plugin",
        Justification = "TODO")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    [MetadataAttribute]
    public class PluginTypeAttribute : Attribute
    {
        /// <summary>
        /// Fixed at construction, like the unique ID, so the registry sees one type per attributed
        /// class.
        /// </summary>
        private readonly PluginType _pluginType;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="pluginType">Type of plugin that will affect registry.</param>
        [SuppressMessage("Microsoft.Naming",
            "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "plugin",
            Justification = "TODO")]
        public PluginTypeAttribute(PluginType pluginType)
        {
            // Inherited is true, so a derived plugin class reports its base class's type unless it
            // applies its own attribute.
            _pluginType = pluginType;
        }

        /// <summary>Gets a <see cref="PluginType"/> value that specifies the plugin type that will affect the registry.</summary>
        /// <returns>The <see cref="PluginType"/> that the attribute specifies.</returns>
        [SuppressMessage("Microsoft.Naming",
            "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "Plugin",
            Justification = "TODO")]
        public PluginType PluginType
        {
            // Exposed as metadata under the key PluginType; renaming this property changes the key
            // importers read.
            get { return _pluginType; }
        }
    }

    /// <summary>
    /// Abstract class that encapsulates an instance plugin type.
    /// </summary>
    /// <typeparam name="T">Plugin Type.</typeparam>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
        "LRT001:AllTypesAreInNationalInstrumentsNamespace",
        Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming",
        "CA1704:IdentifiersShouldBeSpelledCorrectly",
        MessageId = "Plugin",
        Justification = "TODO")]
    public abstract class InstancedPluginType<T> : IInstancedPluginType
        where T : class, new()
    {
        /// <summary>
        /// Gets the user visible name of the plugin type.
        /// </summary>
        public abstract string UserVisibleName { get; }

        /// <summary>
        /// Protected constructor for derived types.
        /// Set the PluginType in the derived class using the constructor.
        /// </summary>
        protected InstancedPluginType()
        {
        }

        /// <summary>
        /// Gets or sets the CompositionHost that contains this class.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Creates an instance of the plugin.
        /// </summary>
        /// <returns>Object instance of the plugin.</returns>
        public object Create()
        {
            // Host is filled by MEF import, so calling Create before composition throws a
            // NullReferenceException. Each call asks the host for a new T.
            return Host.CreateInstance<T>();
        }
    }
}
