using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using System.Diagnostics;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A base class for Udr Content that describes settings that hold across different refnum types.
    /// Hopefully this doesn't cause us to regress to Parent type inheritence.
    /// </summary>
    [DebuggerDisplay("{GetType().Name}, Id = {UdrIdentifier}")]
    public abstract class UdrContent : Content, IUdrElement
    {
        #region Properties
        /// <summary>
        /// The cast throws if the owning definition is not a UdrClass.
        /// </summary>
        public UdrClass OwningClass => (UdrClass)this.Definition;

        #region PropertySymbol Definitions
        public static readonly PropertySymbol UdrIdentifierPropertySymbol = Element.ExposeStaticProperty<UdrContent>(nameof(UdrIdentifier), (foo) => foo.UdrIdentifier, (foo, val) => foo.UdrIdentifier = (string)val, PropertySerializers.StringSerializer, string.Empty, typeof(string), 0, UdrLocalizedStrings.Identifier);
        #endregion

        /// <summary>
        /// The identifier drives argument classification, such as the "Argument_" prefix checks in
        /// UdrArgument, so changes to it are enlisted for undo.
        /// </summary>
        public string UdrIdentifier
        {
            get => _udrIdentifier;
            set
            {
                if (_udrIdentifier != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<string>(
                        this,
                        nameof(UdrIdentifier),
                        _udrIdentifier,
                        value,
                        (v, _) => _udrIdentifier = v,
                        //The check of SetImplied() is removed, because this property should be serialized even when 
                        //its value is equal to the default value (namely string.Empty). 
                        TransactionHints.Semantic);
                    _udrIdentifier = value;
                }
            }
        }

        #endregion

        #region Fields
        private string _udrIdentifier = string.Empty;
        #endregion
    }
}
