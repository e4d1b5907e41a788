using System;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The base EventArgs class for component edit events.
    /// </summary>
    public class ComponentEditedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A specialized <see cref="ComponentEditedEventArgs"/> for defining event data in the <see cref="ComponentDefinition"/> has changed.
    /// </summary>
    public class ComponentDefinitionChangedEventArgs : ComponentEditedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ComponentDefinitionChangedEventArgs(ComponentDefinition componentDefinition)
        {
            // The definition is stored as passed, and the property has only a getter, so it cannot
            // be replaced after construction.
            this.ComponentDefinition = componentDefinition;
        }

        /// <summary>
        /// ComponentDefinition that was updated.
        /// </summary>
        public ComponentDefinition ComponentDefinition { get; }
    }

    /// <summary>
    /// A specialized <see cref="ComponentEditedEventArgs"/> for defining event data in the <see cref="ComponentConfiguration"/> has changed.
    /// </summary>
    public class ComponentConfigurationChangedEventArgs : ComponentEditedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ComponentConfigurationChangedEventArgs(ComponentConfiguration componentConfiguration)
        {
            // Derived event args pass the configuration through here, so every
            // configuration-related event carries the configuration it changed.
            this.ComponentConfiguration = componentConfiguration;
        }

        /// <summary>
        /// ComponentConfiguration that was updated.
        /// </summary>
        public ComponentConfiguration ComponentConfiguration { get; }
    }

    /// <summary>
    /// A specialized <see cref="ComponentConfigurationChangedEventArgs"/> for defining event data in the <see cref="ComponentItemProperties"/> has changed.
    /// </summary>
    public class ComponentItemPropertiesChangedEventArgs : ComponentConfigurationChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ComponentItemPropertiesChangedEventArgs(ComponentConfiguration componentConfiguration, ComponentItemProperties componentItemProperties)
            : base(componentConfiguration)
        {
            // Carries the item properties along with their configuration, so handlers of the base
            // configuration event also receive these events.
            this.ComponentItemProperties = componentItemProperties;
        }

        /// <summary>
        /// ComponentItemProperties that were updated.
        /// </summary>
        public ComponentItemProperties ComponentItemProperties { get; }
    }

    /// <summary>
    /// The event data for Envoy renamed event.
    /// </summary>
    public class ComponentNamedChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a ComponentNamedChangeEventArgs
        /// </summary>
        /// <param name="envoy">The source Envoy</param>
        /// <param name="oldName">The old name of the <see cref="Envoy"/>.</param>
        public ComponentNamedChangeEventArgs(Envoy envoy, QualifiedName oldName)
        {
            // This class derives from EventArgs directly, not from ComponentEditedEventArgs, so
            // handlers for component edit events do not receive renames.
            Envoy = envoy;
            // The envoy's current name is the new name; only the previous name is stored here.
            OldName = oldName;
        }

        /// <summary>
        /// An Envoy that was renamed.
        /// </summary>
        public Envoy Envoy { get; }

        /// <summary>
        /// The old name of the <see cref="Envoy"/>.
        /// </summary>
        public QualifiedName OldName { get; }
    }
}
