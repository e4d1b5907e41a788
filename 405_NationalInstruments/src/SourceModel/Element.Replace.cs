using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the replacement of an element by another in its owner, which the menu item view models of part 318
    // make when an item becomes a separator or a separator an item.
    public abstract partial class Element
    {
        /// <summary>Puts another element in this element's place in its owner (the same index); the open transaction is
        /// tagged with a <see cref="ReplaceTag"/>. Nothing when the element has no owner.</summary>
        /// <param name="newElement">The element put in its place.</param>
        public void Replace(Element newElement)
        {
            var owner = Owner;
            if (owner == null || newElement == null)
            {
                return;
            }
            var transaction = TransactionManager?.ActiveCompositeTransaction;
            var index = owner.Components.ToList().IndexOf(this);
            owner.RemoveComponent(this);
            owner.InsertComponent(index, newElement);
            transaction?.AddTag(new ReplaceTag(this as Content, newElement as Content));
        }
    }

    /// <summary>
    /// Tags a transaction in which an element was replaced by another (<see cref="Element.Replace"/>).
    /// </summary>
    public class ReplaceTag : BasicTag
    {
        /// <summary>The name of the tag.</summary>
        public const string ReplaceTagName = nameof(ReplaceTag);

        /// <summary>Initializes a new instance of the <see cref="ReplaceTag"/> class.</summary>
        public ReplaceTag()
            : base(ReplaceTagName)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ReplaceTag"/> class for a replacement.</summary>
        /// <param name="oldContent">The content replaced.</param>
        /// <param name="newContent">The content put in its place.</param>
        public ReplaceTag(Content oldContent, Content newContent)
            : this()
        {
            OldContent = oldContent;
            NewContent = newContent;
        }

        /// <summary>Gets the content replaced, or null.</summary>
        public Content OldContent { get; }

        /// <summary>Gets the content put in its place, or null.</summary>
        public Content NewContent { get; }
    }
}
