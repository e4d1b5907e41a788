using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Resources;

namespace NationalInstruments.PanelCommon.CommonModel
{
    /// <summary>
    /// Provides information about the key events of a control: the key (its character, virtual key and scan code), the
    /// modifier keys held, and the control that has the focus, which the runtime marshals as its control reference.
    /// </summary>
    public abstract class KeyEventDataFactory : ControlEventDataFactory
    {
        private readonly ValriTor _focusRefFieldType;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyEventDataFactory"/> class.
        /// </summary>
        /// <param name="eventName">The name of the event</param>
        /// <param name="focusRefFieldType">The type of the reference to the control that has the focus.</param>
        /// <param name="controlReferenceTypeProvider">Provides the type for the control that is combined with this event data</param>
        protected KeyEventDataFactory(string eventName, ValriTor focusRefFieldType, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : base(eventName, controlReferenceTypeProvider)
        {
            _focusRefFieldType = focusRefFieldType;
        }

        /// <inheritdoc/>
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
            yield return new ControlDiagramEventField("Char", LocalizedStrings.ControlEventDataCharField, SolvaNia.UInt16);
            yield return new ControlDiagramEventField("Virtual Key", LocalizedStrings.ControlEventDataVirtualKeyField, SolvaNia.UInt16);
            yield return new ControlDiagramEventField("Scan Code", LocalizedStrings.ControlEventDataScanCodeField, SolvaNia.Int32);
            yield return new ControlDiagramEventField("Modifiers", LocalizedStrings.ControlEventDataModifiersField, new[]
            {
                new ControlDiagramEventField("Shift", LocalizedStrings.ControlEventDataShiftField, SolvaNia.Boolean),
                new ControlDiagramEventField("Menu Key", LocalizedStrings.ControlEventDataMenuKeyField, SolvaNia.Boolean),
            });
            // The same cluster as the runtime's KeyboardEventBehaviorHelpers.GetPlatformModifiers.
            yield return new ControlDiagramEventField("PlatformModifiers", LocalizedStrings.ControlEventDataPlatformModifiersField, new[]
            {
                new ControlDiagramEventField("Shift", LocalizedStrings.ControlEventDataShiftField, SolvaNia.Boolean),
                new ControlDiagramEventField("Ctrl", LocalizedStrings.ControlEventDataCtrlField, SolvaNia.Boolean),
                new ControlDiagramEventField("Alt", LocalizedStrings.ControlEventDataAltField, SolvaNia.Boolean),
            });
            yield return new ControlDiagramEventField("FocusRef", LocalizedStrings.ControlEventDataFocusRefField, _focusRefFieldType, SolvaNia.UInt32);
        }
    }

    /// <summary>Provides information about the key up event of a control.</summary>
    public class KeyUpEventDataFactory : KeyEventDataFactory
    {
        /// <summary>Initializes a new instance of the <see cref="KeyUpEventDataFactory"/> class.</summary>
        public KeyUpEventDataFactory(string eventName, ValriTor focusRefFieldType, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : base(eventName, focusRefFieldType, controlReferenceTypeProvider)
        {
        }
    }

    /// <summary>Provides information about the key down event of a control, which tells whether the key repeats.</summary>
    public class KeyDownEventDataFactory : KeyEventDataFactory
    {
        /// <summary>Initializes a new instance of the <see cref="KeyDownEventDataFactory"/> class.</summary>
        public KeyDownEventDataFactory(string eventName, ValriTor focusRefFieldType, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : base(eventName, focusRefFieldType, controlReferenceTypeProvider)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
            foreach (var field in base.GetEventFields(bindingBehavior))
            {
                yield return field;
            }
            yield return new ControlDiagramEventField("Is Repeat", LocalizedStrings.ControlEventDataIsRepeatField, SolvaNia.Boolean);
        }
    }

    /// <summary>
    /// Provides information about the key down filter event of a control: the key down event's data and the Discard?
    /// field, with which the diagram cancels the key press.
    /// </summary>
    public class KeyDownFilterEventDataFactory : KeyDownEventDataFactory
    {
        /// <summary>Initializes a new instance of the <see cref="KeyDownFilterEventDataFactory"/> class.</summary>
        public KeyDownFilterEventDataFactory(string eventName, ValriTor focusRefFieldType, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : base(eventName, focusRefFieldType, controlReferenceTypeProvider)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
            foreach (var field in base.GetEventFields(bindingBehavior))
            {
                yield return field;
            }
            yield return new ControlDiagramEventField("Discard?", NationalInstruments.PlatformFramework.Resources.LocalizedStrings.EventDataDiscardField, SolvaNia.Boolean);
        }
    }
}
