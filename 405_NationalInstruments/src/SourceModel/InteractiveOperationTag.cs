using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part of this generation; 405's interactive auto layout and 341's rules read it): the
    // tag of the interactive transaction a designer begins, naming the kind of the operation.

    /// <summary>
    /// Tags an interactive transaction of a designer with the kind of the operation (a drag, a keyboard move, a drop
    /// from the palette).
    /// </summary>
    public class InteractiveOperationTag : BasicTag
    {
        /// <summary>Initializes a new instance of the <see cref="InteractiveOperationTag"/> class.</summary>
        /// <param name="kind">The kind of the operation.</param>
        public InteractiveOperationTag(InteractiveOperationKind kind)
            : base(nameof(InteractiveOperationTag))
        {
            Kind = kind;
        }

        /// <summary>Initializes a new instance of the <see cref="InteractiveOperationTag"/> class for an operation started on an
        /// element (a frame's separator dragged: the frame).</summary>
        /// <param name="kind">The kind of the operation.</param>
        /// <param name="startElement">The element the operation started on.</param>
        public InteractiveOperationTag(InteractiveOperationKind kind, Element startElement)
            : this(kind)
        {
            StartElement = startElement;
        }

        /// <summary>Gets the kind of the operation.</summary>
        public InteractiveOperationKind Kind { get; internal set; }

        /// <summary>Gets the element the operation started on, or null when it names none.</summary>
        public Element StartElement { get; }
    }

    /// <summary>
    /// Tags an open transaction with the kind of its interactive operation.
    /// </summary>
    public static class InteractiveOperationTagExtensions
    {
        /// <summary>
        /// Sets the kind of the transaction's operation: the kind of its <see cref="InteractiveOperationTag"/> when it has one,
        /// else a new tag of the kind.
        /// </summary>
        /// <param name="transaction">The open transaction.</param>
        /// <param name="kind">The kind of the operation.</param>
        public static void AddOrUpdateInteractiveOperationTag(this IActiveTransaction transaction, InteractiveOperationKind kind)
        {
            var tag = transaction.GetTag<InteractiveOperationTag>().FirstOrDefault();
            if (tag != null)
            {
                tag.Kind = kind;
            }
            else
            {
                transaction.AddTag(new InteractiveOperationTag(kind));
            }
        }
    }
}
