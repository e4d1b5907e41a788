using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;

// Written new (351's FrontPanelNativeTargetImplementation and 133's event conversion create them; no part held them): the
// mouse events of a control or panel, beside the key events (KeyDiagramEvent.cs). Each event's index is the panel runtime's
// CommonEventIndex of the event (the index its Mouse*EventBehavior raises); its behavior is that runtime class. The event
// identifiers are new in this tree (no file in it names them).
namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A mouse event of a control or panel.
    /// </summary>
    public abstract class MouseDiagramEvent : ControlDiagramEvent
    {
        private const string PanelRuntimeNamespace = "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime";

        /// <summary>Initializes a new instance of the <see cref="MouseDiagramEvent"/> class.</summary>
        /// <param name="eventSource">The control or panel.</param>
        /// <param name="eventId">The event's identifier.</param>
        /// <param name="eventIndex">The event's index (the runtime's CommonEventIndex).</param>
        /// <param name="eventName">The event's name.</param>
        /// <param name="eventBehaviorName">The runtime behavior that raises the event.</param>
        protected MouseDiagramEvent(VisualModel eventSource, string eventId, uint eventIndex, string eventName, string eventBehaviorName)
            : base(eventSource, eventId, eventIndex, eventName, eventBehaviorName, PanelRuntimeNamespace)
        {
        }

        /// <inheritdoc />
        public override string CategoryName => LocalizedStrings.MouseDiagramEvent_CategoryName;
    }

    /// <summary>A mouse button pressed over the control.</summary>
    public class MouseDownDiagramEvent : MouseDiagramEvent
    {
        /// <summary>Initializes a new instance of the <see cref="MouseDownDiagramEvent"/> class.</summary>
        /// <param name="eventSource">The control or panel.</param>
        public MouseDownDiagramEvent(VisualModel eventSource)
            : base(eventSource, "{F8228220-9B33-4F81-B096-0E8339D970B0}", 5, LocalizedStrings.MouseDownDiagramEvent_EventName, "MouseDownEventBehavior")
        {
        }

        /// <inheritdoc />
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            return new MouseButtonEventDataFactory(EventName, controlReferenceTypeProvider);
        }
    }

    /// <summary>A mouse button pressed over the control, before the control handles it (the handler may discard it).</summary>
    public class MouseDownFilterDiagramEvent : MouseDiagramEvent
    {
        /// <summary>Initializes a new instance of the <see cref="MouseDownFilterDiagramEvent"/> class.</summary>
        /// <param name="eventSource">The control or panel.</param>
        public MouseDownFilterDiagramEvent(VisualModel eventSource)
            : base(eventSource, "{3832FBA6-2A84-4BB2-9C9D-FF615085FF0A}", 11, LocalizedStrings.MouseDownFilterDiagramEvent_EventName, "MouseDownFilterEventBehavior")
        {
        }

        /// <inheritdoc />
        public override IEnumerable<string> DefaultEventFilterNodeProperties => new[] { "Discard?" };

        /// <inheritdoc />
        public override bool ShouldExposeProperty(string fieldName)
        {
            // "Discard?" shows on the filter node only, where it can cancel the click (as the key down filter's).
            return fieldName != "Discard?" && base.ShouldExposeProperty(fieldName);
        }

        /// <inheritdoc />
        public override bool ShouldExposePropertyInFilterNode(string propertyName)
        {
            return propertyName == "Discard?" || base.ShouldExposePropertyInFilterNode(propertyName);
        }

        /// <inheritdoc />
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            return new MouseDownFilterEventDataFactory(EventName, controlReferenceTypeProvider);
        }
    }

    /// <summary>A mouse button released over the control.</summary>
    public class MouseUpDiagramEvent : MouseDiagramEvent
    {
        /// <summary>Initializes a new instance of the <see cref="MouseUpDiagramEvent"/> class.</summary>
        /// <param name="eventSource">The control or panel.</param>
        public MouseUpDiagramEvent(VisualModel eventSource)
            : base(eventSource, "{63802414-3B44-4704-8B81-F22329B959D5}", 6, LocalizedStrings.MouseUpDiagramEvent_EventName, "MouseUpEventBehavior")
        {
        }

        /// <inheritdoc />
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            return new MouseButtonEventDataFactory(EventName, controlReferenceTypeProvider);
        }
    }

    /// <summary>The mouse moved over the control.</summary>
    public class MouseMoveDiagramEvent : MouseDiagramEvent
    {
        /// <summary>Initializes a new instance of the <see cref="MouseMoveDiagramEvent"/> class.</summary>
        /// <param name="eventSource">The control or panel.</param>
        public MouseMoveDiagramEvent(VisualModel eventSource)
            : base(eventSource, "{7D40A28A-624E-4E48-B33F-EF1CA1C6DAF1}", 7, LocalizedStrings.MouseMoveDiagramEvent_EventName, "MouseMoveEventBehavior")
        {
        }

        /// <inheritdoc />
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            return new MouseMoveEventDataFactory(EventName, controlReferenceTypeProvider);
        }
    }

    /// <summary>The mouse entered the control.</summary>
    public class MouseEnterDiagramEvent : MouseDiagramEvent
    {
        /// <summary>Initializes a new instance of the <see cref="MouseEnterDiagramEvent"/> class.</summary>
        /// <param name="eventSource">The control or panel.</param>
        public MouseEnterDiagramEvent(VisualModel eventSource)
            : base(eventSource, "{FFF8B04D-96E4-4D8F-A52E-3663D857642C}", 8, LocalizedStrings.MouseEnterDiagramEvent_EventName, "MouseEnterEventBehavior")
        {
        }

        /// <inheritdoc />
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            return new MouseEventDataFactory(EventName, controlReferenceTypeProvider);
        }
    }

    /// <summary>The mouse left the control.</summary>
    public class MouseLeaveDiagramEvent : MouseDiagramEvent
    {
        /// <summary>Initializes a new instance of the <see cref="MouseLeaveDiagramEvent"/> class.</summary>
        /// <param name="eventSource">The control or panel.</param>
        public MouseLeaveDiagramEvent(VisualModel eventSource)
            : base(eventSource, "{34AE0237-8895-4282-B179-1BB92CA8537B}", 9, LocalizedStrings.MouseLeaveDiagramEvent_EventName, "MouseLeaveEventBehavior")
        {
        }

        /// <inheritdoc />
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            return new MouseEventDataFactory(EventName, controlReferenceTypeProvider);
        }
    }

    /// <summary>The mouse wheel turned over the control.</summary>
    public class MouseWheelDiagramEvent : MouseDiagramEvent
    {
        /// <summary>Initializes a new instance of the <see cref="MouseWheelDiagramEvent"/> class.</summary>
        /// <param name="eventSource">The control or panel.</param>
        public MouseWheelDiagramEvent(VisualModel eventSource)
            : base(eventSource, "{DD8040C0-3203-4A7D-8E9E-F2AC6F968C3C}", 10, LocalizedStrings.MouseWheelDiagramEvent_EventName, "MouseWheelEventBehavior")
        {
        }

        /// <inheritdoc />
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            return new MouseWheelEventDataFactory(EventName, controlReferenceTypeProvider);
        }
    }
}
