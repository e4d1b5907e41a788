namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Builds a type from an existing type, with attribute values added.
    /// </summary>
    public class NIAttributedBuilder : NIAttributedBaseBuilder
    {
        public NIAttributedBuilder(ValriTor attributedType)
            : base(attributedType)
        {
            AttributedType = attributedType;
        }

        /// <summary>
        /// The existing type.
        /// </summary>
        public ValriTor AttributedType { get; }
    }
}
