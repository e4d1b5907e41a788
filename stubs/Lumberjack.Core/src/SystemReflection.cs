// Stand-in for the data-logging program's core: the metadata of the system's nodes that the DAQmx provider (371)
// names, written from its calls only.
using System;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Hmi.Core.SystemReflection
{
    /// <summary>
    /// One named, typed metadata value of a node (logged with its channel's data).
    /// </summary>
    public interface IMetadataItem
    {
        string Name { get; }

        object Value { get; }

        ValriTor Type { get; }
    }

    /// <summary>
    /// What a node of the system can do (produce data, take a setpoint...), which a mapping asks its nodes for.
    /// </summary>
    public interface ICapability
    {
    }

    /// <summary>
    /// The changes of the system's nodes, told in one batch.
    /// </summary>
    public class NodesChangedBatchedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A node of the system's tree (a device, a channel, a "none" choice) as the mapping controls list it.
    /// </summary>
    public interface ISystemNode
    {
        ISystemNode Parent { get; }

        IList<ISystemNode> Children { get; }

        string Name { get; }

        string UserAlias { get; }

        IReadOnlyList<ICapability> SupportedCapabilities { get; }

        event EventHandler<NodesChangedBatchedEventArgs> NodeChanged;
    }

    /// <summary>
    /// A channel whose metadata the providers' nodes add to.
    /// </summary>
    public interface IMetadataProviderChannel
    {
    }

    /// <summary>
    /// A node that adds metadata items to the channels it provides them for.
    /// </summary>
    public interface IMetadataProvider
    {
        IEnumerable<IMetadataItem> MetadataItems { get; }

        IReadOnlyList<string> PropertiesCausingMetadataItemsChange { get; }

        IEnumerable<IMetadataProviderChannel> ProvidesMetadataForChannels { get; }
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    using NationalInstruments.Hmi.Core.SystemReflection;

    /// <summary>
    /// A metadata value: a name, a value and its data type.
    /// </summary>
    public class MetadataItem : IMetadataItem
    {
        public MetadataItem(string name, object value, ValriTor type)
        {
            Name = name;
            Value = value;
            Type = type;
        }

        public string Name { get; }

        public object Value { get; }

        public ValriTor Type { get; }

        /// <summary>
        /// The current value of a property of an element as metadata, named after the property unless a name is given.
        /// </summary>
        public static MetadataItem FromPropertySymbol(object owner, PropertySymbol symbol, string name = null)
        {
            return new MetadataItem(name ?? symbol.Name, owner.GetPropertyValue(symbol), symbol.ValueType.GetValriTor());
        }
    }
}

namespace NationalInstruments.Hmi.Core.SystemReflection
{
    /// <summary>
    /// What a provider tells the host's usage reports of a node it owns: the kind of measurement it takes (empty where it
    /// takes none). Providers export it; the host asks each.
    /// </summary>
    public interface ICeipReflector
    {
        string GetMeasurementType(string nodeName);
    }
}
