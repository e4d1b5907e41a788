using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Breakpoint condition that observes a boolean value.
    /// </summary>
    public sealed class BooleanBreakpointCondition : BreakpointCondition
    {
        /// <summary>
        /// The same constant seeds both the field and the PauseIfTrueSymbol default, so a new
        /// instance and the serializer agree on what counts as unchanged.
        /// </summary>
        private const bool PauseIfTrueDefaultValue = true;
        private const string ElementName = "BooleanBreakpointCondition";

        private bool _pauseIfTrue;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaces.MocCommon);

        /// <summary>
        /// The keyword representing this breakpoint condition.
        /// </summary>
        public static readonly BindingKeyword BooleanBreakpointConditionKeyword = new BindingKeyword(ElementName, XmlNamespaces.MocCommon);

        /// <summary>
        /// Factory method used by parsing infrastructure to create a BooleanBreakpointCondition from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The information from XML needed to create a BooleanBreakpointCondition.</param>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static BooleanBreakpointCondition Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction goes through Initialize so that XML-parsed and newly created conditions
            // share one setup path; the constructor is private to force this.
            var condition = new BooleanBreakpointCondition();
            condition.Initialize(elementCreateInfo);
            return condition;
        }

        private BooleanBreakpointCondition()
        {
            // Defaults to pausing on true; a condition read from XML without this property keeps
            // this value.
            _pauseIfTrue = PauseIfTrueDefaultValue;
        }

        /// <summary>
        /// Whether or not the execution should pause when the specified value is true.
        /// </summary>
        public bool PauseIfTrue
        {
            get => _pauseIfTrue;
            set
            {
                // Only a real change is enlisted, so setting the same value adds no transaction
                // item and no change notification.
                if (_pauseIfTrue != value)
                {
                    _pauseIfTrue = value;
                    // The enlisted change reaches model observers, which report the breakpoint
                    // configuration as changed.
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(PauseIfTrue));
                }
            }
        }

        /// <summary>
        /// Exposes properties to the Moc Property View
        /// </summary>
        public static readonly PropertySymbol PauseIfTrueSymbol = ExposeStaticProperty<BooleanBreakpointCondition>
            (nameof(PauseIfTrue),
             obj => obj.PauseIfTrue,
             (obj, value) => obj.PauseIfTrue = (bool)value,
             PropertySerializers.BooleanSerializer,
             defaultValue: PauseIfTrueDefaultValue);

        /// <inheritdoc />
        public override BindingKeyword BreakpointConditionKeyword => BooleanBreakpointConditionKeyword;

        /// <returns><c>true</c> if <paramref name="dataType"/> is boolean and can be used with this kind of breakpoint</returns>
        public static bool SupportsDataType(ValriTor dataType) => dataType.IsBoolean();

        /// <inheritdoc />
        protected override bool SupportsAssociatedWireDataType(ValriTor wireDataType)
        {
            // Wire-type support and factory support share one test, so a condition is never
            // created for a type it would then refuse to enable for.
            return SupportsDataType(wireDataType);
        }
    }
}
