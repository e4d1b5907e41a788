namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
    using NationalInstruments.Restricted.MultirateDiagram.Resources;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Represents the parameter port element, which is a source of data.  Port has an associated parameter initialization which defines the
    /// possible output values.
    /// </summary>
    public class ParameterPort : PortBase, IAdornerOptions
    {
        #region public static

        /// <summary>
        /// The name of the <see cref="ParameterPort"/> element.
        /// </summary>
        public const string ElementName = "ParameterPort";

        /// <summary>
        /// Serialization interface for creating a <see cref="ParameterPort"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info.</param>
        /// <returns>The created ParameterPort.</returns>
        [XmlParserFactoryMethod(ElementName, MultirateDiagram.Constants.DspDiagramDocument.Namespace)]
        public static ParameterPort Create(
            IElementCreateInfo elementCreateInfo)
        {
            var result = new ParameterPort();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// XML element name for a <see cref="ParameterPort"/>.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, MultirateDiagram.Constants.DspDiagramDocument.Namespace);

        /// <inheritdoc />
        protected override IDataInitialization CreateDataInitialization(IElementCreateInfo info)
        {
            return ParameterInitialization.CreateParameterInitialization(info);
        }

        /// <summary>
        /// CreateDataInitialization always produces a ParameterInitialization, and this cast relies
        /// on that.
        /// </summary>
        private ParameterInitialization ParameterInitialization => (ParameterInitialization)DataInitialization;

        /// <inheritdoc />
        protected override string TypeName => LocalizedStrings.DspDiagramControl_ParameterPort_Label;

        /// <summary>
        /// The parsed domain of <see cref="DataInitialization.DataType"/>.
        /// THIS IS USED FOR XP DOCUMENTATION and should be hidden in the future.
        /// </summary>
        public IReadOnlyCollection<int> DomainValues => ParameterInitialization.DomainValues;

        /// <summary>
        /// Simple string property corresponding with the associated <see cref="DataInitialization.DataType"/>'s valid values.
        /// </summary>
        public string Domain
        {
            get
            {
                return ParameterInitialization.Domain;
            }

            set
            {
                ParameterInitialization.Domain = value;
            }
        }

        /// <summary>
        /// The <see cref="int"/> value corresponding to the <see cref="DataInitialization.Data"/>.
        /// THIS IS USED FOR XP DOCUMENTATION and should be hidden in the future.
        /// </summary>
        public int DisplayValueIndex { get => ParameterInitialization.DisplayValueIndex; set => ParameterInitialization.DisplayValueIndex = value; }

        /// <summary>
        /// The default data type of the simple parameter port.
        /// </summary>
        public static ValriTor DefaultDataType => PFTypes.Int16;

        /// <summary>
        /// Returns the parameter display property of the upstream eleement.
        /// </summary>
        /// <param name="sinkTerminal">The terminal on a virtual window or functional element.</param>
        /// <param name="valueToUseIfUnwired">the value to use if the given terminal is not wired.</param>
        /// <returns>The display property of the upstream parameter element.</returns>
        public static uint GetUpstreamParameterDisplayValue(NodeTerminal sinkTerminal, uint valueToUseIfUnwired)
        {
            var numberOfSamples = valueToUseIfUnwired;
            // An unwired terminal has no source, so the caller's default is used.
            var source = sinkTerminal.GetImmediateSourceTerminal();
            var parameterPort = source?.Owner as ParameterPort;
            if (parameterPort != null)
            {
                // A parameter port with an empty domain leaves the default in place.
                var domainValues = parameterPort.DomainValues;
                if (domainValues.Any())
                {
                    // DisplayValueIndex is kept within the domain by its setter, so ElementAt
                    // stays in range.
                    numberOfSamples = (uint)domainValues.ElementAt(parameterPort.DisplayValueIndex);
                }
            }
            else
            {
                // Check if this is a literal data type.
                var literal = source?.Owner as global::NationalInstruments.MocCommon.SourceModel.Literal;
                // Only Int32 literals are read. Other sources and literal types keep the default.
                if (literal != null && literal.DataType.IsInt32())
                {
                    // Negative literals are clamped to 0 before the cast to uint.
                    numberOfSamples = (uint)((int)literal.Data).Coerce(0, int.MaxValue);
                }
            }

            // Every path, including the unwired default, passes through CoerceStreamLength.
            return numberOfSamples.CoerceStreamLength();
        }

        /// <summary>
        /// Determine whether a terminal is an ParameterPort terminal.
        /// </summary>
        /// <param name="terminal">terminal to check.</param>
        /// <returns>true if it is an ParameterPort terminal.</returns>
        public bool IsParameterTerminal(NodeTerminal terminal)
        {
            return true;
        }

        #endregion
    }
}
