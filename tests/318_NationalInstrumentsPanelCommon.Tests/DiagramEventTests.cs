/*
 * Checks how panel control events build their data types. A factory, given the event's name and a
 * reference type provider, lays out the event structure's cluster as Ref Id, then the reference
 * field when the provider gives a set type, then the event's own fields. The marshalled type the
 * runtime fills drops Ref Id and carries the reference as a UInt32. TypedTestControl supplies a
 * control whose RepresentationType sets the value fields, and ProbeControlEvent wraps it so the
 * same types can be reached through an event object. Other tests cover display names, the window
 * proxy's resolved clusters, mouse event layouts and a source that is no control.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>A control of the tests whose value is of the type it is given.</summary>
    public sealed class TypedTestControl : VisualModel, IAdaptToType
    {
        /// <summary>
        /// Names the element in PanelTestDefinition's namespace, as every test element in these
        /// files does.
        /// </summary>
        public override XName XmlElementName => XName.Get("TypedTestControl", PanelTestDefinition.Namespace);

        /// <summary>
        /// The value events built on this control take their Old Value and New Value types from
        /// this property, as the Int32 control below shows.
        /// </summary>
        public ValriTor RepresentationType { get; set; }

        /// <summary>
        /// Subscriptions are accepted and discarded, so no handler is ever raised; the tests set
        /// RepresentationType before any event reads it.
        /// </summary>
        public event TypeChangeEventHandler TypeChanged
        {
            add { }
            remove { }
        }
    }

    /// <summary>
    /// A control event of the tests (the panel's own events take their names from the string table): a value change
    /// of its source, raised through the behavior it names.
    /// </summary>
    public sealed class ProbeControlEvent : ControlDiagramEvent
    {
        /// <summary>
        /// Hands the base a fixed identifier string, the number 2 and the event name Probe; the
        /// behavior name and namespace stay null unless a caller gives them.
        /// </summary>
        public ProbeControlEvent(Content eventSource, string behaviorName = null, string behaviorNamespace = null)
            : base(eventSource, "{00000000-0000-0000-0000-000000000001}", 2, "Probe", behaviorName, behaviorNamespace)
        {
        }

        /// <summary>
        /// Builds its data with the value-change factory under this event's name, so a probe's data
        /// has the value-change layout: Ref Id, an optional reference, Old Value, New Value.
        /// </summary>
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            return new ValueChangedEventDataFactory(EventName, controlReferenceTypeProvider);
        }
    }

    // The diagram events of panel controls: the data an event structure gets (an id, the reference to the control or
    // window, then the event's own fields), the layout the runtime marshals, and the names the diagram shows.
    public class DiagramEventTests
    {
        /// <summary>
        /// Binding passed to each factory call; the value-change factories take their Old Value and
        /// New Value types from it, which is why those fields come out Double.
        /// </summary>
        private static readonly PropertyBindingBehavior DoubleValue = new PropertyBindingBehavior(SolvaNia.Double);

        /// <summary>
        /// Keeps the fields' order, so the assertions check the order as well as the set of names.
        /// </summary>
        private static string[] FieldNames(ValriTor cluster) => cluster.GetFields().Select(field => field.GetName()).ToArray();

        /// <summary>
        /// Reads types in the same order as FieldNames, so the two arrays line up by index.
        /// </summary>
        private static ValriTor[] FieldTypes(ValriTor cluster) => cluster.GetFields().Select(field => field.GetDataType()).ToArray();

        [Fact]
        public void EventDataLeadsWithItsIdThenTheReferenceThenTheEventsFieldsAndTheRuntimeGetsTheReferenceAsANumber()
        {
            // With String as the reference type, the data's reference field (String) is easy to
            // tell from the marshalled one (UInt32).
            var reference = SolvaNia.String;
            var factory = new ValueChangedEventDataFactory("Value Change", new StaticControlReferenceTypeProvider("Control Reference", reference));

            // The returned type is an event type; its element type is the cluster the event
            // structure receives.
            var eventType = factory.GetEventDataType(DoubleValue);
            Assert.True(eventType.IsEvent());
            var data = eventType.GetElementType();
            Assert.Equal(new[] { "Ref Id", "Control Reference", "Old Value", "New Value" }, FieldNames(data));
            Assert.Equal(new[] { SolvaNia.UInt32, reference, SolvaNia.Double, SolvaNia.Double }, FieldTypes(data));

            // The runtime sends the control's reference number first and no event id (ValueChangedEventBehavior).
            var marshalled = factory.GetMarshalType(DoubleValue);
            // Compared with the data above, Ref Id is gone and the reference field keeps its name
            // but becomes UInt32.
            Assert.Equal(new[] { "Control Reference", "Old Value", "New Value" }, FieldNames(marshalled));
            Assert.Equal(new[] { SolvaNia.UInt32, SolvaNia.Double, SolvaNia.Double }, FieldTypes(marshalled));
        }

        [Fact]
        public void AnEventWithoutAReferenceTypeLeavesTheReferenceOutOfItsData()
        {
            // ValriTor.Unset as the reference type tells the factory there is no reference, so no
            // reference field is added.
            var factory = new UserMenuSelectionEventDataFactory("Menu Selection", new StaticControlReferenceTypeProvider("Control Reference", ValriTor.Unset));

            var data = factory.GetEventDataType(DoubleValue).GetElementType();

            // The field names come from the factory's own constants, both String; the Double
            // binding adds no value fields to a menu selection.
            Assert.Equal(new[] { "Ref Id", UserMenuSelectionEventDataFactory.ItemTagFieldName, UserMenuSelectionEventDataFactory.ItemPathFieldName }, FieldNames(data));
            Assert.Equal(new[] { SolvaNia.UInt32, SolvaNia.String, SolvaNia.String }, FieldTypes(data));
        }

        [Fact]
        public void AFieldsDisplayNameIsFoundByItsPathAndAnUnknownPathHasNone()
        {
            // Typed as the interface so the lookup goes through IControlEventDataFactory.
            IControlEventDataFactory factory = new ValueChangedEventDataFactory("Value Change", new StaticControlReferenceTypeProvider("Control Reference", SolvaNia.String));

            // A one-segment path naming a top-level field succeeds and yields the name unchanged.
            Assert.True(factory.TryGetLocalizedEventDataFieldName(new[] { "New Value" }, DoubleValue, out var name));
            Assert.Equal("New Value", name);
            // A name that is no field of the data fails.
            Assert.False(factory.TryGetLocalizedEventDataFieldName(new[] { "Timestamp" }, DoubleValue, out _));
            // A field that is no cluster has no fields below it.
            Assert.False(factory.TryGetLocalizedEventDataFieldName(new[] { "New Value", "Re" }, DoubleValue, out _));
        }

        [Fact]
        public void AWindowsEventsReferToItsProxyWhosePositionAndSizeAreClustersOfTheirEdges()
        {
            var window = WindowDiagramEventHelpers.WindowReferenceType;
            // A closed event has no fields of its own, so its data is only Ref Id and the window
            // reference.
            var factory = new ClosedEventDataFactory("Closed", new StaticControlReferenceTypeProvider("Window Reference", window));

            Assert.Equal(new[] { "Ref Id", "Window Reference" }, FieldNames(factory.GetEventDataType(DoubleValue).GetElementType()));
            Assert.True(window.IsDotNetReference());

            // The proxy's position and size carry the visual proxy's custom type ids, which the resolver turns into the
            // clusters the runtime fills.
            var resolver = new VisualProxyTypeResolver();
            // Position resolves to Left then Top, and Size to Width then Height.
            Assert.Equal(new[] { "Left", "Top" }, FieldNames(resolver.ResolveType("GObjectProxy_Position")));
            Assert.Equal(new[] { "Width", "Height" }, FieldNames(resolver.ResolveType("GObjectProxy_Size")));
            // Every field of the bounds cluster is Single.
            Assert.All(FieldTypes(resolver.ResolveType("GObjectProxy_Bounds")), type => Assert.Equal(SolvaNia.Single, type));
            // An id the resolver doesn't know yields an unset type rather than an exception.
            Assert.True(resolver.ResolveType("GObjectProxy_Color").IsUnset());
        }

        [Fact]
        public void AControlsEventCarriesTheControlsTypeAndHidesItsIdFromTheDiagram()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var control = new TypedTestControl { RepresentationType = SolvaNia.Int32 };
            // As in the layout tests, the control joins the definition inside a top-level
            // transaction of a new source file.
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () => definition.AddComponent(control));
            var valueChange = new ProbeControlEvent(control);

            // The control has no proxy of its own, so its events carry no reference to it.
            Assert.Equal(new[] { "Ref Id", "Old Value", "New Value" }, FieldNames(valueChange.EventDataType.GetElementType()));
            // The value fields follow the control's Int32 representation, not the Double binding
            // used in the factory tests.
            Assert.Equal(SolvaNia.Int32, FieldTypes(valueChange.EventDataType.GetElementType()).Last());
            // Though the data has no reference field, the marshalled type still leads with a
            // UInt32 before the two Int32 values.
            Assert.Equal(new[] { SolvaNia.UInt32, SolvaNia.Int32, SolvaNia.Int32 }, FieldTypes(valueChange.MarshalType));
            // Ref Id stays in the data but is hidden from the diagram, while the value fields are
            // shown.
            Assert.False(valueChange.ShouldExposeProperty("Ref Id"));
            Assert.True(valueChange.ShouldExposeProperty("New Value"));
            // The event resolves a field's name from its own type, with no binding argument.
            Assert.Equal("Old Value", valueChange.GetLocalizedEventDataFieldName(new[] { "Old Value" }));
        }

        [Fact]
        public void AMouseEventsDataIsTheRuntimesNativeDataAndOnlyTheFilterNodeOffersDiscard()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var control = new TypedTestControl { RepresentationType = SolvaNia.Int32 };
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () => definition.AddComponent(control));
            var wheel = new MouseWheelDiagramEvent(control);
            var filter = new MouseDownFilterDiagramEvent(control);

            // The runtime's MouseWheelEventNativeData after the control's reference number, raised as event 10.
            Assert.Equal(new[] { "Position", "Delta", "Orientation", "Button Modifiers", "Modifiers", "PlatformModifiers" }, FieldNames(wheel.MarshalType).Skip(1));
            // EventIndex holds the runtime's CommonEventIndex value cast to uint.
            Assert.Equal((uint)NationalInstruments.PanelRuntime.CommonEventIndex.MouseWheel, wheel.EventIndex);
            Assert.Equal((uint)NationalInstruments.PanelRuntime.CommonEventIndex.MouseDownFilter, filter.EventIndex);
            // Skip(1) drops the leading reference field; the filter's layout ends with Discard?.
            Assert.Equal(new[] { "Position", "Button", "Modifiers", "PlatformModifiers", "Discard?" }, FieldNames(filter.MarshalType).Skip(1));
            // Discard? is hidden from the ordinary event structure and shown only in the filter
            // node.
            Assert.False(filter.ShouldExposeProperty("Discard?"));
            Assert.True(filter.ShouldExposePropertyInFilterNode("Discard?"));
        }

        [Fact]
        public void AnEventOfSomethingOtherThanAControlMustGiveItsOwnReferenceType()
        {
            // A PanelTestDefinition is content but no control, and the probe event gives no
            // reference type of its own.
            var valueChange = new ProbeControlEvent(new PanelTestDefinition());

            // The data type is built when the property is read, so the getter throws and
            // Assert.Throws needs it wrapped in a lambda.
            Assert.Throws<InvalidOperationException>(() => valueChange.EventDataType);
        }
    }
}
