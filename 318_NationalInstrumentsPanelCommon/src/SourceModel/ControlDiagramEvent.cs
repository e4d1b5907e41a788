using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A diagram event on a control.
    /// </summary>
    public abstract class ControlDiagramEvent : DiagramEvent, IXamlEventGeneratorProvider
    {
        private readonly string _eventBehaviorName;
        private readonly string _eventBehaviorNamespace;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventSource">The event source.</param>
        /// <param name="eventId">The event id.</param>
        /// <param name="eventIndex">The event index.</param>
        /// <param name="eventName">The event name.</param>
        /// <param name="eventBehaviorName">The event behavior name, or null.</param>
        /// <param name="eventBehaviorNamespace">The event behavior namespace, or null.</param>
        protected ControlDiagramEvent(Content eventSource, string eventId, uint eventIndex, string eventName, string eventBehaviorName, string eventBehaviorNamespace)
            : base(EventSourceType.Control, eventSource, eventId, eventIndex, eventName)
        {
            _eventBehaviorName = eventBehaviorName;
            _eventBehaviorNamespace = eventBehaviorNamespace;
        }

        /// <summary>
        /// Creates the control event data factory for this event.
        /// </summary>
        /// <returns>The control event data factory.</returns>
        protected abstract IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider);

        /// <summary>
        /// Gets the control event data factory for this event.
        /// </summary>
        public IControlEventDataFactory ControlEventDataFactory
        {
            get
            {
                // A new provider and factory are created on every access, so callers should reuse
                // the result inside a loop.
                var controlReferenceTypeProvider = CreateControlReferenceTypeProvider();
                return CreateControlEventDataFactory(controlReferenceTypeProvider);
            }
        }

        /// <summary>
        /// Create an instance of <see cref="IControlReferenceTypeProvider"/> to use for creating events.
        /// </summary>
        /// <remarks>
        /// This uses the UIModel from <see cref="DiagramEvent.EventSource"/> to create the provider.
        /// Override this method if the event source is not a <see cref="UIModel"/> or if the type provider
        /// needs to do anything special.
        /// </remarks>
        /// <returns>An instance of an <see cref="IControlReferenceTypeProvider"></see>.</returns>
        /// <exception>Throws an <see cref="InvalidOperationException"/> if <see cref="DiagramEvent.EventSource"/> is not a <see cref="UIModel"/></exception>
        protected virtual IControlReferenceTypeProvider CreateControlReferenceTypeProvider()
        {
            if (!(EventSource is UIModel control))
            {
                // Subclasses whose source is not a UIModel must override this; otherwise the event
                // data and marshal types throw.
                throw new InvalidOperationException("Diagram events for non-UIModels should provide their own control reference type provider.");
            }
            return new ControlReferenceTypeProvider(control);
        }

        /// <summary>
        /// Gets the event data type.
        /// </summary>
        public override ValriTor EventDataType
        {
            get
            {
                // Rebuilt on every read; nothing is cached.
                var type = CreateEventType();
                return type;
            }
        }

        /// <summary>
        /// Gets the marshal type.
        /// </summary>
        public override ValriTor MarshalType
        {
            get
            {
                var type = CreateMarshalType();
                return type;
            }
        }

        /// <summary>
        /// Does this event expose the property with the specified field name.
        /// </summary>
        /// <param name="fieldName">The field name.</param>
        /// <returns>True if this event should expose the property with the specified field name.</returns>
        public override bool ShouldExposeProperty(string fieldName)
        {
            // The internal reference id field is hidden from users; all other fields follow the
            // base rule.
            if (fieldName == "Ref Id")
            {
                return false;
            }

            return base.ShouldExposeProperty(fieldName);
        }

        /// <summary>
        /// Adds the XAML for this diagram event to the specified XAML element.
        /// </summary>
        /// <param name="xaml">The XAML element.</param>
        /// <param name="context">The XAML generation context.</param>
        public void AddToXaml(TypelessXamlElement xaml, XamlGenerationContext context)
        {
            // The XAML event is emitted only when both the behavior name and the namespace were
            // given; otherwise nothing is added.
            if (_eventBehaviorName != null && _eventBehaviorNamespace != null)
            {
                XamlGenerableEventHelpers.AddToXaml(this, xaml, context, _eventBehaviorName, _eventBehaviorNamespace);
            }
        }

        /// <summary>
        /// Gets the localized event data field name at the specified field path.
        /// </summary>
        /// <param name="fieldPath">The event data field path.</param>
        /// <returns>The localized field name.</returns>
        public override string GetLocalizedEventDataFieldName(IEnumerable<string> fieldPath)
        {
            // These three single-segment reference fields are localized here first; deeper paths
            // go to the factory and then to the base.
            if (fieldPath.Count() == 1)
            {
                switch (fieldPath.First())
                {
                    case "Panel Reference":
                        return LocalizedStrings.ControlEventDataPanelReferenceField;
                    case "Control Reference":
                        return LocalizedStrings.ControlEventDataControlReferenceField;
                    case "Window Reference":
                        return LocalizedStrings.ControlEventDataWindowReferenceField;
                    default:
                        break;
                }
            }

            var control = EventSource as UIModel;
            // A source that is not a UIModel falls back to ValriTor.Unset, but the
            // ControlEventDataFactory getter can still throw for such sources unless the provider
            // is overridden.
            var type = control?.GetControlTypeWithTypeDefinition() ?? ValriTor.Unset;
            var behavior = new PropertyBindingBehavior(type);
            if (ControlEventDataFactory.TryGetLocalizedEventDataFieldName(fieldPath, behavior, out var localizedName))
            {
                return localizedName;
            }

            return base.GetLocalizedEventDataFieldName(fieldPath);
        }

        private ValriTor CreateEventType()
        {
            var control = EventSource as UIModel;
            var type = control?.GetControlTypeWithTypeDefinition() ?? ValriTor.Unset;
            var behavior = new PropertyBindingBehavior(type);
            return ControlEventDataFactory.GetEventDataType(behavior);
        }

        private ValriTor CreateMarshalType()
        {
            var control = EventSource as UIModel;
            var type = control?.GetControlTypeWithTypeDefinition() ?? ValriTor.Unset;
            var behavior = new PropertyBindingBehavior(type);
            return ControlEventDataFactory.GetMarshalType(behavior);
        }

    }
}
