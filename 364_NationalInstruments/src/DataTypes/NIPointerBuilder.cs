/*
 * Builds pointer types from a fresh pointer entry taken from the factory. The shared
 * pointer-or-collection step then sets what the pointer refers to from DereferenceTypeBuilder, as
 * long as the entry is not marked multidimensional.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Builder class for SolvaNia Pointers
    /// </summary>
    public class NIPointerBuilder : NIPointerOrCollectionBuilder
    {
        internal NIPointerBuilder(ValriTorFactory factory)
        {
            this.Factory = factory;
        }

        internal NIPointerBuilder(ValriTor sourcePointer)
            : base(sourcePointer)
        {
        }

        /// <inheritdoc/>
        protected internal override ValriTor CreateTypeInternal()
        {
            var firstEntry = Factory.NewPointer();
            return base.CreateTypeInternal(firstEntry);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
            // Visitors get the pointer-specific callback with this builder.
            visitor.VisitPointerBuilder(this);
        }
    }
}
