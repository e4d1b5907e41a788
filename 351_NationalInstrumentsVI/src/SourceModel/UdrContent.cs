/*
 * Base for content elements of a UDR class that carry a string identifier. The identifier is
 * exposed as a dynamic property and recorded in transactions when it changes.
 */
using System.Diagnostics;
using NationalInstruments.CommonModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.UserDefinedRefnums.Resources;

namespace NationalInstruments.VI.SourceModel
{
    [DebuggerDisplay("{GetType().Name}, Id = {UdrIdentifier}")]
    public abstract class UdrContent : Content, IUdrElement
    {
        /// <summary>
        /// Static property symbol for the UdrIdentifier property.
        /// </summary>
        public static readonly PropertySymbol UdrIdentifierPropertySymbol = ExposeStaticProperty<UdrContent>(
            nameof(UdrIdentifier),
            obj => obj.UdrIdentifier,
            (obj, value) => obj.UdrIdentifier = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty,
            typeof(string),
            PropertySymbolAttributes.None,
            UdrLocalizedStrings.Identifier);

        /// <summary>
        /// Starts empty, matching the default value of the property symbol.
        /// </summary>
        private string _udrIdentifier = string.Empty;

        /// <summary>
        /// Null when the owning definition is not a UdrClass.
        /// </summary>
        public UdrClass OwningClass => Definition as UdrClass;

        /// <summary>
        /// Gets or sets the identifier of this element within its UDR class.
        /// </summary>
        public string UdrIdentifier
        {
            get => _udrIdentifier;
            set
            {
                // Setting an equal value enlists nothing. The Semantic hint is the one that
                // UdrClassCache.IsDataTypeChange also counts as a data type change, and the setter
                // lambda lets the transaction restore either value.
                if (_udrIdentifier != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(UdrIdentifier), _udrIdentifier, value,
                        (v, _) => _udrIdentifier = v, TransactionHints.Semantic);
                    _udrIdentifier = value;
                }
            }
        }
    }
}
