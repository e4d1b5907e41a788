using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents the base event args for events raised by the ComponentEditor.
    /// </summary>
    public class ComponentEditedEventArgs : EventArgs
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ComponentEditedEventArgs()
        {
        }
    }

    /// <summary>
    /// Represents a notification about a component definition change being complete.
    /// </summary>
    public class ComponentDefinitionChangedEventArgs : ComponentEditedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentDefinitionChangedEventArgs"/> class.
        /// </summary>
        /// <param name="componentDefinition">The changed component definition.</param>
        public ComponentDefinitionChangedEventArgs(ComponentDefinition componentDefinition)
        {
            // Stored as given; a null definition is not rejected.
            ComponentDefinition = componentDefinition;
        }

        /// <summary>
        /// Gets the changed component definition.
        /// </summary>
        public ComponentDefinition ComponentDefinition { get; }
    }

    /// <summary>
    /// Base class for component editor notifications that are also triggered by the component editor.
    /// </summary>
    public class ComponentConfigurationChangedEventArgs : ComponentEditedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentConfigurationChangedEventArgs"/> class.
        /// </summary>
        /// <param name="componentConfiguration">The associated configuration.</param>
        public ComponentConfigurationChangedEventArgs(ComponentConfiguration componentConfiguration)
        {
            // Stored without a null check. Derived item-property notifications pass their
            // configuration through this constructor.
            ComponentConfiguration = componentConfiguration;
        }

        /// <summary>
        /// Gets the associated component configuration.
        /// </summary>
        public ComponentConfiguration ComponentConfiguration { get; }
    }

    /// <summary>
    /// Represents a notification about changes made to component item properties.
    /// </summary>
    public class ComponentItemPropertiesChangedEventArgs : ComponentConfigurationChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentItemPropertiesChangedEventArgs"/> class.
        /// </summary>
        /// <param name="componentConfiguration">Componen configuration.</param>
        /// <param name="componentItemProperties">The changed component item properties.</param>
        public ComponentItemPropertiesChangedEventArgs(ComponentConfiguration componentConfiguration, ComponentItemProperties componentItemProperties) : base(componentConfiguration)
        {
            // Holds only the item properties that changed; the configuration itself comes from the
            // base class.
            ComponentItemProperties = componentItemProperties;
        }

        /// <summary>
        /// Gets the changed component item properties.
        /// </summary>
        public ComponentItemProperties ComponentItemProperties { get; }
    }

    /// <summary>
    /// Represents a notification about a name change.
    /// </summary>
    public class ComponentNamedChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes an instance of the <see cref="ComponentNamedChangeEventArgs"/> class.
        /// </summary>
        /// <param name="envoy">Envoy that is changed.</param>
        /// <param name="oldName">Original name before change.</param>
        public ComponentNamedChangeEventArgs(Envoy envoy, QualifiedName oldName)
        {
            // This type derives from EventArgs directly, not from ComponentEditedEventArgs, so it
            // cannot reach a handler typed for edit notifications.
            Envoy = envoy;
            // Envoy describes the renamed object, while OldName keeps the name it had before the
            // rename.
            OldName = oldName;
        }

        /// <summary>
        /// Gets the envoy for this notification.
        /// </summary>
        public Envoy Envoy { get; }

        /// <summary>
        /// Gets the original name of the renamed object, before the rename occurred.
        /// </summary>
        public QualifiedName OldName { get; }
    }
}
