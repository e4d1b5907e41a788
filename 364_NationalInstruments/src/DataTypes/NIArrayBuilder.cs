/*
 * Builds array types as a chain of type table entries. The entry handed in receives the element
 * type, and for each rank above 1 an entry made by the subclass's CreateArrayEntry and marked
 * multidimensional wraps the level below it. The pointer-or-collection base then finishes the
 * outermost entry.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Builder class for ValriTor Arrays
    /// </summary>
    public abstract class NIArrayBuilder : NIPointerOrCollectionBuilder
    {
        /// <summary>
        /// Support for subclassses.
        /// </summary>
        internal NIArrayBuilder()
        {
        }

        internal NIArrayBuilder(ValriTorBuilder elementTypeBuilder, int arrayRank)
            : base(elementTypeBuilder)
        {
            this.Factory = elementTypeBuilder.Factory;

            // Rank 0 or below throws, so the loop in CreateTypeInternal starts at rank minus 2,
            // which is never below -1.
            if (arrayRank < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(arrayRank));
            }

            ArrayRank = arrayRank;
        }

        internal NIArrayBuilder(ValriTor sourceArray)
            : base(sourceArray)
        {
            this.ArrayRank = sourceArray.GetRank();
        }

        /// <summary>
        /// Rank of the array.
        /// </summary>
        public int ArrayRank { get; set; }

        internal override ValriTor CreateTypeInternal(TypeTableEntry typeTableEntry)
        {
            //typeTableEntry has to be an array.

            //this code produce the following structure for Rank of 4:
            //[]
            // [][]
            //  [][][]
            //   [][][][]
            //    actual type

            var dereferenceTable = typeTableEntry;
            dereferenceTable.DereferenceType = DereferenceTypeBuilder.CreateTypeInternal();

            // For rank 3 the loop runs for level 1, then level 0: level 1 wraps the passed entry
            // and level 0 wraps level 1, giving three entries. For rank 1 it does not run at all.
            for (var currentArrayRankLevel = ArrayRank - 2; currentArrayRankLevel >= 0; currentArrayRankLevel--)
            {
                var newArrayTable = CreateArrayEntry(currentArrayRankLevel);
                // Marking wrappers multidimensional makes the base skip setting their dereference
                // type, which would otherwise replace the wrapped level with the element type.
                newArrayTable.SetMultiDimensional();

                newArrayTable.DereferenceType = new ValriTor(dereferenceTable);

                dereferenceTable = newArrayTable;
            }

            return base.CreateTypeInternal(dereferenceTable);
        }

        internal abstract TypeTableEntry CreateArrayEntry(int rank);
    }
}
