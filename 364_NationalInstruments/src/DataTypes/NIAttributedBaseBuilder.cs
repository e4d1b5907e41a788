using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A builder whose type can carry attributes: the built type is wrapped in an attributed type that holds them.
    /// </summary>
    public abstract class NIAttributedBaseBuilder : ValriTorBuilder
    {
        private readonly List<AttributeValue> _attributeValues = new List<AttributeValue>();

        internal NIAttributedBaseBuilder()
        {
        }

        internal NIAttributedBaseBuilder(NIAttributedBaseBuilder sourceBuilder)
        {
            Factory = sourceBuilder.Factory;
            _attributeValues.AddRange(sourceBuilder._attributeValues);
        }

        /// <summary>
        /// A builder that rebuilds <paramref name="sourceType"/> keeps the attributes of its outer attributed layer.
        /// </summary>
        internal NIAttributedBaseBuilder(ValriTor sourceType)
            : base(sourceType)
        {
            Factory = sourceType.Factory;
            if (sourceType.TypeTableEntry is AttributedTypeTableEntry)
            {
                _attributeValues.AddRange(sourceType.GetAttributeValues());
            }
        }

        /// <summary>
        /// The attributes the built type gets.
        /// </summary>
        public IEnumerable<AttributeValue> AttributeValues => _attributeValues;

        /// <summary>
        /// Adds an attribute, or replaces the value of the attribute of the same name.
        /// </summary>
        public void AddAttribute(string name, object value, bool persisted)
        {
            TryRemoveAttributeValue(name);
            _attributeValues.Add(new AttributeValue(name, value, persisted));
        }

        public AttributeValue? TryGetAttributeValue(string name)
        {
            var index = _attributeValues.FindIndex(value => value.Name == name);
            return index < 0 ? (AttributeValue?)null : _attributeValues[index];
        }

        public bool TryRemoveAttributeValue(string name)
        {
            return _attributeValues.RemoveAll(value => value.Name == name) > 0;
        }

        /// <summary>
        /// Sets the type an attributed builder wraps; only an <see cref="NIAttributedBuilder"/> wraps a type.
        /// </summary>
        public virtual void SetAttributedType(ValriTor attributedType)
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Marks the built type a refnum or a tag.
        /// </summary>
        public void AddRefnumAttributes(RefnumOrTag refnumOrTag = RefnumOrTag.Refnum)
        {
            RefnumAttributes.AddRefnumAttributes(this, refnumOrTag);
        }

        /// <summary>
        /// Gives the built refnum the namespace of its UDR class (351's UDR type building).
        /// </summary>
        public void AddRefnumUdrNamespace(string refnumUdrNamespace)
        {
            RefnumAttributes.AddRefnumUdrNamespace(this, refnumUdrNamespace);
        }

        /// <summary>
        /// Gives the built refnum the name of its UDR class (351's UDR type building).
        /// </summary>
        public void AddRefnumUdrClass(string refnumUdrClass)
        {
            RefnumAttributes.AddRefnumUdrClass(this, refnumUdrClass);
        }

        internal override ValriTor CreateTypeInternal(TypeTableEntry typeTableEntry)
        {
            return ApplyAttributes(base.CreateTypeInternal(typeTableEntry));
        }

        internal ValriTor ApplyAttributes(ValriTor type)
        {
            if (!_attributeValues.Any())
            {
                return type;
            }
            var entry = Factory.NewAttributed();
            ValriTor.SetAttributedType(entry, type);
            ValriTor.SetAttributeValues(entry, _attributeValues.Select(value => Factory.MakeAttributeValueListItem(value)).ToList());
            return new ValriTor(entry);
        }
    }
}
