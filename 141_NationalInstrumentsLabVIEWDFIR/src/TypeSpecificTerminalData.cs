using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// This class contains information that is specific to type-specific terminals. It contains
    /// the terminal's connector pane index, type-specific name and inplace index. It also includes
    /// type-specific recommended/required information.
    /// </summary>
    public class TypeSpecificTerminalData
    {
        #region constructor
        /// <summary>
        /// This constructor takes all the relevant information necessary to create data on a type-specific
        /// terminal, which can then be used to determiniate upwards/downwards inference of multiple
        /// polymorphic primitives that share the same repeat terminal group.
        /// </summary>
        /// <param name="name">The type specific name of this terminal.</param>
        /// <param name="connectorPaneIndex">The index in to the connector pane that this terminal is mapped to.</param>
        /// <param name="inPlaceIndex">The in-place index of this terminal or -1 if it is not in an in-place group.</param>
        /// <param name="input">True iff this terminal is an input terminal.</param>
        /// <param name="recommended">True iff this terminal is recommended by the author of the primitive.</param>
        /// <param name="required">True iff this terminal is required to be connected by the author of the primitive.</param>
        /// <param name="overridable">True iff this terminal is overridable.</param>
        /// <param name="sizeStomp">True iff this terminal causes its datatype to overwrite downstream datatypes during inference.  For example, if a terminal were 2Ds, the downstream node will become 2Ds regardless of its data type.</param>
        /// <param name="copyRequired">True iff this terminal requires the primitive to copy the data associated with the terminal out of its original memory to effect the primitive.  This is used by a compiler to avoid copying code being inserted in front of the fragment.</param>
        /// <param name="noInPlaceWrite">True iff this terminal should be excluded from writing into its buffer during in-place optimization.</param>
        /// <param name="defaultDataType">The type of data that this terminal is to be interpreted as when we have no other information to derive its type from.</param>
        public TypeSpecificTerminalData (string name, int connectorPaneIndex, int inPlaceIndex, bool input, bool recommended, bool required, bool overridable, bool sizeStomp, bool copyRequired, bool noInPlaceWrite, IDataType defaultDataType)
        {
            this.Name = name;
            this.ConnectorPaneIndex = connectorPaneIndex;
            this.InPlaceIndex = inPlaceIndex;
            this.Input = input;
            this.Recommended = recommended;
            this.Required = required;
            this.Overridable = overridable;
            this.SizeStomp = sizeStomp;
            this.CopyRequired = copyRequired;
            this.NoInPlaceWrite = noInPlaceWrite;
            this.DefaultDataType = defaultDataType;
        }
        #endregion

        public string Name { get; private set; }

        public int ConnectorPaneIndex { get; private set; }

        /// <summary>
        /// Equal to -1 when the terminal belongs to no in-place group.
        /// </summary>
        public int InPlaceIndex { get; private set; }

        public bool Input { get; private set; }

        public bool Recommended { get; private set; }

        public bool Required { get; private set; }

        public bool Overridable { get; private set; }

        public bool SizeStomp { get; private set; }

        public bool CopyRequired { get; private set; }

        public bool NoInPlaceWrite { get; private set; }

        public IDataType DefaultDataType { get; private set; }
    }
}
