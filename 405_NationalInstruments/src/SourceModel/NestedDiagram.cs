using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A diagram inside a structure.
    /// </summary>
    public abstract class NestedDiagram : Diagram
    {
        /// <summary>Gets the structure that holds the diagram.</summary>
        public Structure Structure => Owner as Structure;

        /// <summary>Gets the bounds of the diagram in its structure, where it is a view element (else empty).</summary>
        public SMRect Bounds => (this as IViewElement)?.Bounds ?? default(SMRect);

        /// <summary>Gets or sets the left of the diagram in its structure (the diagram's bounds, as <see cref="Diagram"/> keeps them).</summary>
        public float Left
        {
            get { return base.Bounds.X; }
            set { var b = base.Bounds; base.Bounds = new SMRect(value, b.Y, b.Width, b.Height); }
        }

        /// <summary>Gets or sets the top of the diagram in its structure.</summary>
        public float Top
        {
            get { return base.Bounds.Y; }
            set { var b = base.Bounds; base.Bounds = new SMRect(b.X, value, b.Width, b.Height); }
        }

        /// <summary>Gets or sets the width of the diagram.</summary>
        public float Width
        {
            get { return base.Bounds.Width; }
            set { var b = base.Bounds; base.Bounds = new SMRect(b.X, b.Y, value, b.Height); }
        }

        /// <summary>Gets or sets the height of the diagram.</summary>
        public float Height
        {
            get { return base.Bounds.Height; }
            set { var b = base.Bounds; base.Bounds = new SMRect(b.X, b.Y, b.Width, value); }
        }

        /// <summary>Gets the smallest size the diagram may have; none by default.</summary>
        public virtual SMSize MinimumSize => SMSize.Empty;

        /// <summary>Gets the position of the diagram among its structure's nested diagrams, or -1 outside a structure.</summary>
        public int Index => Structure?.NestedDiagrams.ToList().IndexOf(this) ?? -1;

        /// <summary>Gets the nested diagram after this one in its structure, or null.</summary>
        public NestedDiagram NextNestedDiagram => Index >= 0 ? Structure.NestedDiagrams.ElementAtOrDefault(Index + 1) : null;

        /// <summary>Gets the nested diagram before this one in its structure, or null.</summary>
        public NestedDiagram PreviousNestedDiagram => Index > 0 ? Structure.NestedDiagrams.ElementAtOrDefault(Index - 1) : null;

        /// <summary>Gets whether this is its structure's first nested diagram.</summary>
        public bool IsFirstNestedDiagram => Index == 0;

        /// <summary>Gets whether this is its structure's last nested diagram.</summary>
        public bool IsLastNestedDiagram => Structure != null && ReferenceEquals(Structure.NestedDiagrams.LastOrDefault(), this);

        /// <summary>
        /// Takes the bounds a <see cref="MakeSpaceHelper"/> works out for the diagram when it grows it to hold its elements
        /// and the space made: by default the diagram (where it is a view element) takes them; a diagram whose layout
        /// accounts for its elements itself may leave its bounds alone.
        /// </summary>
        /// <param name="helper">The helper making the space.</param>
        /// <param name="newBounds">The bounds worked out.</param>
        public virtual void SizeDelta(MakeSpaceHelper helper, SMRect newBounds)
        {
            if (this is IViewElement element)
            {
                element.Bounds = newBounds;
            }
        }
    }
}
