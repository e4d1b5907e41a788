/*
 * Defines the test model elements that the design tests build views from: a root definition and a
 * placeable content element. Each owns a component collection and keeps its rectangle in a
 * ViewBounds. Setting Left, Top, Width or Height rebuilds the whole rectangle from the other three
 * current values and assigns Bounds. Every such edit therefore goes through ViewBounds.Value and
 * is enlisted in the owner's transaction. Constructors use ViewBounds.Initial instead, so a
 * starting rectangle is not recorded as a change.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>A definition that is the root of a view (a diagram or a panel).</summary>
    public sealed class TestViewDefinition : Definition, IViewElement
    {
        private readonly OwnerComponentCollection _components;
        private readonly ViewBounds _bounds;

        public TestViewDefinition()
        {
            _components = new OwnerComponentCollection(this);
            _bounds = new ViewBounds(this);
        }

        public override IEnumerable<Element> Components => _components;

        public override BindingKeyword ModelDefinitionType => (BindingKeyword)"TestViewDefinition";

        public override XName XmlElementName => XName.Get("TestViewDefinition", TestDefinition.Namespace);

        public Element LogicalModel => this;

        public SMRect Bounds { get => _bounds.Value; set => _bounds.Value = value; }

        /// <summary>
        /// With Bounds (10, 10, 20, 20), setting Left to 11 assigns (11, 10, 20, 20): one recorded
        /// change of the whole rectangle, not of Left alone.
        /// </summary>
        public float Left { get => Bounds.Left; set => Bounds = new SMRect(value, Top, Width, Height); }

        public float Top { get => Bounds.Top; set => Bounds = new SMRect(Left, value, Width, Height); }

        public float Width { get => Bounds.Width; set => Bounds = new SMRect(Left, Top, value, Height); }

        public float Height { get => Bounds.Height; set => Bounds = new SMRect(Left, Top, Width, value); }

        public bool Visible => true;
    }

    /// <summary>An element placed in a view; it may hold elements of its own (a structure or a group).</summary>
    public sealed class TestViewElement : Content, IViewElement
    {
        private readonly OwnerComponentCollection _components;
        private readonly ViewBounds _bounds;

        public TestViewElement(SMRect bounds, bool visible = true)
        {
            _components = new OwnerComponentCollection(this);
            _bounds = new ViewBounds(this) { Initial = bounds };
            // Visible has no setter, so the value given here holds for the element's whole life.
            Visible = visible;
        }

        public override IEnumerable<Element> Components => _components;

        public override XName XmlElementName => XName.Get("TestViewElement", TestDefinition.Namespace);

        public Element LogicalModel => this;

        public SMRect Bounds { get => _bounds.Value; set => _bounds.Value = value; }

        public float Left { get => Bounds.Left; set => Bounds = new SMRect(value, Top, Width, Height); }

        public float Top { get => Bounds.Top; set => Bounds = new SMRect(Left, value, Width, Height); }

        public float Width { get => Bounds.Width; set => Bounds = new SMRect(Left, Top, value, Height); }

        public float Height { get => Bounds.Height; set => Bounds = new SMRect(Left, Top, Width, value); }

        public bool Visible { get; }
    }

    /// <summary>Bounds whose changes are recorded in the model's transactions.</summary>
    internal sealed class ViewBounds
    {
        private readonly Element _owner;
        private SMRect _value;

        public ViewBounds(Element owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Write-only: it sets the stored rectangle without enlisting a transaction item, so there
        /// is nothing to undo for the starting bounds.
        /// </summary>
        public SMRect Initial { set => _value = value; }

        public SMRect Value
        {
            get => _value;
            set
            {
                // Assigning an equal rectangle records nothing, so a no-op edit adds no item to
                // the transaction.
                if (_value != value)
                {
                    var old = _value;
                    _value = value;
                    // The field is stored before enlisting. The callback writes the field directly
                    // rather than through this setter, so applying an undo or redo does not record
                    // a further change.
                    _owner.TransactionRecruiter.EnlistPropertyItem(_owner, "Bounds", old, value, (v, _) => _value = v);
                }
            }
        }
    }
}
