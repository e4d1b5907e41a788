using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.Vireo.Compiler
{
    public class Parameter
    {
        public DataBuilder DataBuilder { get; }

        /// <summary>
        /// The type is held as a runtime Type and converted back on every read, so it must be a
        /// type ValriTorToRuntimeType can map. It can differ from DataBuilder.BuilderType.
        /// </summary>
        public ValriTor DBType { get => PFTypes.TypeToValriTor(_type); private set => _type = value.ValriTorToRuntimeType(); }

        public bool IsInput { get; }

        public bool IsOutput { get; }

        public string Name { get; }

        public int ConnectorPaneIndex { get; }

        /// <summary>
        /// Parameters built through this overload get ConnectorPaneIndex -1.
        /// </summary>
        public Parameter(DataBuilder db, ValriTor dataBuilderType, string name, bool isInput, bool isOutput) : this(db, dataBuilderType,name,isInput, isOutput, -1)
        {
            ;
        }

        public Parameter(DataBuilder db, ValriTor dataBuilderType, string name, bool isInput, bool isOutput, int connectorPaneIndex)
        {
            DataBuilder = db;
            DBType = dataBuilderType;
            IsInput = isInput;
            IsOutput = isOutput;
            Name = name;
            ConnectorPaneIndex = connectorPaneIndex;
        }

        private Type _type;
    }
}
