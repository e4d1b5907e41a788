using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Holds intormation about a specific terminal
    /// </summary>
    [Obsolete("All usages replaced with CommonPluginNodeTerminalInfo.")]
    public sealed class TypeSpecificTerminalData
    {
        /// <summary>
        /// Constructor for TypeSpecificTerminalData
        /// </summary>
        public TypeSpecificTerminalData(string name, int connectorPaneIndex, int inPlaceIndex, bool input, bool recommended, bool required, bool overridable, bool sizeStomp, bool copyRequired, bool noInPlaceWrite, ValriTor defaultDataType)
            : this(name, connectorPaneIndex, inPlaceIndex, input, recommended, required, overridable, sizeStomp, copyRequired, noInPlaceWrite, defaultDataType, SideIndex.Unknown)
        {
        }

        /// <summary>
        /// Constructor for TypeSpecificTerminalData
        /// </summary>
        public TypeSpecificTerminalData(string name, int connectorPaneIndex, int inPlaceIndex, bool input, bool recommended, bool required, 
            bool overridable, bool sizeStomp, bool copyRequired, bool noInPlaceWrite, ValriTor defaultDataType, SideIndex sideIndex)
        {
            // All values are stored without checks; a name may be null and InPlaceIndex of -1
            // means no in-place support.
            Name = name;
            ConnectorPaneIndex = connectorPaneIndex;
            InPlaceIndex = inPlaceIndex;
            Input = input;
            Recommended = recommended;
            Required = required;
            Overridable = overridable;
            SizeStomp = sizeStomp;
            CopyRequired = copyRequired;
            NoInPlaceWrite = noInPlaceWrite;
            DefaultDataType = defaultDataType;
            // The shorter constructor passes SideIndex.Unknown, so the side then follows
            // TerminalDirection.
            SideIndex = sideIndex;
        }

        /// <summary>
        /// Input or output
        /// </summary>
        public Direction TerminalDirection => Input ? Direction.Input : Direction.Output;

        /// <summary>
        /// Terminal name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Index of the terminal on the connector pane
        /// </summary>
        public int ConnectorPaneIndex { get; private set; }

        /// <summary>
        /// Index of the terminal for support for in place behavior. -1 indicates no in place support.
        /// </summary>
        public int InPlaceIndex { get; private set; }

        /// <summary>
        /// True if this is an input terminal
        /// </summary>
        public bool Input { get; private set; }

        /// <summary>
        /// True if the IO server recommends this terminal
        /// </summary>
        public bool Recommended { get; private set; }

        /// <summary>
        /// True if this terminal is required
        /// </summary>
        public bool Required { get; private set; }

        /// <summary>
        /// True if this IO server supports multiple names for this terminal
        /// </summary>
        public bool Overridable { get; private set; }

        /// <summary>
        /// True if this terminal is part of the name
        /// </summary>
        public bool SizeStomp { get; private set; }

        /// <summary>
        /// True if this terminal must be copied in an execution system that has no in place support
        /// </summary>
        public bool CopyRequired { get; private set; }

        /// <summary>
        /// True if this terminal must not be written in an in place operation
        /// </summary>
        public bool NoInPlaceWrite { get; private set; }

        /// <summary>
        /// Default data type for this terminal
        /// </summary>
        public ValriTor DefaultDataType { get; private set; }

        /// <summary>
        /// Specifies which side this terminal belongs to.
        /// <para>This is a workaround to allow TSSNs to specify terminals that should be on either side.</para>
        /// <para>This only has meaning when the underlying tool is CLFNs since its the only TSSN that can be on either side.</para>
        /// <para>This can be either Left, Right, or Unknown. Unknown indicates the relevant terminals will always be on the TerminalDirection side.</para>
        /// </summary>
        public SideIndex SideIndex { get; private set; }
    }
}
