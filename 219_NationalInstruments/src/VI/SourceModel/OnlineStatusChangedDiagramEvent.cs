using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelCommon.SourceModel;
using ControlDiagramEventField = NationalInstruments.PanelCommon.CommonModel.ControlDiagramEventField;
using NationalInstruments.SourceModel;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Diagram event raised when the online status changes.
    /// </summary>
    public class OnlineStatusChangedDiagramEvent : ControlDiagramEvent
    {
        /// <summary>
        /// Identifier passed to the base constructor for this event, alongside the index and the
        /// behavior name and namespace.
        /// </summary>
        private static readonly string _onlineStatusChangedId = "{32EC6FD2-91DA-47A6-B0AC-F41B53FC3B37}";
        /// <summary>
        /// Kept out of localization, so the event field and the default event data node property
        /// always carry the same name.
        /// </summary>
        private static readonly string ConnectedFieldName = LocalizationHelpers.NotLocalized("Connected?");

        /// <summary>
        /// The event index associated with this diagram event.
        /// </summary>
        public static readonly uint OnlineStatusChangedIndexId = 17;

        /// <inheritdoc />
        public override string CategoryName => LocalizedStrings.BrowserEvent_CategoryName;

        /// <summary>
        /// Constructs a new instance of <see cref="OnlineStatusChangedDiagramEvent"/>.
        /// </summary>
        /// <param name="eventSource">The visual model that is the source for this event.</param>
        public OnlineStatusChangedDiagramEvent(VisualModel eventSource) : base(eventSource, _onlineStatusChangedId,
            OnlineStatusChangedIndexId,
            LocalizedStrings.OnlineStatusChangedEvent_EventName,
            "OnlineStatusChangedEventBehavior",
            "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime")
        { }

        /// <inheritdoc />
        public override IEnumerable<string> DefaultEventDataNodeProperties => new[] { ConnectedFieldName };

        /// <inheritdoc />
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
            => new OnlineStatusChangedEventDataFactory(EventName, controlReferenceTypeProvider);

        /// <summary>
        /// The event data of the online status changed event.
        /// </summary>
        private sealed class OnlineStatusChangedEventDataFactory : ControlEventDataFactory
        {
            public OnlineStatusChangedEventDataFactory(string eventName, IControlReferenceTypeProvider controlReferenceTypeProvider)
                : base(eventName, controlReferenceTypeProvider)
            {
            }

            /// <inheritdoc />
            protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
            {
                // The only field is the Boolean named by ConnectedFieldName.
                // DefaultEventDataNodeProperties lists that same name, so renaming one without the
                // other leaves the default node pointing at a field that does not exist.
                yield return new ControlDiagramEventField(ConnectedFieldName, PFTypes.Boolean);
            }
        }
    }
}
