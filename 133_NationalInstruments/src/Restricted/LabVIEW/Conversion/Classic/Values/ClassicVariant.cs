/*
 * Models a classic variant as its data, its classic type and named attributes that are themselves
 * variants, and converts that tree into an NIVariant. The conversion maps the inner type through
 * TypeConverter, except when the data is an NIActiveXVariant, and then converts each attribute the
 * same way, so nested attributes are handled depth-first.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values
{
    internal class ClassicVariant
    {
        /// <summary>
        /// Keyed by attribute name, so each name holds at most one attribute.
        /// </summary>
        private readonly Dictionary<string, ClassicVariant> _attributes = new Dictionary<string, ClassicVariant> ();

        public ClassicVariant ( object data, BaseType innerType )
        {
            InnerType = innerType;
            Data = data;
        }

        public BaseType InnerType { get; set; }

        public object Data { get; set; }

        public IEnumerable<KeyValuePair<string, ClassicVariant>> Attributes
        {
            get
            {
                return _attributes;
            }
        }

        public void AddAttribute ( string name, ClassicVariant value )
        {
            // Indexer assignment replaces an existing attribute with the same name instead of
            // throwing.
            _attributes[name] = value;
        }

        public void RemoveAttribute ( string name )
        {
            // Removing a name that is not present does nothing.
            _attributes.Remove ( name );
        }

        public bool TryGetAttribute( string name, out ClassicVariant attribute)
        {
            return _attributes.TryGetValue ( name, out attribute );
        }
    }

    internal static class ClassicVariantExtensions
    {
        internal static NIVariant ConvertToNIVariant ( this ClassicVariant originalVariant, ICompositionHost host, IMessageLog errorLog )
        {
            ValriTor newVariableType;
            //this is a horrible hack - since we can't support NIActiveXVariant, we map it to plain old
            //ActiveXVariant now.
            if ( originalVariant.Data is NIActiveXVariant )
            {
                newVariableType = NativeTargetTypes.ActiveXVariant;
            }
            else
            {
                newVariableType = TypeConverter.TryConvert ( originalVariant.InnerType, host, errorLog ).ConvertedType;
            }

            NIVariant newVariant = new NIVariant ( originalVariant.Data, newVariableType );

            foreach ( var variant in originalVariant.Attributes )
            {
                // Each attribute is converted with the same host and log, so messages from nested
                // types land in the caller's log.
                newVariant.AddAttribute ( variant.Key, variant.Value.ConvertToNIVariant ( host, errorLog ) );
            }

            return newVariant;
        }
    }
}
