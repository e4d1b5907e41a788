using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A comment on a diagram that is attached to a wire. When its wire leaves the diagram the comment is detached
    /// (<see cref="HasDetached"/>) and taken off the diagram; the language's rules may put a free comment with its text in
    /// its place (309's MocCommonBatchRule). Written new: declared in no part of this generation (206's export cache
    /// registers its parser factory "WireComment" of the platform framework namespace; 212, 238, 309, 341, 351 name it).
    /// </summary>
    public class WireComment : DiagramText
    {
        /// <summary>The XML name of a wire comment.</summary>
        public const string ElementName = "WireComment";

        /// <summary>The property of the comment's text (the text of <see cref="DiagramText"/>).</summary>
        public static readonly PropertySymbol TextPropertySymbol = ContentPropertySymbol;

        /// <summary>The wire the comment is attached to, written by the wire's identifier.</summary>
        public static readonly PropertySymbol AttachedWirePropertySymbol = ExposeStaticProperty<WireComment>(
            nameof(AttachedWire), comment => comment.AttachedWire, (comment, value) => comment.AttachedWire = (Wire)value, PropertySerializers.NonObservingIdentifierReferenceSerializer, null);

        private Wire _attachedWire;
        private bool _hasDetached;

        /// <summary>Initializes a new instance; use <see cref="Create"/>.</summary>
        protected WireComment()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>Creates a wire comment.</summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The comment.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static WireComment Create(IElementCreateInfo info)
        {
            var comment = new WireComment();
            comment.Initialize(info);
            return comment;
        }

        /// <summary>Gets or sets the wire the comment is attached to.</summary>
        public Wire AttachedWire
        {
            get
            {
                return _attachedWire;
            }

            set
            {
                if (_attachedWire != value)
                {
                    var oldValue = _attachedWire;
                    _attachedWire = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(AttachedWire), oldValue, value, (v, _) => _attachedWire = v);
                    RaisePropertyChanged(nameof(AttachedWire));
                }
            }
        }

        /// <summary>Gets a value indicating whether the comment was detached from its wire (its wire left the diagram).</summary>
        public bool HasDetached
        {
            get
            {
                return _hasDetached;
            }

            private set
            {
                if (_hasDetached != value)
                {
                    var oldValue = _hasDetached;
                    _hasDetached = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(HasDetached), oldValue, value, (v, _) => _hasDetached = v);
                }
            }
        }

        /// <summary>
        /// Detaches the comment from its wire and takes it off its diagram (the wiring rule does so when the wire leaves the
        /// diagram).
        /// </summary>
        public void Detach()
        {
            HasDetached = true;
            if (Owner is Diagram)
            {
                Delete();
            }
        }
    }
}
