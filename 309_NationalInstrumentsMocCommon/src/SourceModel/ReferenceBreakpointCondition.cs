using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Describes a breakpoint condition that causes the breakpoint to pause when the reference is valid.
    /// </summary>
    public sealed class ReferenceBreakpointCondition : BreakpointCondition
    {
        /// <summary>
        /// The name and namespace are shared by the XML element, the factory attribute and the
        /// binding keyword, so they must stay in step.
        /// </summary>
        private const string ElementName = "ReferenceBreakpointCondition";
        private const bool PauseIfValidReferenceDefaultValue = false;

        readonly static public NationalInstruments.Core.BindingKeyword ReferenceBreakpointConditionKeyword = new NationalInstruments.Core.BindingKeyword(ElementName, "http://www.ni.com/MocCommon");
        /// <summary> Symbol to expose the pause condition property. </summary>
        static public readonly NationalInstruments.DynamicProperties.PropertySymbol PauseIfValidReferenceSymbol = ExposeStaticProperty<ReferenceBreakpointCondition>(
            nameof(PauseIfValidReference),
            obj => obj.PauseIfValidReference,
            (obj, value) => obj.PauseIfValidReference = (bool)value,
            PropertySerializers.BooleanSerializer,
            defaultValue: PauseIfValidReferenceDefaultValue);

        private bool _pauseIfValidReference;

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, @"http://www.ni.com/MocCommon"); }
        }

        /// <summary>
        /// Create new type
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns>New Breakpoint Condition</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
        public static ReferenceBreakpointCondition Create(IElementCreateInfo elementCreateInfo)
        {
            var breakpointCondition = new ReferenceBreakpointCondition();
            breakpointCondition.Initialize(elementCreateInfo);
            return breakpointCondition;
        }

        /// <summary>
        /// Private so that instances come only from Create, which runs Initialize after
        /// construction.
        /// </summary>
        private ReferenceBreakpointCondition()
        {
            _pauseIfValidReference = PauseIfValidReferenceDefaultValue;
        }

        /// <summary>
        /// Specifies whether the  break point should pause when the reference is valid.
        /// </summary>
        /// <value>True if the breakpoint should pause if the reference is valid, false otherwise.</value>
        public bool PauseIfValidReference
        {
            get { return _pauseIfValidReference; }
            set
            {
                // The transaction is only enlisted when the value really changes, so setting the
                // same value records no property change.
                if (_pauseIfValidReference != value)
                {
                    _pauseIfValidReference = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(PauseIfValidReference));
                }
            }
        }

        /// <inheritdoc/>
        public override NationalInstruments.Core.BindingKeyword BreakpointConditionKeyword
        {
            get { return ReferenceBreakpointConditionKeyword; }
        }

        /// <summary>
        /// Check if the data type supported
        /// </summary>
        /// <param name="dataType">the data type.</param>
        /// <returns> True if the data type is supported.</returns>
        public static bool SupportsDataType(NationalInstruments.DataTypes.ValriTor dataType)
        {
            // Only reference types can carry this condition, and the factory below uses the same
            // rule.
            return dataType.IsReferenceType();
        }

        /// <summary>
        /// Detects if breakpoint condition can associate with the wire data type.
        /// </summary>
        /// <param name="wireDataType">wire data type</param>
        /// <returns>Supported state</returns>
        protected override bool SupportsAssociatedWireDataType(NationalInstruments.DataTypes.ValriTor wireDataType)
        {
            return SupportsDataType(wireDataType);
        }
    }

    /// <summary>
    /// Describes the factory for creating a ReferenceBreakpointCondition
    /// </summary>
    public class ReferenceBreakpointConditionFactory : BreakpointConditionFactory
    {
        /// <summary>
        /// Creates the Breakpoint Condition.
        /// </summary>
        /// <param name="breakpoint">Breakpoint descriptor.</param>
        /// <returns>New Breakpoint Condition.</returns>
        protected override BreakpointCondition CreateBreakpointConditionCore(Breakpoint breakpoint)
        {
            // Every breakpoint gets a new condition whose pause flag is false.
            return ReferenceBreakpointCondition.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Detect if the terminal supports the breakpoint condition derived from this factory.
        /// </summary>
        /// <param name="dataType">Data type to evaluate.</param>
        /// <returns>True in case of success, false otherwise.</returns>
        protected override bool SupportsDataType(NationalInstruments.DataTypes.ValriTor dataType)
        {
            return ReferenceBreakpointCondition.SupportsDataType(dataType);
        }
    }
}
