/*
 * Wraps a Parameter so a C parameter's name, data type and direction can live in the source model
 * as content. Each of the three properties reads and writes straight through to the wrapped
 * Parameter, and a matching static property symbol ties it to a serializer for persistence. The
 * data type can also be reached through the owner interface, keyed by its symbol. Equality and
 * hashing defer to the wrapped Parameter.
 */
using System;
using System.Diagnostics;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.CLanguageParsing;

namespace NationalInstruments.Restricted.CCode.Modeling
{
    [DebuggerDisplay("({ParameterDirection}) {DataType.AsFormattedString,nq} {Name,nq}")]
    public class CParameter : Content, IEquatable<CParameter>, IDataTypeReferenceOwner
    {
        #region Model

        /// <summary>
        /// Each symbol pairs a getter and setter lambda with a serializer, so dynamic property
        /// access and persistence both go through the same accessors and reach the wrapped
        /// Parameter.
        /// </summary>
        public static readonly PropertySymbol NamePropertySymbol =
            ExposeStaticProperty<CParameter>(
                nameof(Name),
                obj => obj.Name,
                (obj, value) => obj.Name = (string)value,
                PropertySerializers.StringSerializer);

        public static readonly PropertySymbol DataTypePropertySymbol =
            ExposeStaticProperty<CParameter>(
                nameof(DataType),
                obj => obj.DataType,
                (obj, value) => obj.DataType = (ValriTor)value,
                PropertySerializers.DataTypeSerializer);

        public static readonly PropertySymbol ParameterDirectionPropertySymbol =
            ExposeStaticProperty<CParameter>(
                nameof(ParameterDirection),
                obj => obj.ParameterDirection,
                (obj, value) => obj.ParameterDirection = (ParameterDirections)value,
                PropertySerializers.CreateEnumSerializer<ParameterDirections>());

        public override XName XmlElementName => XName.Get("Param", "http://www.ni.com/CCode");

        #endregion

        #region Public Data Members

        /// <summary>
        /// No field duplicates this object's values, so a Parameter handed to the second
        /// constructor and this CParameter see each other's changes.
        /// </summary>
        public Parameter Parameter { get; private set; }

        public string Name
        {
            get { return Parameter.Name; }
            set { Parameter.Name = value; }
        }

        public ValriTor DataType
        {
            get { return Parameter.DataType; }
            // Private, so outside code changes the type only through SetOwnedDataType, which
            // checks the symbol first.
            private set { Parameter.DataType = value; }
        }

        public ParameterDirections ParameterDirection
        {
            get { return Parameter.ParameterDirection; }
            set { Parameter.ParameterDirection = value; }
        }

        public bool IsInput => Parameter.IsInput;

        public bool IsOutput => Parameter.IsOutput;

        #endregion

        #region Constructors

        public CParameter(string name, ValriTor type, ParameterDirections direction)
        {
            Parameter = new Parameter(name, type, direction);
        }

        public CParameter(Parameter parameter)
        {
            Parameter = parameter;
        }

        #endregion

        #region Other methods

        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // Only DataTypePropertySymbol is owned here; passing NamePropertySymbol, for example,
            // throws ArgumentException instead of setting the type.
            if (!ReferenceEquals(symbol, DataTypePropertySymbol))
            {
                throw new ArgumentException("unexpected symbol", nameof(symbol));
            }

            DataType = dataType;
        }

        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            if (!ReferenceEquals(symbol, DataTypePropertySymbol))
            {
                throw new ArgumentException("unexpected symbol", nameof(symbol));
            }

            return DataType;
        }

        public virtual bool Equals(CParameter other)
        {
            // Equality and the hash code both defer to Parameter, so two wrappers of equal
            // Parameter values compare equal and hash alike, keeping set and dictionary lookups
            // consistent.
            return other != null && Parameter.Equals(other.Parameter);
        }

        public override bool Equals(object obj)
        {
            // The cast gives null for null or any other type, so those return false before the
            // typed overload runs.
            var other = obj as CParameter;
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            return Parameter.GetHashCode();
        }

        #endregion
    }
}
