/*
 * Builds a type that pairs a name with a data type: each constructor sets DataTypeBuilder, and
 * creating the type writes the built data type into the entry before the base classes set the
 * name.
 */
namespace NationalInstruments.DataTypes {
    using Restricted.DataTypes;
    using Restricted;

    /// <summary>
    /// ValriTorNamePairBuilder class
    /// </summary>
    public abstract class ValriTorNamePairBuilder : ValriTorNameBuilder
    {
        internal ValriTorNamePairBuilder(ValriTor type, string name) : base(name)
        {
            // The name-only base constructor sets no factory, so it is taken from the given type's
            // table entry.
            Factory = type.TypeTableEntry.Factory;
            DataTypeBuilder = new NIAttributedBuilder(type);
        }

        internal ValriTorNamePairBuilder(ValriTorBuilder typeBuilder, string name) : base(name)
        {
            Factory = typeBuilder.Factory;
            DataTypeBuilder = typeBuilder;
        }

        internal ValriTorNamePairBuilder(ValriTor sourceTypeNamePair) : base(sourceTypeNamePair)
        {
            DataTypeBuilder = new NIAttributedBuilder(sourceTypeNamePair.GetDataType());
        }

        /// <summary>
        /// Gets or sets the data type.
        /// </summary>
        public ValriTorBuilder DataTypeBuilder { get; set; }

        internal override ValriTor CreateTypeInternal(TypeTableEntry typeTableEntry)
        {
            // DataTypeBuilder must be set by now; a null one throws here.
            ValriTor.SetDataType(typeTableEntry, DataTypeBuilder.CreateTypeInternal());
            return base.CreateTypeInternal(typeTableEntry);
        }
    }
}
