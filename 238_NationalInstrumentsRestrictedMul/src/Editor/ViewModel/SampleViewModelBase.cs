/*
 * Serves as the shared base for sample node view models. It shows the node's effective sampling
 * factor as auto-scaling text, builds the icon and image from names that subclasses supply, and
 * opens a Behavior group in the configuration pane where subclasses add their own commands. At
 * construction it registers itself as an observer of the owning DspDiagramModel. It turns sampling
 * factor or token count changes into a NumberOfSamples change notification, so the text refreshes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using ViewModelBase = NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel.ViewModelBase;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Controls;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// A base view model class for all sample nodes.
    /// </summary>
    public abstract class SampleViewModelBase : NodeViewModel
    {
        /// <summary>
        /// This is the name of the NumberOfSamples property, used both to bind the text block and
        /// to raise its change notification, so it must match that property.
        /// </summary>
        private static readonly string _numberOfSamplesPropertyName = LocalizationHelpers.NotLocalized("NumberOfSamples");
        private readonly AutoScaleTextBlock _textBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleViewModelBase"/> class.
        /// </summary>
        /// <param name="node">The node of the view model.</param>
        protected SampleViewModelBase(Node node)
            : base(node)
        {
            // The text block gets margins of 8 on the left and 2 on the right. The owner's
            // Definition must be a DspDiagramModel, because the as cast yields null otherwise and
            // the AddObserver call then throws.
            _textBlock = new AutoScaleTextBlock(_numberOfSamplesPropertyName, new Thickness(8, 0, 2, 0));
            (node.Owner.Definition as DspDiagramModel).AddObserver(this);
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Sampling factor and token count changes only raise NumberOfSamples and are not
            // passed to the base handler; every other property name goes to the base handler.
            if (propertyName.Equals(SampleBase.SamplingFactorPropertyName) || propertyName.Equals(SharedPropertyNames.TokenCountPropertyName))
            {
                NotifyPropertyChanged(_numberOfSamplesPropertyName);
            }
            else
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <summary>
        /// The string representation of how many times the node in this VM resamples the input sequence.
        /// </summary>
        public string NumberOfSamples
        {
            // Invariant culture keeps the text independent of locale; for example, an effective
            // factor of 4 shows as "4".
            get { return SampleNode.EffectiveSamplingFactor.ToString(CultureInfo.InvariantCulture); }
        }

        /// <inheritdoc/>
        public override object Content
        {
            get { return _textBlock; }
        }

        /// <inheritdoc/>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                yield return ViewModelUtilities.LoadGlobalIcon(this, LocalizationHelpers.NotLocalized("/NationalInstruments.MocCommon;component/Resources/Palette/Backgrounds/PrimitiveRectangle40x20_40x40.xml"));
                // The arrow icon is loaded from NodeResources after the shared rectangle
                // background; for example, Downsample gives NodeResources/Downsample_40x40.xml.
                yield return ViewModelUtilities.LoadLocalIcon(this, LocalizationHelpers.NotLocalized("NodeResources/") + ArrowIconName);
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                return ViewModelUtilities.LoadCompositeNodeImage(this, ArrowImageName, (nodeImage) =>
                {
                    // A 4-unit top margin shifts the arrow image down within the node.
                    nodeImage.Margin = new Thickness(0, 4, 0, 0);
                });
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // Subclass commands go inside the Behavior group within the configuration
                    // pane, after the base class's command content.
                    AddAdditionalCommandContent(context);
                }
            }
        }

        /// <summary>
        /// Gets the arrow icon name.
        /// </summary>
        protected abstract string ArrowIconName { get; }

        /// <summary>
        /// Gets the arrow image name.
        /// </summary>
        protected abstract string ArrowImageName { get; }

        /// <summary>
        /// Adds additional commands to child classes.
        /// </summary>
        /// <param name="context">The command context.</param>
        protected virtual void AddAdditionalCommandContent(ICommandPresentationContext context)
        {
        }

        private SampleBase SampleNode
        {
            get { return (SampleBase)Model; }
        }
    }
}
