using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;

// Written new (351's and 133's callers create the mouse events; no part held them): the event data of the mouse events, in
// the field order of the panel runtime's native event data (320's Mouse*EventNativeData after the control reference), with
// MouseDiagramEventHelpers' field names and types and the string table's field names.
namespace NationalInstruments.PanelCommon.CommonModel
{
    /// <summary>
    /// The event data of a mouse event that has no data but its control (mouse enter, mouse leave).
    /// </summary>
    public class MouseEventDataFactory : ControlEventDataFactory
    {
        /// <summary>Initializes a new instance of the <see cref="MouseEventDataFactory"/> class.</summary>
        /// <param name="eventName">The event's name.</param>
        /// <param name="controlReferenceTypeProvider">Gives the type of the control reference field.</param>
        public MouseEventDataFactory(string eventName, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : base(eventName, controlReferenceTypeProvider)
        {
        }

        /// <inheritdoc />
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
            yield break;
        }

        /// <summary>The position field (X and Y in panel coordinates).</summary>
        protected static ControlDiagramEventField CreatePositionField()
        {
            return new ControlDiagramEventField(MouseDiagramEventHelpers.PositionFieldName, LocalizedStrings.ControlEventDataPositionField, MouseDiagramEventHelpers.PositionFieldType.Value);
        }

        /// <summary>The modifiers field (double click, menu key).</summary>
        protected static ControlDiagramEventField CreateModifiersField()
        {
            return new ControlDiagramEventField(MouseDiagramEventHelpers.ModifiersFieldName, LocalizedStrings.ControlEventDataModifiersField, new[]
            {
                new ControlDiagramEventField("Double Click", LocalizedStrings.ControlEventDataDoubleClickField, SolvaNia.Boolean),
                new ControlDiagramEventField("Menu Key", LocalizedStrings.ControlEventDataMenuKeyField, SolvaNia.Boolean),
            });
        }

        /// <summary>The platform modifiers field, the same cluster as the key events' (the runtime's KeyboardEventBehaviorHelpers.GetPlatformModifiers).</summary>
        protected static ControlDiagramEventField CreatePlatformModifiersField()
        {
            return new ControlDiagramEventField("PlatformModifiers", LocalizedStrings.ControlEventDataPlatformModifiersField, new[]
            {
                new ControlDiagramEventField("Shift", LocalizedStrings.ControlEventDataShiftField, SolvaNia.Boolean),
                new ControlDiagramEventField("Ctrl", LocalizedStrings.ControlEventDataCtrlField, SolvaNia.Boolean),
                new ControlDiagramEventField("Alt", LocalizedStrings.ControlEventDataAltField, SolvaNia.Boolean),
            });
        }
    }

    /// <summary>
    /// The event data of mouse move: the position.
    /// </summary>
    public class MouseMoveEventDataFactory : MouseEventDataFactory
    {
        /// <summary>Initializes a new instance of the <see cref="MouseMoveEventDataFactory"/> class.</summary>
        /// <param name="eventName">The event's name.</param>
        /// <param name="controlReferenceTypeProvider">Gives the type of the control reference field.</param>
        public MouseMoveEventDataFactory(string eventName, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : base(eventName, controlReferenceTypeProvider)
        {
        }

        /// <inheritdoc />
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
            yield return CreatePositionField();
        }
    }

    /// <summary>
    /// The event data of mouse down and mouse up: the position, the button, the modifiers and the platform modifiers.
    /// </summary>
    public class MouseButtonEventDataFactory : MouseEventDataFactory
    {
        /// <summary>Initializes a new instance of the <see cref="MouseButtonEventDataFactory"/> class.</summary>
        /// <param name="eventName">The event's name.</param>
        /// <param name="controlReferenceTypeProvider">Gives the type of the control reference field.</param>
        public MouseButtonEventDataFactory(string eventName, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : base(eventName, controlReferenceTypeProvider)
        {
        }

        /// <inheritdoc />
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
            yield return CreatePositionField();
            yield return new ControlDiagramEventField(MouseDiagramEventHelpers.ButtonFieldName, LocalizedStrings.ControlEventDataButtonField, MouseDiagramEventHelpers.ButtonFieldType);
            yield return CreateModifiersField();
            yield return CreatePlatformModifiersField();
        }
    }

    /// <summary>
    /// The event data of the mouse down filter: mouse down's, and whether to discard the click.
    /// </summary>
    public class MouseDownFilterEventDataFactory : MouseButtonEventDataFactory
    {
        /// <summary>Initializes a new instance of the <see cref="MouseDownFilterEventDataFactory"/> class.</summary>
        /// <param name="eventName">The event's name.</param>
        /// <param name="controlReferenceTypeProvider">Gives the type of the control reference field.</param>
        public MouseDownFilterEventDataFactory(string eventName, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : base(eventName, controlReferenceTypeProvider)
        {
        }

        /// <inheritdoc />
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
            foreach (var field in base.GetEventFields(bindingBehavior))
            {
                yield return field;
            }
            yield return new ControlDiagramEventField("Discard?", NationalInstruments.PlatformFramework.Resources.LocalizedStrings.EventDataDiscardField, SolvaNia.Boolean);
        }
    }

    /// <summary>
    /// The event data of the mouse wheel: the position, the wheel's increments, its orientation (0 horizontal, 1 vertical),
    /// the buttons pressed, the modifiers and the platform modifiers.
    /// </summary>
    public class MouseWheelEventDataFactory : MouseEventDataFactory
    {
        /// <summary>Initializes a new instance of the <see cref="MouseWheelEventDataFactory"/> class.</summary>
        /// <param name="eventName">The event's name.</param>
        /// <param name="controlReferenceTypeProvider">Gives the type of the control reference field.</param>
        public MouseWheelEventDataFactory(string eventName, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : base(eventName, controlReferenceTypeProvider)
        {
        }

        /// <inheritdoc />
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
            yield return CreatePositionField();
            yield return new ControlDiagramEventField("Delta", LocalizedStrings.ControlEventDataDeltaField, SolvaNia.Int32);
            yield return new ControlDiagramEventField("Orientation", LocalizedStrings.ControlEventDataOrientationField, SolvaNia.UInt16);
            yield return new ControlDiagramEventField(MouseDiagramEventHelpers.ButtonModifiersFieldName, LocalizedStrings.ControlEventDataButtonModifiersField, new[]
            {
                new ControlDiagramEventField(MouseDiagramEventHelpers.ButtonModifiersLeftButtonFieldName, LocalizedStrings.ControlEventDataButtonModifiersLeftButtonField, SolvaNia.Boolean),
                new ControlDiagramEventField(MouseDiagramEventHelpers.ButtonModifiersMiddleButtonFieldName, LocalizedStrings.ControlEventDataButtonModifiersMiddleButtonField, SolvaNia.Boolean),
                new ControlDiagramEventField(MouseDiagramEventHelpers.ButtonModifiersRightButtonFieldName, LocalizedStrings.ControlEventDataButtonModifiersRightButtonField, SolvaNia.Boolean),
                new ControlDiagramEventField("XButton1 Button Pressed", LocalizedStrings.ControlEventDataButtonModifiersXButton1ButtonField, SolvaNia.Boolean),
                new ControlDiagramEventField("XButton2 Button Pressed", LocalizedStrings.ControlEventDataButtonModifiersXButton2ButtonField, SolvaNia.Boolean),
            });
            yield return CreateModifiersField();
            yield return CreatePlatformModifiersField();
        }
    }
}
