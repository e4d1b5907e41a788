using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Common builder class for NIPointers and NICollections
    /// </summary>
    public abstract class NIPointerOrCollectionBuilder : NIAttributedBaseBuilder
    {
        internal NIPointerOrCollectionBuilder()
        {
        }

        /// <summary>
        /// Constructs a new NIPointerOrCollectionBuilder with the given dereferenceType.
        /// </summary>
        internal NIPointerOrCollectionBuilder(TypeTableEntry pointerOrCollection, ValriTor dereferenceType)
        {
            // The pointerOrCollection argument is not used; only the dereference type is kept,
            // wrapped in a builder.
            this.DereferenceTypeBuilder = new NIAttributedBuilder(dereferenceType);
        }
        internal NIPointerOrCollectionBuilder(ValriTorBuilder dereferenceTypeBuilder)
        {
            this.DereferenceTypeBuilder = dereferenceTypeBuilder;
        }

        internal NIPointerOrCollectionBuilder(ValriTor sourcePointerOrCollection)
            : base(sourcePointerOrCollection)
        {
            this.DereferenceTypeBuilder = new NIAttributedBuilder(sourcePointerOrCollection.GetDereferenceType());
        }

        /// <summary>
        /// The DereferenceTypeBuilder for the type that is referenced by this pointer.  For example, if this is a pointer to an array of int32,
        /// this is the BuilderClass that constructs the array of int32.
        /// </summary>
        public ValriTorBuilder DereferenceTypeBuilder { get; set; }

        internal override ValriTor CreateTypeInternal(TypeTableEntry typeTableEntry)
        {
            // For an outer level of a multi-dimensional array the dereference type is already the
            // next level down, so it is left alone.
            if (!typeTableEntry.MultiDimensional)
            {
                ValriTor.SetDereferenceType(typeTableEntry, DereferenceTypeBuilder.CreateTypeInternal());
            }

            return base.CreateTypeInternal(typeTableEntry);
        }
    }
}
