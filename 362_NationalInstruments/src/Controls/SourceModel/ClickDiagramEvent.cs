using System;
using System.Collections.Generic;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Controls.LabVIEW.Design.Resources;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>  
    /// Model describing a Click event.  
    /// </summary>  
    public class ClickDiagramEvent : DiagramEvent, IXamlGenerableEvent
    {
        /// <summary>  
        /// Constant string Guid for the Click event  
        /// </summary>  
        public static readonly string ClickEventId = "{19DF459F-773E-4B02-B6E4-89FBF3D35888}";

        /// <summary>  
        /// Clicked FieldName string  
        /// </summary>  
        public static readonly string ClickCountFieldName = LocalizationHelpers.NotLocalized("Click Count");

        /// <summary>  
        /// XPosition FieldName string  
        /// </summary>  
        public static readonly string XPositionFieldName = LocalizationHelpers.NotLocalized("X Position");

        /// <summary>  
        /// YPosition FieldName string  
        /// </summary>  
        public static readonly string YPositionFieldName = LocalizationHelpers.NotLocalized("Y Position");

        /// <summary>  
        /// XPanelPosition FieldName string  
        /// </summary>  
        public static readonly string XPanelPositionFieldName = LocalizationHelpers.NotLocalized("X Panel Position");

        /// <summary>  
        /// YPanelPosition FieldName string  
        /// </summary>  
        public static readonly string YPanelPositionFieldName = LocalizationHelpers.NotLocalized("Y Panel Position");

        /// <summary>  
        /// The event index for the click event  
        /// </summary>  
        public static readonly uint ClickEventIndexId = 1;

        /// <summary>
        /// The runtime event carries a leading "Ref Id" field that is hidden from users by
        /// ShouldExposeProperty.
        /// </summary>
        private static Lazy<ValriTor> _clickEventType = new Lazy<ValriTor>(() =>
        {
            var builder = PFTypes.Factory.DefineCluster();
            // This name must match the literal checked in ShouldExposeProperty in both click
            // events.
            builder.DefineField(PFTypes.UInt32, "Ref Id");
            builder.DefineField(PFTypes.Int32, ClickCountFieldName);
            builder.DefineField(PFTypes.Double, XPositionFieldName);
            builder.DefineField(PFTypes.Double, YPositionFieldName);
            builder.DefineField(PFTypes.Double, XPanelPositionFieldName);
            builder.DefineField(PFTypes.Double, YPanelPositionFieldName);
            return EventDataTypes.MakeEvent(builder.CreateType(), LocalizedStrings.DiagramEvent_ClickEventName);
        });

        /// <summary>
        /// The marshal layout is the event layout without "Ref Id"; field order must stay the same
        /// as the fields after it.
        /// </summary>
        private static Lazy<ValriTor> _clickEventMarshalType = new Lazy<ValriTor>(() =>
        {
            var builder = PFTypes.Factory.DefineCluster();
            builder.DefineField(PFTypes.Int32, ClickCountFieldName);
            builder.DefineField(PFTypes.Double, XPositionFieldName);
            builder.DefineField(PFTypes.Double, YPositionFieldName);
            builder.DefineField(PFTypes.Double, XPanelPositionFieldName);
            builder.DefineField(PFTypes.Double, YPanelPositionFieldName);
            return builder.CreateType();
        });

        /// <summary>  
        /// Static element defining the ValriTorInfo for the event.  
        /// </summary>  
        public static ValriTor ClickEventType
        {
            get { return _clickEventType.Value; }
        }

        /// <summary>  
        /// Static element defining the ValriTorInfo for the event.  
        /// </summary>  
        public static ValriTor ClickEventMarshalType
        {
            get { return _clickEventMarshalType.Value; }
        }

        /// <summary>  
        /// The ClickEvent constructor  
        /// </summary>  
        /// <param name="eventSource">sets the event source type to the Control</param>  
        public ClickDiagramEvent(Content eventSource)
            : base(EventSourceType.ControlEvent, eventSource, ClickEventId, ClickEventIndexId, LocalizedStrings.DiagramEvent_ClickEventName, ClickEventType, ClickEventMarshalType)
        {
        }

        /// <summary>  
        /// Function adding the Click event to XAML  
        /// </summary>  
        /// <param name="xaml">The typeless xaml</param>  
        /// <param name="context">The XamlGenerationContext to set</param>  
        public void AddToXaml(TypelessXamlElement xaml, XamlGenerationContext context)
        {
            XamlGenerableEventHelpers.AddToXaml(this, xaml, context, "ClickEventBehavior", "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime");
        }

        /// <summary>
        /// Determines if a property should be exposed to the user.
        /// </summary>
        /// <param name="fieldName">The property to check.</param>
        /// <returns>If the property should be exposed to the user.</returns>
        public override bool ShouldExposeProperty(string fieldName)
        {
            // Hides the internal reference field from users; every other field follows the base
            // rule.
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
                // Only click count and the control-relative position are shown at first; panel
                // positions stay available on request.
                return new[] { ClickDiagramEvent.ClickCountFieldName, ClickDiagramEvent.XPositionFieldName, ClickDiagramEvent.YPositionFieldName };
            }
        }
    }
}
