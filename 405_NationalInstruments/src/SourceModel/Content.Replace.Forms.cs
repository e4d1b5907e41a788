using System;

namespace NationalInstruments.SourceModel
{
    // Written new: the shorter forms of the replacement calls that 309's data accessors and their editor use.
    public abstract partial class Content
    {
        /// <summary>Transfers the properties set on this content to the content that replaces it.</summary>
        /// <param name="destination">The replacement.</param>
        public void TransferProperties(Content destination)
        {
            TransferProperties(destination, new PropertyTransferOptions(PropertyTransferReason.Replace));
        }

        /// <summary>Places the elements of a merge script beside this content, without deleting it, and transfers its
        /// properties to those of <paramref name="replacedType"/> (<see cref="ReplaceWithoutDeleting(Content, MergeScript, Type, ContentReplacementOptions)"/>).</summary>
        /// <param name="replacement">The merge script of the replacement.</param>
        /// <param name="replacedType">The type whose added elements take the properties.</param>
        /// <returns>What the merge added.</returns>
        protected MergeResult ReplaceWithoutDeleting(MergeScript replacement, Type replacedType)
        {
            return ReplaceWithoutDeleting(this, replacement, replacedType, null);
        }
    }
}
