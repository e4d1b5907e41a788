using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemDiagram
{
    /// <summary>
    /// Data column to hold information about the Type.
    /// </summary>
    internal sealed class ComponentSctDataColumn : DataColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSctDataColumn"/> class.
        /// </summary>
        /// <param name="name">Name of the column.</param>
        /// <param name="displayName">Display name of the column.</param>
        /// <param name="type">Type of the column.</param>
        /// <param name="weight">Weight of the column.</param>
        /// <param name="isReadOnly">true if the column is read-only; otherwise, false.</param>
        public ComponentSctDataColumn(XName name, string displayName, Type type, double weight, bool isReadOnly)
            : base(name, displayName, type, isReadOnly)
        {
            // Weight is the only extra state; the base constructor takes name, display name, type
            // and read-only flag.
            this.Weight = weight;
        }

        /// <inheritdoc/>
        public override object DefaultValue => null;
    }

    /// <summary>
    /// This class provides columns for any Component related column ({Type, Subtype, Version, PackageSource, Active Configuration} that needs to displayed in SCT).
    /// </summary>
    internal class ComponentsColumnManager
    {
        /// <summary>
        /// Mapping of component column to their respective Column Descriptor.
        /// </summary>
        private static readonly Dictionary<ComponentSctDataColumn, ColumnDescriptor> _columnMap = new Dictionary<ComponentSctDataColumn, ColumnDescriptor>();

        /// <summary>
        /// Each XName is declared just before the column that uses it, because static fields
        /// initialize in textual order; moving a column above its name would pass a null name.
        /// </summary>
        private static readonly XName _typeName = XName.Get("Type");
        /// <summary>
        /// These columns are static and shared by every row, so row content can compare columns by
        /// reference.
        /// </summary>
        internal static ComponentSctDataColumn TypeColumn = CreateColumn(_typeName, LocalizedStrings.ColumnDisplayName_Type, typeof(ComponentType), 0.91, true);

        private static readonly XName _subTypeName = XName.Get("SubType");
        internal static ComponentSctDataColumn SubTypeColumn = CreateColumn(_subTypeName, LocalizedStrings.ColumnDisplayName_SubType, typeof(string), 0.92, true);

        private static readonly XName _versionName = XName.Get("Version");
        /// <summary>
        /// Weights rise from 0.91 to 0.95 in the order Type, SubType, Version, PackageSource,
        /// ActiveConfiguration.
        /// </summary>
        internal static ComponentSctDataColumn VersionColumn = CreateColumn(_versionName, LocalizedStrings.ColumnDisplayName_Version, typeof(Version), 0.93, true);

        private static readonly XName _packageSourceName = XName.Get("PackageSource");
        internal static ComponentSctDataColumn PackageSourceColumn = CreateColumn(_packageSourceName, LocalizedStrings.ColumnDisplayName_PackageSource, typeof(string), 0.94, true);

        private static readonly XName _activeConfigurationName = XName.Get("ActiveConfiguration");
        /// <summary>
        /// Every component column is created read-only.
        /// </summary>
        internal static ComponentSctDataColumn ActiveConfigurationColumn = CreateColumn(_activeConfigurationName, LocalizedStrings.ColumnDisplayName_ActiveConfiguration, typeof(string), 0.95, true);

        /// <summary>
        /// Creates instance of <see cref="ComponentSctDataColumn"/> class.
        /// </summary>
        /// <param name="name">Name of the column.</param>
        /// <param name="displayName">Display name of the column.</param>
        /// <param name="type">Type of the column.</param>
        /// <param name="weight">Weight of the column.</param>
        /// <param name="isReadOnly">true if the column is read-only; otherwise, false.</param>
        /// <returns>An instance of ComponentSctDataColumn.</returns>
        public static ComponentSctDataColumn CreateColumn(XName name, string displayName, Type type, double weight, bool isReadOnly)
        {
            return new ComponentSctDataColumn(name, displayName, type, weight, isReadOnly);
        }

        /// <summary>
        /// Method to get the column descriptor for the component data column.
        /// </summary>
        /// <param name="componentSctDataColumn">Component data column.</param>
        /// <returns>An instance of Column Descriptor.</returns>
        internal static ColumnDescriptor GetColumnDescriptor(ComponentSctDataColumn componentSctDataColumn)
        {
            // Descriptors are created lazily and cached per column, so repeated calls for one
            // column return the same instance. The static dictionary has no locking, so calls are
            // expected from one thread.
            if (!_columnMap.TryGetValue(componentSctDataColumn, out var columnDescriptor))
            {
                columnDescriptor = new ColumnDescriptor(componentSctDataColumn);
                // TryGetValue runs before Add, so a column already in the map never causes a
                // duplicate-key exception.
                _columnMap.Add(componentSctDataColumn, columnDescriptor);
            }

            return columnDescriptor;
        }
    }
}
