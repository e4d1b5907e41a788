namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Builds a field of a class or cluster.
    /// </summary>
    public class NIFieldBuilder : ValriTorNamePairBuilder
    {
        internal NIFieldBuilder(ValriTor type, string name)
            : base(type, name)
        {
        }

        internal NIFieldBuilder(ValriTorBuilder typeBuilder, string name)
            : base(typeBuilder, name)
        {
        }

        internal NIFieldBuilder(ValriTor sourceField)
            : base(sourceField)
        {
        }
    }
}
