namespace NationalInstruments.DataTypes {
    using Restricted.DataTypes;
    using Restricted;

    /// <summary>
    /// Base abstract class for different type builders
    /// A TypeBuilder is used to create a new type from ValriTor
    /// </summary>
    public abstract class ValriTorBuilder 
    {
        /// <summary>
        /// Every builder must have a factory before CreateType, since entries are created and added
        /// through it.
        /// </summary>
        internal ValriTorFactory Factory;

        internal ValriTorBuilder()
        {
        }

        internal ValriTorBuilder(ValriTor sourceType)
        {
        }

        /// <summary>
        /// The CreateType method
        /// </summary>
        /// <returns></returns>
        public virtual ValriTor CreateType()
        {
            return AddTypeInternal();
        }

        /// <summary>
        /// The Accept method to be implemented by derived types.
        /// </summary>
        /// <param name="visitor">The visitor to visit this type builder</param>
        public virtual void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
        }

        internal virtual ValriTor CreateTypeInternal(TypeTableEntry typeTableEntry)
        {
            return new ValriTor(typeTableEntry);
        }

        protected internal virtual ValriTor CreateTypeInternal()
        {
            // The base builder produces Unset; derived builders override this.
            return ValriTor.Unset;
        }

        protected internal ValriTor AddTypeInternal()
        {
            var resultType = CreateTypeInternal();
            // A deep copy of the result is added to the type table, so the tree the builder made
            // is not stored there itself.
            var newType = Factory.AddTypeTableEntry(resultType.DeepCopy(false, false).TypeTableEntry);
            // This clears the cached entries of class builders, so a later CreateType builds them
            // again instead of reusing stale ones.
            ResetTypeTableEntryWalker.ResetTypeTableEntryAfterCreateType(this);
            return newType;
        }

        private class ResetTypeTableEntryWalker : RecursiveTypeBuilderWalker
        {
            internal static void ResetTypeTableEntryAfterCreateType(ValriTorBuilder typeBuilder)
            {
                var walker = new ResetTypeTableEntryWalker();
                walker.DispatchToTypeBuilder(typeBuilder);
            }

            private ResetTypeTableEntryWalker()
            {
            }

            public override void VisitClassBuilder(NIClassBuilder classBuilder)
            {
                classBuilder.ClearTypeTableEntry();
                base.VisitClassBuilder(classBuilder);
            }

            // Though sounds counter intuitive, but we do not need to walk down the types which do not have the capability of
            // having a generic type definition property, thus we do not walk the attributed builders.
            public override void VisitAttributedBuilder(NIAttributedBuilder attributedBuilder)
            {
            }
        }
    }
}
