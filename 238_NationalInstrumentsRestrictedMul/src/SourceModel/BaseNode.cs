using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Base class for nodes.
    /// </summary>
    public abstract class BaseNode : Node, INotifyPropertyChanged, ITerminalContextMenuNode
    {
        #region Construction

        #region Protected
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseNode"/> class.
        /// </summary>
        protected BaseNode()
        {
        }
        #endregion

        #endregion
        #region Property Notification

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event for the given property.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        public void NotifyObservers(string propertyName)
        {
            // Public entry point for outside code; it goes through the virtual OnPropertyChanged
            // so derived overrides also see notifications raised from outside.
            OnPropertyChanged(propertyName);
        }

        #endregion
        #region Protected methods

        /// <summary>
        /// Called when a property has changed. This is used to ensure the UI is up to date.
        /// Do not use _propertySymbol from within this class, derived classes should use this method for property changes too.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers this is a no-op, so nodes can notify before any view is
            // attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// If the component is a ConfigurableTerminal, deletes the existing terminal of this node with the same ID.
        /// </summary>
        /// <param name="component">The component.</param>
        protected void DeleteExistingConfigurableTerminal(Element component)
        {
            ConfigurableTerminal terminal = component as ConfigurableTerminal;
            // Find an existing configurable terminal with the same TerminalIdentifier, and delete it.
            if (terminal != null)
            {
                // Deletes at most one terminal, the first whose identifier matches. A component
                // that is not a ConfigurableTerminal leaves Components untouched.
                Components.OfType<ConfigurableTerminal>().FirstOrDefault(t => t.TerminalIdentifier == terminal.TerminalIdentifier)?.Delete();
            }
        }
     
        /// <summary>
        /// Updates the terminal reference to the correct instance and updates the owning diagram.
        /// </summary>
        /// <param name="component">Element in the DSP diagram to update your reference to. It is required that Branch implements
        /// INotifyPropertyChanged and TerminalIdentifier.</param>
        /// <param name="terminalReference">Your reference to the terminal object in your element.</param>
        protected void UpdateConfigurableTerminalReference(Element component, 
            ref ConfigurableTerminal terminalReference)
        {
            ConfigurableTerminal myTerminal = component as ConfigurableTerminal;
            // terminalReference is dereferenced, so it must not be null once component is a
            // ConfigurableTerminal. Only a matching identifier rebinds it, so other terminals on
            // the same node do not overwrite this reference.
            if (myTerminal != null && myTerminal.TerminalIdentifier == terminalReference.TerminalIdentifier)
            {
                terminalReference = myTerminal;

                UpdateOwner(component);
            }
        }

        /// <summary>
        /// Updates the data initialization reference, taking into consideration DMA Writes and Single-Sample Messages.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="dataInitializationReference"></param>
        protected void UpdateDataInitializationReference(Element component,
            ref IDataInitialization dataInitializationReference)
        {
            // There is no identifier check here: any IDataInitialization component replaces the
            // reference, so the last one passed in wins.
            IDataInitialization dataInitialization = component as IDataInitialization;
            if (dataInitialization != null)
            {
                dataInitializationReference = dataInitialization;
                UpdateOwner(component);
            }
        }

        private void UpdateOwner(Element component)
        {
            // Insertion is re-run only when Owner is null, so a component that already has an
            // owner is not inserted a second time.
            if (component.Owner == null)
            {
                // for whatever reason, the component gets back to MembersChanged without an owner. This is bad, as we need
                // the owner to compile the code. A better fix would be to address this at a lower level so all the corner cases
                // are covered
                OnComponentInserted(component);
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Helper method for component editors to get properties.
        /// </summary>
        /// <param name="definition">Definition container the parameters are in</param>
        /// <returns><see cref="IFixedPointParameters"/> object</returns>
        public static IFixedPointParameters GetFixedPointParametersFromDefinition(Definition definition)
        {
            // A null or non-function definition, or one without parameters, yields
            // FixedPointParameters.Defaults, so callers never receive null.
            var functionDefinition = definition as FunctionDefinition;
            return functionDefinition != null && functionDefinition.FixedPointParameters != null
                ? functionDefinition.FixedPointParameters
                : FixedPointParameters.Defaults;
        }
        /// <summary>
        /// Creates the help Id for specific element kind
        /// </summary>
        public static string ConstructHelpIdWithHelpKind(Element element, string helpKind)
        {
            if (element.XmlElementName == null)
            {
                //The element xmlElementName could be null in case of PolymorphicNode like Delay. 
                //It will instead have SpecificKind from the derived classes. 
                return null;
            }
            // For example, DomainName "NI.LabVIEW.VI" with helpKind "FeedbackNode.Right.NoEnable"
            // gives "NI.LabVIEW.VI:FeedbackNode.Right.NoEnable".
            string productPrefix = element.DomainName;
            string parentKind = productPrefix + ":" + helpKind;
            return parentKind;
        }

        #endregion

        #region Implementation of ITerminalContextMenuNode

        /// <summary>
        /// Lets the BaseElement know that ITerminalContextMenuNode is implemented and indicates that the element implements
        /// EnumerateTerminalContextMenuCommands.
        /// </summary>
        /// <param name="terminal">The terminal the context menu is to be displayed for.</param>
        /// <returns>Provides custom commands to a terminal's context menu.</returns>
        public virtual IEnumerable<ICommandEx> EnumerateTerminalContextMenuCommands(Terminal terminal)
        {
            // By default no extra commands are added; derived nodes override this to add their
            // own.
            return Enumerable.Empty<ICommandEx>();
        }

        #endregion

        #region Event

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public API

        /// <summary>
        /// Gets the enclosing DSP diagram model.
        /// </summary>
        /// <value>
        /// The enclosing DSP diagram model.
        /// </value>
        public DspDiagramModel DspDiagramModel => Definition as DspDiagramModel;
        #endregion Public API

        /// <summary>
        /// Gets the properties that express the node's ports.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<BaseNode>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Dictionary of default values for terminals. Derived nodes will override this property to override the default values of specific terminals.
        /// </summary>
        protected virtual IDictionary<string, object> TerminalDefaultValues => new Dictionary<string, object>();

        /// <summary>
        /// Gets the default value for a <see cref="WireableTerminal"/> 
        /// </summary>
        /// <param name="terminal">
        /// <see cref="WireableTerminal"/> whose default value is being requested.
        /// </param>
        /// <returns>
        /// The default value from <see cref="TerminalDefaultValues"/> for this terminal,
        /// or the base implementation's default value.
        /// </returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Terminals missing from the derived dictionary fall back to the base default. In the
            // base, the property builds a new empty dictionary on every read.
            if (!TerminalDefaultValues.ContainsKey(terminal.TerminalIdentifier))
            {
                return base.GetDefaultValueForTerminal(terminal);
            }
            return TerminalDefaultValues[terminal.TerminalIdentifier];
        }

        /// <summary>
        /// Sets the geometry appropriate for the current ViewElementTemplate.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence. A bounds-only hint rearranges list-view outputs
            // and leaves Width, Height and the icon hotspots alone.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    SetListViewGeometry();
                }
            }
            else if (hints.HasBoundsHint())
            {
              ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the proper width, height, and hotspot positions for this element when in IconView mode.
        /// </summary>
        protected virtual void SetIconViewGeometry()
        {
            Width = IconViewWidth;
            Height = IconViewHeight;
            // The index counts only wireable terminals, so a non-wireable terminal takes no
            // hotspot slot.
            InputTerminals.OfType<WireableTerminal>().ForEach((terminal, i) => terminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(IconViewTerminalSize, (uint)i));
            // Output hotspots depend on Width, so Width must be assigned before this line.
            OutputTerminals.OfType<WireableTerminal>().ForEach((terminal, i) => terminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(IconViewTerminalSize, Width, (uint)i));
        }

        /// <summary>
        /// Gets the terminal size for the terminal hotspots.
        /// This will also vertically shrink the icon to make the terminals closer.
        /// </summary>
        protected virtual TerminalSize IconViewTerminalSize => TerminalSize.Normal;

        /// <summary>
        /// Gets the width of the node in IconView mode.
        /// </summary>
        protected virtual float IconViewWidth => 25;

        /// <summary>
        /// Gets the height of the node in IconView mode.
        /// </summary>
        protected virtual float IconViewHeight
        {
            get
            {
                // Example: 3 inputs and 1 output give HeightForTerminalSize(size) * 3. With no
                // wireable terminals the product is 0, so IconViewMinimumHeight (20 by default)
                // applies.
                var numberOfInputs = InputTerminals.OfType<WireableTerminal>().Count();
                var numberOfOutputs = OutputTerminals.OfType<WireableTerminal>().Count();
                var iconViewHeight =
                    TerminalHotspots.HeightForTerminalSize(IconViewTerminalSize) * Math.Max(numberOfInputs, numberOfOutputs);
                return Math.Max(iconViewHeight, IconViewMinimumHeight);
            }
        }

        /// <summary>
        /// Gets the minimum height of the node in IconView mode.
        /// </summary>
        protected virtual float IconViewMinimumHeight => 20;

        /// <summary>
        /// Sets the proper width, height, and hotspot positions for this element when in ListView mode.
        /// </summary>
        protected virtual void SetListViewGeometry()
        {
            ArrangeListView();
        }
    }
}
