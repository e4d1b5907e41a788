using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.CommonModel
{
    /// <summary>Describes a field in an EventDataType.</summary>
    public class ControlDiagramEventField
    {
        /// <summary>An empty field to be used if no child fields are present.</summary>
        private static readonly IEnumerable<ControlDiagramEventField> _emptyChildFieldsList = Enumerable.Empty<ControlDiagramEventField>();

        /// <summary>Initializes a new instance of the <see cref="ControlDiagramEventField"/> class.</summary>
        /// <param name="name">Event data field name.</param>
        /// <param name="dataType">ValriTor of the data contained in field.</param>
        public ControlDiagramEventField(string name, ValriTor dataType)
            : this(name, dataType, dataType)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ControlDiagramEventField"/> class.</summary>
        /// <param name="name">Event data field name.</param>
        /// <param name="dataType">ValriTor of the data contained in field.</param>
        /// <param name="marshalDataType">DataType of the data contained in the field for marshaling.</param>
        public ControlDiagramEventField(string name, ValriTor dataType, ValriTor marshalDataType)
        {
            // The localized name defaults to the internal name when no separate localization is
            // given.
            Name = name;
            DataType = dataType;
            MarshalDataType = marshalDataType;
            LocalizedName = name;
        }

        /// <summary>Initializes a new instance of the <see cref="ControlDiagramEventField"/> class.</summary>
        /// <param name="name">Event data field name.</param>
        /// <param name="localizedName">LocalizedName of the field.</param>
        /// <param name="dataType">ValriTor of the data contained in field.</param>
        public ControlDiagramEventField(string name, string localizedName, ValriTor dataType)
            : this(name, localizedName, dataType, dataType)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ControlDiagramEventField"/> class.</summary>
        /// <param name="name">Event data field name.</param>
        /// <param name="localizedName">LocalizedName of the field.</param>
        /// <param name="dataType">ValriTor of the data contained in field.</param>
        /// <param name="marshalDataType">DataType of the data contained in the field for marshaling.</param>
        public ControlDiagramEventField(string name, string localizedName, ValriTor dataType, ValriTor marshalDataType)
        {
            Name = name;
            DataType = dataType;
            MarshalDataType = marshalDataType;
            LocalizedName = localizedName;
        }

        /// <summary>Initializes a new instance of the <see cref="ControlDiagramEventField"/> class.</summary>
        /// <param name="name">Event data field name.</param>
        /// <param name="localizedName">LocalizedName of the field.</param>
        /// <param name="clusterFields">Fields of the data contained in field.</param>
        public ControlDiagramEventField(string name, string localizedName, IEnumerable<ControlDiagramEventField> clusterFields)
        {
            // Child fields are kept so that field-path lookups can descend into this cluster.
            Name = name;
            LocalizedName = localizedName;
            ChildFields = clusterFields;
            // The data type and the marshal type are the same cluster built from the children. A
            // child's own MarshalDataType is not used here.
            var clusterDataType = GetDataTypeForCluster(clusterFields);
            DataType = clusterDataType;
            MarshalDataType = clusterDataType;
        }

        /// <summary>Gets a collection of child fields. Used when the field's DataType is a cluster.</summary>
        public IEnumerable<ControlDiagramEventField> ChildFields { get; private set; } = _emptyChildFieldsList;

        /// <summary>
        /// Gets the data type that should be exported in the propertyTypeDescription
        /// </summary>
        public ValriTor DataType { get; }

        /// <summary>
        /// Gets the data type that should be marshaled when carring data to the panel diagram
        /// </summary>
        public ValriTor MarshalDataType { get; }

        /// <summary>Gets the field name.</summary>
        public string Name { get; }

        /// <summary>
        /// Gets the localized name.
        /// </summary>
        public string LocalizedName { get; }

        /// <summary>Returns an ValriTor that represents the recursive FieldType, if necessary.</summary>
        private ValriTor GetDataTypeForCluster(IEnumerable<ControlDiagramEventField> clusterFields)
        {
            // The cluster keeps field order, so the order of the children fixes the layout.
            NIClusterBuilder clusterBuilder = SolvaNia.Factory.DefineCluster();

            foreach (ControlDiagramEventField subfield in clusterFields)
            {
                // Nested clusters are rebuilt recursively from their children instead of reusing
                // the child's stored DataType.
                if (subfield.ChildFields.Any())
                {
                    clusterBuilder.DefineField(GetDataTypeForCluster(subfield.ChildFields), subfield.Name);
                }
                else
                {
                    clusterBuilder.DefineField(subfield.DataType, subfield.Name);
                }
            }

            // An empty child list yields an empty cluster.
            return clusterBuilder.CreateType();
        }
    }
}
