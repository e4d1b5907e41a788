using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new: the view a node is drawn in and the scale it is drawn at, its bounds and scale as properties, and its
// node terminals (the comparison's node and wireable wrappers read them).
namespace NationalInstruments.SourceModel
{
    public abstract partial class Node
    {
        /// <summary>The bounds of the node as a property (written as its "Bounds" attribute).</summary>
        public static readonly PropertySymbol BoundsPropertySymbol = ExposeStaticProperty<Node>(
            nameof(Bounds), node => node.Bounds, (node, value) => node.Bounds = (SMRect)value, Persistence.PropertySerializers.BoundsSerializer, default(SMRect));

        /// <summary>The scale of the node as a property (written with its view, not as a property of the node).</summary>
        public static readonly PropertySymbol ScalePropertySymbol = ExposeStaticProperty<Node>(
            nameof(Scale), node => node.Scale, (node, value) => node.Scale = (float)value, null, 1f, PropertySymbolAttributes.DoNotPersist);

        private float _scale = 1f;
        private ViewElementTemplate? _template;

        /// <summary>Gets or sets the scale the node is drawn at (1: its own size).</summary>
        public float Scale
        {
            get
            {
                return _scale;
            }

            set
            {
                if (_scale != value)
                {
                    var oldValue = _scale;
                    _scale = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Scale), oldValue, value, (v, _) => _scale = v);
                }
            }
        }

        /// <summary>Gets or sets the view the node is drawn in (its default view, or e.g. the list of its terminals).</summary>
        public ViewElementTemplate Template
        {
            get
            {
                return _template ?? DefaultTemplate;
            }

            set
            {
                if (Template != value)
                {
                    var oldValue = Template;
                    _template = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Template), oldValue, value, (v, _) => _template = v);
                }
            }
        }

        /// <summary>Gets the view a node is drawn in until one is set (a node drawn as the list of its terminals overrides it).</summary>
        protected virtual ViewElementTemplate DefaultTemplate => ViewElementTemplate.Default;

        /// <summary>Gets the node's own terminals (those of its border nodes or labels are not among them).</summary>
        public IEnumerable<NodeTerminal> NodeTerminals => Terminals.OfType<NodeTerminal>();
    }
}
