using System;
using NationalInstruments.Annotations;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The file descriptor of the connector pane model of a function definition.
    /// </summary>
    internal interface IDataItem : IDiagramParameter
    {
        /// <summary>
        /// Gets the value that indicates whether the data item belongs to the calling interface.
        /// </summary>
        Boolean ForCall { get; }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        Object DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the data item should be latched or not.
        /// </summary>
        Boolean IsLatched { get; set; }

        /// <summary>
        /// Gets or sets the index in the calling interface.
        /// </summary>
        Int32 CallIndex { get; set; }
    }

    /// <summary>
    /// Extensions for IDataItem
    /// </summary>
    public static class IDataItemExtensions
    {
        /// <summary>
        /// Element property name
        /// </summary>
        public const string ElementPropertyName = "Element";

        /// <summary>
        /// Name property name
        /// </summary>
        public const string NamePropertyName = "Name";

        /// <summary>
        /// DataType property name
        /// </summary>
        public const string DataTypePropertyName = "DataType";

        /// <summary>
        /// Call usage property name
        /// </summary>
        public const string CallUsagePropertyName = "CallUsage";

        /// <summary>
        /// Call direction property name
        /// </summary>
        public const string CallDirectionPropertyName = "CallDirection";

        /// <summary>
        /// Preferred direction property name
        /// </summary>
        public const string PreferredDirectionPropertyName = "PreferredDirection";

        /// <summary>
        /// ForCall property name
        /// </summary>
        public const string ForCallPropertyName = "ForCall";

        /// <summary>
        /// Default value property name
        /// </summary>
        public const string DefaultValuePropertyName = "DefaultValue";

        /// <summary>
        /// Is latched property name
        /// </summary>
        public const string IsLatchedPropertyName = "IsLatched";

        /// <summary>
        /// Call Index property name
        /// </summary>
        public const string CallIndexPropertyName = "CallIndex";

        /// <summary>
        /// DefaultTerminalDirection property name
        /// </summary>
        public const string DefaultTerminalDirectionPropertyName = "DefaultTerminalDirection";
    }
}
