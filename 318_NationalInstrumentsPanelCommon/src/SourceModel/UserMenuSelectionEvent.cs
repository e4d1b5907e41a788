using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelCommon.Resources;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Diagram event for UserMenuSelectionEvent
    /// </summary>
    public class UserMenuSelectionEvent : ControlDiagramEvent
    {
        /// <summary>
        /// This identifier and index identify the event, so changing either breaks existing
        /// registrations for it.
        /// </summary>
        public static readonly string UserMenuSelectionEventId = "{BD542FDD-6EE6-488A-B20A-099ECFF515B1}";
        public static readonly uint UserMenuSelectionEventIndexId = 1;

        /// <summary>
        /// Category Name
        /// </summary>
        public override string CategoryName
        {
            get { return LocalizedStrings.MenuDiagramEvent_CategoryName; }
        }

        /// <summary>
        /// UserMenuSelectionEvent constructor
        /// </summary>
        /// <param name="eventSource"></param>
        public UserMenuSelectionEvent(VisualModel eventSource)
            : base(eventSource,
                   UserMenuSelectionEventId,
                   UserMenuSelectionEventIndexId,                                  
                   LocalizedStrings.MenuEvent_UserMenuSelectionEventName,
                   null,
                   null)
        {
        }

        #region Overridden Methods

        /// <summary>
        /// Creates Control Event Data Factory
        /// </summary>
        /// <param name="controlReferenceTypeProvider">Control reference type provider.</param>
        /// <returns>Event data factory</returns>
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            return new UserMenuSelectionEventDataFactory(EventName, controlReferenceTypeProvider);
        }

        /// <summary>
        /// Gets the property names to be serialized as default.
        /// </summary>
        public override IEnumerable<string> DefaultEventDataNodeProperties
        {
            // Only the item tag field is placed on a new event data node by default.
            get
            {
                yield return UserMenuSelectionEventDataFactory.ItemTagFieldName;
            }
        }

        #endregion
    }
}
