using System.Collections.Generic;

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
            return ApplyAttributes(AttributedType);
        }

        public override void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
            visitor.VisitAttributedBuilder(this);
        }
    }
}
