/*
 * Defines three diagram events for a control's key-down, key-down filter and key-up events. Each
 * passes the base class its own identifier, index, localized name and runtime behavior name, and
 * then builds an event data factory. The factory gets the focused-control field type from the
 * shared helper and the caller's control reference type provider. The filter variant also handles
 * a "Discard?" field: it hides the field as an ordinary property but exposes it in the filter
 * node.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// All three event classes call this helper, so the focused-control field type is built the
    /// same way for each of them.
    /// </summary>
    internal static class KeyDiagramEventHelpers
    {
        public static ValriTor GetFocusRefFieldType(ICompositionHost host)
        {
            // Key events report the focused control as a ControlProxy, converted to its ValriTor in
            // the given host.
            return DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(ControlProxy), DefaultPropertyTypeDescriber.Instance, host);
        }
    }

    public class KeyDownDiagramEvent : ControlDiagramEvent, IXamlEventGeneratorProvider
    {
        /// <summary>
        /// Each event passes the base a fixed identifier string and index; in this file the key
        /// events use indices 13, 14 and 12.
        /// </summary>
        private static readonly string KeyDownId = "{94B6052E-F732-4E5C-8A62-1B7250417314}";
        private static readonly uint KeyDownIndexId = 13;

        public override string CategoryName => LocalizedStrings.KeyDiagramEvent_CategoryName;

        /// <summary>
        /// The last two arguments name the runtime behavior class and the XAML namespace of the
        /// assembly that holds it. Among these three events, only this class implements
        /// IXamlEventGeneratorProvider.
        /// </summary>
        public KeyDownDiagramEvent(VisualModel eventSource) : base(eventSource, KeyDownId, KeyDownIndexId, LocalizedStrings.KeyDownDiagramEvent_EventName, "KeyDownEventBehavior", "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime")
        {
        }

        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            // The null-conditional passes a null host when there is no event source, instead of
            // throwing here.
            var focusRefFieldType = KeyDiagramEventHelpers.GetFocusRefFieldType(EventSource?.Host);
            return new KeyDownEventDataFactory(EventName, focusRefFieldType, controlReferenceTypeProvider);
        }
    }

    public class KeyDownFilterDiagramEvent : ControlDiagramEvent
    {
        private static readonly string KeyDownFilterId = "{D56CDB84-57B1-4F6B-9AAE-E06459A34AA5}";
        private static readonly uint KeyDownFilterIndexId = 14;

        public override string CategoryName => LocalizedStrings.KeyDiagramEvent_CategoryName;

        public KeyDownFilterDiagramEvent(VisualModel eventSource) : base(eventSource, KeyDownFilterId, KeyDownFilterIndexId, LocalizedStrings.KeyDownFilterDiagramEvent_EventName, "KeyDownFilterEventBehavior", "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime")
        {
        }

        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            var focusRefFieldType = KeyDiagramEventHelpers.GetFocusRefFieldType(EventSource?.Host);
            return new KeyDownFilterEventDataFactory(EventName, focusRefFieldType, controlReferenceTypeProvider);
        }

        public override bool ShouldExposeProperty(string fieldName)
        {
            // "Discard?" is hidden as an ordinary property whatever the base decides; every other
            // field follows the base rule.
            return fieldName != "Discard?" && base.ShouldExposeProperty(fieldName);
        }

        public override IEnumerable<string> DefaultEventFilterNodeProperties
        {
            // A filter node for this event shows "Discard?" by default.
            get { return new string[] { "Discard?" }; }
        }

        public override bool ShouldExposePropertyInFilterNode(string propertyName)
        {
            // This check runs before the base rule, so "Discard?" is always offered in the filter
            // node even though ShouldExposeProperty hides it.
            if (propertyName == "Discard?")
            {
                return true;
            }
            return base.ShouldExposePropertyInFilterNode(propertyName);
        }
    }

    public class KeyUpDiagramEvent : ControlDiagramEvent
    {
        private static readonly string KeyUpId = "{FAF17DBC-AD85-4D29-BD61-6E04BA8C2F64}";
        private static readonly uint KeyUpIndexId = 12;

        public override string CategoryName => LocalizedStrings.KeyDiagramEvent_CategoryName;

        public KeyUpDiagramEvent(VisualModel eventSource) :
            base(eventSource, KeyUpId, KeyUpIndexId, LocalizedStrings.KeyUpDiagramEvent_EventName, "KeyUpEventBehavior", "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime")
        {
        }

        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            var focusRefFieldType = KeyDiagramEventHelpers.GetFocusRefFieldType(EventSource?.Host);
            return new KeyUpEventDataFactory(EventName, focusRefFieldType, controlReferenceTypeProvider);
        }
    }
}
