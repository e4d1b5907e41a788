/*
 * Defines the small model element types that the platform tests build files from. There is a
 * definition that owns components and carries a label, plain content that carries an integer, and
 * dependency content that records export-change reasons. Both properties use the same pattern: the
 * setter returns early when the value is unchanged, and otherwise stores the new value and enlists
 * an undo item with the transaction recruiter. The static factory methods carry parser and
 * definition-factory attributes, keyed by element name and namespace, so that those mechanisms can
 * create these types by name.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>A definition of the tests: a label and components.</summary>
    public sealed class TestDefinition : Definition
    {
        public const string ElementName = "TestDefinition";
        public const string Namespace = "http://tests.example/PlatformFramework";

        /// <summary>
        /// Exposes Label as a dynamic property that is serialized as a string, with an empty string
        /// as its default, matching the field's initial value.
        /// </summary>
        public static readonly PropertySymbol LabelSymbol = ExposeStaticProperty<TestDefinition>(
            "Label", d => d.Label, (d, v) => d.Label = (string)v, PropertySerializers.StringSerializer, string.Empty);

        private readonly OwnerComponentCollection _components;
        private string _label = string.Empty;

        public TestDefinition()
        {
            // The collection is created with this definition as its owner, so adding a component
            // through it sets the component's Owner.
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        /// <summary>
        /// The element name doubles as the binding keyword that identifies this definition type.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ElementName;

        public override XName XmlElementName => XName.Get(ElementName, Namespace);

        public string Label
        {
            get => _label;
            set
            {
                // Equal assignments return here and enlist nothing, so setting the same label
                // inside a transaction leaves no undo item for it.
                if (_label != value)
                {
                    var old = _label;
                    _label = value;
                    // The undo item keeps the old and new values; its setter writes the field
                    // directly, so undo and redo restore the value without running this setter and
                    // enlisting again.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Label), old, value, (v, _) => _label = v);
                }
            }
        }

        /// <summary>
        /// The parser attribute and the definition-factory attribute both register this method
        /// under the same element name.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, Namespace)]
        [ExportDefinitionFactory(ElementName)]
        public static TestDefinition Create(IElementCreateInfo info)
        {
            var definition = new TestDefinition();
            // Init applies the create info to the new definition before the factory returns it.
            definition.Init(info);
            return definition;
        }
    }

    /// <summary>Content of the tests: a number.</summary>
    public sealed class TestContent : Content
    {
        public const string ElementName = "TestContent";

        /// <summary>
        /// Exposes Value as a dynamic integer property with default 0, the field's initial value.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = ExposeStaticProperty<TestContent>(
            "Value", c => c.Value, (c, v) => c.Value = (int)v, PropertySerializers.IntegerSerializer, 0);

        private int _value;

        public override XName XmlElementName => XName.Get(ElementName, TestDefinition.Namespace);

        public int Value
        {
            get => _value;
            set
            {
                // As with Label, only a real change enlists an undo item, and its setter writes
                // the field directly.
                if (_value != value)
                {
                    var old = _value;
                    _value = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Value), old, value, (v, _) => _value = v);
                }
            }
        }

        [XmlParserFactoryMethod(ElementName, TestDefinition.Namespace)]
        public static TestContent Create(IElementCreateInfo info)
        {
            return new TestContent();
        }
    }

    /// <summary>Content that depends on an envoy by name and records the export changes it is told of.</summary>
    public sealed class TestDependent : DependencyContent
    {
        /// <summary>
        /// Reasons are appended in the order the notifications arrive; the list is never cleared.
        /// </summary>
        public List<ExportsChangeReason> Changes { get; } = new List<ExportsChangeReason>();

        /// <summary>
        /// Lets this content resolve to an envoy even when no dependency-target export is present.
        /// </summary>
        protected override bool AllowResolveToEnvoyWithoutDependencyTargetExport => true;

        public override System.Threading.Tasks.Task OnExportsChangedAsync(NationalInstruments.SourceModel.Envoys.Envoy envoy, ExportsChangedData data)
        {
            // Records only the reason and completes synchronously, so nothing is awaited by the
            // caller.
            Changes.Add(data.Reason);
            return AsyncHelpers.CompletedTask;
        }
    }
}
