using NationalInstruments.CommonModel;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    // Written new (MenuEventSupport and 133's event structure converter create it; no part declares it): the filter
    // event sent before a control's shortcut menu opens, which the handler may discard (380's behavior sends the control
    // and its discard flag). Its identifier is new and its index the next free one after the panel events' (16): neither
    // is in the tree.

    /// <summary>
    /// Diagram event for a menu about to be activated (a filter event: its data can discard the activation).
    /// </summary>
    public class MenuPreviewActivationEvent : ControlDiagramEvent
    {
        /// <summary>The event's identifier.</summary>
        public static readonly string MenuPreviewActivationEventId = "{20FD52D5-25F6-4519-838C-1ACCEE030BFE}";

        /// <summary>The event's index.</summary>
        public static readonly uint MenuPreviewActivationEventIndexId = 17;

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuPreviewActivationEvent"/> class.
        /// </summary>
        /// <param name="eventSource">The control whose menu is activated.</param>
        public MenuPreviewActivationEvent(VisualModel eventSource)
            : base(eventSource, MenuPreviewActivationEventId, MenuPreviewActivationEventIndexId,
                   LocalizedStrings.MenuEvent_MenuPreviewActivationEventName, null, null)
        {
        }

        /// <inheritdoc/>
        public override string CategoryName => LocalizedStrings.MenuDiagramEvent_CategoryName;

        /// <inheritdoc/>
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            // The event's data is its "Discard?" field, as a panel's closing filter event's.
            return new ClosingEventDataFactory(EventName, controlReferenceTypeProvider);
        }
    }
}
