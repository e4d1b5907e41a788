/*
 * Defines the diagram event raised when a button is clicked. On first construction it builds two
 * cluster types lazily and hands them to the base DiagramEvent, along with a fixed identifier, an
 * index and a localized name. The event type carries "Ref Id", "Old Value" and "New Value" fields.
 * The marshal type keeps only the two Boolean values, and ShouldExposeProperty likewise hides "Ref
 * Id". AddToXaml passes a fixed behavior name and CLR namespace to the base XAML helper.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The diagram event that represents a button click
    /// </summary>
    public class ButtonClickDiagramEvent : DiagramEvent, IXamlGenerableEvent
    {
        private static readonly string _clickId = "{7F8CBED6-60B9-4A36-A53D-97A50B4FBE7E}";
        private static readonly uint _clickIndexId = 4;
        /// <summary>
        /// Built once, on the first read of Value, and shared by every instance; the order of the
        /// DefineField calls sets the cluster's field order, and MakeEvent wraps the cluster as an
        /// event type under a localized name.
        /// </summary>
        private static Lazy<ValriTor> _clickEventType = new Lazy<ValriTor>(()=>
            {
                var clickEventTypeBuilder = PFTypes.Factory.DefineCluster();
                clickEventTypeBuilder.DefineField(PFTypes.UInt32, "Ref Id");
                clickEventTypeBuilder.DefineField(PFTypes.Boolean, "Old Value");
                clickEventTypeBuilder.DefineField(PFTypes.Boolean, "New Value");
                return clickEventTypeBuilder.CreateType().MakeEvent(LocalizedStrings.ButtonClickDiagramEvent_ButtonClickEventName);
            });
        /// <summary>
        /// Same layout minus "Ref Id", and not wrapped as an event type, so the marshaled payload
        /// is just the old and new Boolean values.
        /// </summary>
        private static Lazy<ValriTor> _clickEventMarshalType = new Lazy<ValriTor>(() =>
        {
            var clickEventTypeBuilder = PFTypes.Factory.DefineCluster();
            clickEventTypeBuilder.DefineField(PFTypes.Boolean, "Old Value");
            clickEventTypeBuilder.DefineField(PFTypes.Boolean, "New Value");
            return clickEventTypeBuilder.CreateType();
        });

        /// <summary>
        /// Constructs a <see cref="ButtonClickDiagramEvent"/> from its <see cref="Content"/> source
        /// </summary>
        /// <param name="eventSource">The event source</param>
        public ButtonClickDiagramEvent(Content eventSource)
            : base(EventSourceType.Dynamic, eventSource, _clickId, _clickIndexId,
                  LocalizedStrings.DiagramEvent_ClickEventName, _clickEventType.Value, _clickEventMarshalType.Value)
        {
        }

        /// <inheritdoc />
        public override bool ShouldExposeProperty(string fieldName)
        {
            //do not expose the "Ref Id" event property
            if (fieldName == "Ref Id")
            {
                // Only the exact name "Ref Id" is hidden; every other field name falls through to
                // the base rule.
                return false;
            }

            return base.ShouldExposeProperty(fieldName);
        }

        /// <inheritdoc />
        public override IEnumerable<string> DefaultEventDataNodeProperties
        {
            get
            {
                // These are the fields placed on an event data node by default, which excludes the
                // hidden "Ref Id"; a fresh array is returned on each get.
                return new[] { "Old Value", "New Value"};
            }
        }
        /// <summary>
        /// IXamlGenerableEvent implementation
        /// </summary>
        public void AddToXaml(TypelessXamlElement xaml, XamlGenerationContext context)
        {
            this.AddToXaml(xaml, context, "ButtonClickEventBehavior", "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime");
        }
    }
}
