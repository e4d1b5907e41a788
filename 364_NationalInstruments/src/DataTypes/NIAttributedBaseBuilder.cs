namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A type builder whose type can carry attribute values.
    /// </summary>
    public abstract class NIAttributedBaseBuilder : ValriTorBuilder
    {
        internal NIAttributedBaseBuilder()
        {
        }

        internal NIAttributedBaseBuilder(NIAttributedBaseBuilder sourceBuilder)
        {
            Factory = sourceBuilder.Factory;
        }

        internal NIAttributedBaseBuilder(ValriTor sourceType)
            : base(sourceType)
        {
        }
    }
}
