using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

// Written new (declared in no file): the mapping control's contracts, as the data-logging providers' channel view models
// (371, 372) call them. The system's nodes and capabilities stand above this assembly, so they are passed as objects.
namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// The names of the nodes the user selected in a mapping control.
    /// </summary>
    public class SelectedNodesEventArgs : EventArgs
    {
        public SelectedNodesEventArgs(IList<string> selectedNodes)
        {
            SelectedNodes = selectedNodes;
        }

        public IList<string> SelectedNodes { get; }
    }

    /// <summary>
    /// Gives the names of the nodes a mapping control shows as selected.
    /// </summary>
    public delegate IList<string> GetSelectedNodesHandler();

    /// <summary>
    /// How a node the mapping control can't select is shown.
    /// </summary>
    public enum ShowAsSelectableBehavior
    {
        Hidden,
        Disabled
    }

    /// <summary>
    /// What a mapping control offers: the nodes, how many may be selected, and the texts shown when none can be.
    /// </summary>
    public class MappingControlOptions
    {
        public bool AllowMultipleSelections { get; set; }

        public string NoItemsMessage { get; set; }

        public string NoItemsMessageDescription { get; set; }

        /// <summary>The nodes offered (the system's nodes), for a host and these options.</summary>
        public Func<ICompositionHost, MappingControlOptions, IEnumerable<object>> GetNodesDelegate { get; set; }

        /// <summary>How a node the user can't select is shown, by the node's name.</summary>
        public Func<string, ShowAsSelectableBehavior> ShowAsSelectable { get; set; }

        public string NotSelectableMessage { get; set; }

        public bool ShowUndefinedSelectedChannels { get; set; }

        /// <summary>The data types a node must have to be offered.</summary>
        public IList<NationalInstruments.DataTypes.ValriTor> SupportedTypes { get; set; }

        /// <summary>The names of the nodes that are not offered.</summary>
        public ISet<string> ExcludedNodeNames { get; set; }

        /// <summary>The capabilities a node must have to be offered.</summary>
        public IEnumerable<object> RequiredCapabilities { get; set; }
    }

    /// <summary>
    /// A control that lets the user pick nodes of the system.
    /// </summary>
    public interface IMappingControl
    {
        event EventHandler<SelectedNodesEventArgs> SelectedNodesChanged;

        /// <summary>The control's visual.</summary>
        PlatformVisual Visual { get; }
    }

    /// <summary>
    /// Makes mapping controls (a shared export of the host).
    /// </summary>
    public interface IMappingControlProvider
    {
        IMappingControl CreateMappingControl(GetSelectedNodesHandler getSelectedNodes, MappingControlOptions options);
    }
}

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// Shows one mapping control for a command, under a label.
    /// </summary>
    public class SingleMappingVisualFactory : VisualFactory
    {
        private readonly IMappingControl _mappingControl;

        public SingleMappingVisualFactory(IMappingControl mappingControl)
        {
            _mappingControl = mappingControl;
        }

        public bool ForConfigurationPane { get; set; }

        public string LabelTitle { get; set; }

        protected override PlatformVisual CreateVisual()
        {
            var label = new System.Windows.Controls.Label { Content = LabelTitle };
            var panel = new System.Windows.Controls.StackPanel
            {
                Orientation = ForConfigurationPane ? System.Windows.Controls.Orientation.Vertical : System.Windows.Controls.Orientation.Horizontal
            };
            panel.Children.Add(label);
            panel.Children.Add((System.Windows.FrameworkElement)_mappingControl.Visual);
            return panel;
        }
    }
}
