using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    // Written new: a content replaced by the elements of a merge script (309's literals and data accessors replace
    // themselves so, when their type or type definition changes): the script's elements are put into the replaced
    // content's owner beside it (or where the options' indexer says), at its place on the diagram, and the replaced
    // content's properties are transferred to those of the replaced type.
    public abstract partial class Content
    {
        /// <summary>
        /// Replaces this content by the top-level elements of a merge script, and deletes it once the replacement was
        /// added.
        /// </summary>
        /// <param name="replacement">The merge script with which to replace this content.</param>
        /// <returns>What the replacement added.</returns>
        public virtual MergeResult Replace(MergeScript replacement)
        {
            var result = ReplaceWithoutDeleting(this, replacement, GetType(), new ContentReplacementOptions());
            if (result.ElementsAdded.Any())
            {
                Delete();
            }
            return result;
        }

        /// <summary>
        /// Puts the elements of a merge script into the owner of a content, at its place, and transfers the content's
        /// properties to the added elements of <paramref name="replacedType"/>; the content itself stays.
        /// </summary>
        /// <param name="replaced">The content replaced.</param>
        /// <param name="replacement">The merge script of the replacement.</param>
        /// <param name="replacedType">The type of the added elements that take the replaced content's properties.</param>
        /// <param name="options">The options of the replacement.</param>
        /// <returns>What was added (nothing when the content has no owner).</returns>
        public static MergeResult ReplaceWithoutDeleting(Content replaced, MergeScript replacement, Type replacedType, ContentReplacementOptions options)
        {
            var result = new MergeResult { ElementsAdded = new List<Element>() };
            var owner = replaced.Owner;
            if (owner == null || replacement == null)
            {
                return result;
            }
            var index = owner.Components.ToList().IndexOf(replaced) + 1;
            foreach (var element in replacement.ParseElements(replaced.Host))
            {
                var insertAt = options?.Indexer?.GetInsertIndex(owner, element) ?? -1;
                if (insertAt < 0)
                {
                    insertAt = index;
                }
                owner.InsertComponent(insertAt, element);
                index = insertAt + 1;
                foreach (var participant in owner.QueryService<IParticipateInReplacement>())
                {
                    participant.Replace(replaced, element);
                }
                if (replaced is IViewElement replacedView && element is IViewElement view)
                {
                    view.Left = replacedView.Left;
                    view.Top = replacedView.Top;
                }
                result.ElementsAdded.Add(element);
                result.PrimaryElementsAdded.Add(element);
            }
            var transferOptions = new PropertyTransferOptions(PropertyTransferReason.Replace, options);
            foreach (var destination in result.PrimaryElementsAdded.OfType<Content>().Where(replacedType.IsInstanceOfType))
            {
                replaced.TransferProperties(destination, transferOptions);
            }
            return result;
        }

        /// <summary>
        /// Transfers the properties set on this content to another: the values stored on it (attached properties),
        /// but those not to be copied.
        /// </summary>
        /// <param name="destination">The destination of the transfer.</param>
        /// <param name="options">Options controlling the transfer.</param>
        public virtual void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            foreach (var pair in StoredPropertyValues)
            {
                if ((pair.Key.GetMetadata(this).Attributes & PropertySymbolAttributes.DoNotCopy) == 0)
                {
                    destination.TrySetValue(pair.Key, pair.Value);
                }
            }
        }
    }
}
