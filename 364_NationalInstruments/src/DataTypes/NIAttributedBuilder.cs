using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Builds an existing type with more attributes; with none, the type itself.
    /// </summary>
    public class NIAttributedBuilder : NIAttributedBaseBuilder
    {
        internal NIAttributedBuilder(ValriTorFactory factory)
        {
            Factory = factory;
        }

        public NIAttributedBuilder(ValriTor attributedType)
        {
            Factory = attributedType.IsUnset() ? null : attributedType.Factory;
            AttributedType = attributedType;
        }

        public ValriTor AttributedType { get; private set; }

        public IEnumerable<AttributeValue> Attributes => AttributeValues;

        public override void SetAttributedType(ValriTor attributedType)
        {
            AttributedType = attributedType;
            Factory = Factory ?? attributedType.Factory;
        }

        protected internal override ValriTor CreateTypeInternal()
        {
            // A layer of attributes around an attributed type keeps those of the layer below visible: the new layer
            // holds them too (the new ones replace those of the same name).
            if (AttributeValues.Any() && AttributedType.TypeTableEntry is AttributedTypeTableEntry)
            {
                foreach (var value in AttributedType.GetAttributeValues().Where(value => TryGetAttributeValue(value.Name) == null).ToList())
                {
                    AddAttribute(value.Name, value.Value, value.Persisted);
                }
            }
            return ApplyAttributes(AttributedType);
        }

        public override void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
            visitor.VisitAttributedBuilder(this);
        }
    }
}
