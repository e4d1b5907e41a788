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
        public InteractiveOperationKind Kind { get; }

        /// <summary>Gets the element the operation started on, or null when it names none.</summary>
        public Element StartElement { get; }
    }
}
