using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.LabVIEW.Design.Resources;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>  
    /// Model describing a Right Click event.  
    /// </summary>  
    public class RightClickDiagramEvent : DiagramEvent, IXamlGenerableEvent
    {
        /// <summary>  
        /// Constant string Guid for the Right Click event  
        /// </summary>  
        public static readonly string RightClickEventId = "{62D99CD0-FB04-486D-81E4-65E4FE77377E}";

        /// <summary>  
        /// The event index for the right click event  
        /// </summary>  
        public static readonly uint RightClickEventIndexId = 3;

        /// <summary>  
        /// The RightClickEvent constructor  
        /// </summary>  
        /// <param name="eventSource">sets the event source type to the Control</param>  
        public RightClickDiagramEvent(Content eventSource)
            : base(EventSourceType.ControlEvent, eventSource, RightClickEventId, RightClickEventIndexId, LocalizedStrings.DiagramEvent_RightClickEventName, ClickDiagramEvent.ClickEventType, ClickDiagramEvent.ClickEventMarshalType)
        {
        }

        /// <summary>
        /// Determines if a property should be exposed to the user.
        /// </summary>
        /// <param name="fieldName">The property to check.</param>
        /// <returns>If the property should be exposed to the user.</returns>
        public override bool ShouldExposeProperty(string fieldName)
        {
            // Same hidden field as the click event, because the data type is shared.
            if (fieldName == "Ref Id")
            {
                return false;
            }
            else
            {
                return base.ShouldExposeProperty(fieldName);
            }
        }

        /// <summary>
        /// Gets the properties to display by default when the event is displayed as a node data.
        /// </summary>
        public override IEnumerable<string> DefaultEventDataNodeProperties
        {
            get
            {
                return new[] { ClickDiagramEvent.ClickCountFieldName, ClickDiagramEvent.XPositionFieldName, ClickDiagramEvent.YPositionFieldName };
            }
        }

        /// <summary>  
        /// Function adding the Right Click event to XAML  
        /// </summary>  
        /// <param name="xaml">The typeless xaml</param>  
        /// <param name="context">The XamlGenerationContext to set</param>  
        public void AddToXaml(TypelessXamlElement xaml, XamlGenerationContext context)
        {
            // Attached through a separate runtime behavior from the click event, from the same
            // assembly.
            XamlGenerableEventHelpers.AddToXaml(this, xaml, context, "RightClickEventBehavior", "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime");
        }
    }
}
