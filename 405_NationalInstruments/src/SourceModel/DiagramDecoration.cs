using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What decorates a diagram without taking part in its data flow: its texts (<see cref="DiagramText"/>: labels,
    /// comments). Written new: declared in no part of this generation; 351's and 381's compilers skip decorations, 133's
    /// conversion makes them, 212's comparison wraps them, 341 tests a diagram's content for them.
    /// </summary>
    public abstract class DiagramDecoration : Content
    {
        /// <summary>Gets or sets the bounds of the decoration on its diagram (341's document regeneration places them).</summary>
        public abstract Core.SMRect Bounds { get; set; }

        /// <summary>The bounds of the decoration as a property (written as its "Bounds" attribute).</summary>
        public static readonly PropertySymbol BoundsPropertySymbol = ExposeStaticProperty<DiagramDecoration>(
            nameof(Bounds), decoration => decoration.Bounds, (decoration, value) => decoration.Bounds = (Core.SMRect)value, Persistence.PropertySerializers.BoundsSerializer, default(Core.SMRect));

        /// <summary>The element a label names (<see cref="DiagramLabel.AttachedTo"/>) as a read-only property; null for a free decoration.</summary>
        public static readonly PropertySymbol AttachedToPropertySymbol = ExposeStaticProperty<DiagramDecoration>(
            "AttachedTo", decoration => (decoration as DiagramLabel)?.AttachedTo, null, null, null, PropertySymbolAttributes.DoNotPersist);

        private bool _visible = true;

        /// <summary>Gets or sets the decoration's own bounds (212's comparison reads and offsets them): its <see cref="Bounds"/>.</summary>
        public Core.SMRect InternalBounds
        {
            get => Bounds;
            set => Bounds = value;
        }

        /// <summary>Gets or sets whether the decoration is shown (a node's label can be hidden).</summary>
        public bool Visible
        {
            get
            {
                return _visible;
            }

            set
            {
                if (_visible != value)
                {
                    var oldValue = _visible;
                    _visible = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Visible), oldValue, value, (v, _) => _visible = v);
                }
            }
        }
    }
}
