using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A BreakpointCondition that pauses the execution when a wire is holding an error.
    /// </summary>
    public sealed class ErrorBreakpointCondition : BreakpointCondition
    {
        /// <summary>
        /// These defaults must match the defaults given to the exposed property symbols below, or
        /// unset values would round-trip differently.
        /// </summary>
        private const bool PauseIfErrorDefaultValue = true;
        private const bool PauseIfWarningDefaultValue = false;
        private const bool PauseIfCodeDefaultValue = false;
        private const int ErrorCodeDefaultValue = 1;
        private const string ElementName = "ErrorBreakpointCondition";

        /// <summary>
        /// Backing fields let the setters skip the transaction notice when the value does not
        /// change.
        /// </summary>
        private bool _pauseIfError;
        private bool _pauseIfWarning;
        private bool _pauseIfCode;
        private int _errorCode;

        /// <summary> The pause if error property. </summary>
        public static readonly PropertySymbol PauseIfErrorSymbol = Element.ExposeStaticProperty<ErrorBreakpointCondition>(
            nameof(ErrorBreakpointCondition.PauseIfError),
            (obj) => obj.PauseIfError,
            (obj, value) => obj.PauseIfError = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);

        /// <summary> The pause if warning property. </summary>
        public static readonly PropertySymbol PauseIfWarningSymbol = Element.ExposeStaticProperty<ErrorBreakpointCondition>(
            nameof(ErrorBreakpointCondition.PauseIfWarning),
            (obj) => obj.PauseIfWarning,
            (obj, value) => obj.PauseIfWarning = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary> The pause if code property. </summary>
        public static readonly PropertySymbol PauseIfCodeSymbol = Element.ExposeStaticProperty<ErrorBreakpointCondition>(
             nameof(ErrorBreakpointCondition.PauseIfCode),
             (obj) =>(object)obj.PauseIfCode,
             (obj, value) => obj.PauseIfCode = (bool)value,
             PropertySerializers.BooleanSerializer,
             false);

        /// <summary> The error code property. </summary>
        public static readonly PropertySymbol ErrorCodeSymbol = Element.ExposeStaticProperty<ErrorBreakpointCondition>(
            nameof(ErrorBreakpointCondition.ErrorCode),
            (obj) => obj.ErrorCode,
            (obj, value) => obj.ErrorCode = (int)value,
            PropertySerializers.IntegerSerializer,
            1);

        /// <summary> The binding keyword for an ErrorBreakpointCondition. </summary>
        public static readonly BindingKeyword ErrorBreakpointConditionKeyword =
            new BindingKeyword(ElementName, XmlNamespaces.MocCommon);

        /// <summary>
        /// Gets the name of the XML element for this breakpoint condition type.
        /// Overrides the base implementation to avoid having to load type
        /// information for each instance.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaces.MocCommon);

        /// <summary>
        /// Creates a ErrorBreakpointCondition instance..
        /// </summary>
        /// <param name="elementCreateInfo">Element create information.</param>
        /// <returns>A ErrorBreakpointCondition instance.</returns>
        [XmlParserFactoryMethod("ErrorBreakpointCondition", XmlNamespaces.MocCommon)]
        public static ErrorBreakpointCondition Create(IElementCreateInfo elementCreateInfo)
        {
            // Instances come only from this factory, used both by the XML parser and by
            // new-breakpoint creation.
            var newVertex = new ErrorBreakpointCondition();
            newVertex.Initialize(elementCreateInfo);
            return newVertex;
        }

        private ErrorBreakpointCondition()
        {
            // Defaults give a condition that pauses on errors only, with code matching off and
            // code 1 preset.
            _pauseIfError = PauseIfErrorDefaultValue;
            _pauseIfWarning = PauseIfWarningDefaultValue;
            _pauseIfCode = PauseIfCodeDefaultValue;
            _errorCode = ErrorCodeDefaultValue;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to pause when the wire holds an error.
        /// </summary>
        public bool PauseIfError
        {
            get => _pauseIfError;
            set
            {
                // Notifying only on a real change keeps undo transactions from recording no-op
                // edits.
                if (_pauseIfError != value)
                {
                    _pauseIfError = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(PauseIfError));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to pause when the wire holds a warning.
        /// </summary>
        public bool PauseIfWarning
        {
            get => _pauseIfWarning;
            set
            {
                if (_pauseIfWarning != value)
                {
                    _pauseIfWarning = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(PauseIfWarning));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to pause when the wire has a particular error code
        /// </summary>
        public bool PauseIfCode
        {
            get => _pauseIfCode;
            set
            {
                if (_pauseIfCode != value)
                {
                    _pauseIfCode = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(PauseIfCode));
                }
            }
        }

        /// <summary>
        /// Gets or sets the error code to pause on, if <see cref="PauseIfCode"/> is <see langword="true"/>.
        /// </summary>
        public int ErrorCode
        {
            get => _errorCode;
            set
            {
                // The code is kept even while PauseIfCode is false, so toggling matching back on
                // restores it.
                if (_errorCode != value)
                {
                    _errorCode = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(ErrorCode));
                }
            }
        }

        /// <inheritdoc />
        public override BindingKeyword BreakpointConditionKeyword => ErrorBreakpointConditionKeyword;

        /// <summary>
        /// Determines a value indicating whether ErrorBreakpointConditions support a give data type.
        /// </summary>
        /// <param name="dataType">The data type to check for support.</param>
        /// <returns>A value indicating whether ErrorBreakpointConditions support a give data type.</returns>
        public static bool SupportsDataType(ValriTor dataType)
        {
            // Only error-typed wires can carry this condition; both the condition and its factory
            // use this check.
            return dataType.IsError();
        }

        /// <inheritdoc />
        protected override bool SupportsAssociatedWireDataType(ValriTor wireDataType)
        {
            return SupportsDataType(wireDataType);
        }
    }
}
