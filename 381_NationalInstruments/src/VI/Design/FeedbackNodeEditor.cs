using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted.LabVIEW.VI.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.CommonModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Resources;
using NationalInstruments.LabVIEW.VI.Designer.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a view-model that provides custom view-logic to a <see cref="FeedbackNode"/>.
    /// </summary>
    public class FeedbackNodeEditor : NodeViewModel
    {
        /// <summary>
        /// Constructs a <see cref="FeedbackNodeEditor"/> with the given source model.
        /// </summary>
        /// <param name="model">The source model. A <see cref="FeedbackNode"/>.</param>
        public FeedbackNodeEditor(FeedbackNode model) : base(model)
        {
        }

        #region Model Properties

        /// <summary>
        /// Gets the underlying <see cref="FeedbackNode"/>.
        /// </summary>
        private FeedbackNode FeedbackNode
        {
            get { return (FeedbackNode)Model; }
        }

        #region DelayCount (not in MOC)

        /// <summary>
        /// Gets or sets the number of times that a feedback node delays (or propagates) data transfer
        /// <note type="note">This is a design-time property.</note>
        /// </summary>
        public int DelayCount
        {
            get
            {
                return FeedbackNode.DelayCount;
            }
            set
            {
                // Every change goes through its own committed transaction so it can be undone; the
                // display string is raised here because the text block binds to DelayCountDisplay,
                // not DelayCount.
                using (var transaction = TransactionManager.BeginTransaction("DelayCount"))
                {
                    FeedbackNode.DelayCount = value;
                    transaction.Commit();
                }
                NotifyPropertyChanged("DelayCountDisplay");
            }
        }

        #endregion

        #region DelayCountDisplay (not in MOC)

        /// <summary>
        /// Gets a string that represents the number of times that a feedback node delays (or propagates) data transfer.
        /// For more information, see <see cref="FeedbackNode.DelayCount"/>.
        /// <note type="note">This is a design-time property.</note>
        /// </summary>
        public string DelayCountDisplay
        {
            get
            {
                // Counts of 100 or more show as "N" so the label stays at most two characters,
                // e.g. 99 shows "99" and 100 shows "N".
                return DelayCount < 100 ? DelayCount.ToString(CultureInfo.InvariantCulture) : "N";
            }
        }

        #endregion

        #region InitializerType

        /// <summary>
        /// The initializer type of the <see cref="FeedbackNode"/>.
        /// <br/>Specifies whether the feedback node has an initializer terminal that is wired to 
        /// an indexing string control, an indexing array control, a scalar control, or no control at all.
        /// </summary>
        public InitializerType InitializerType
        {
            get
            {
                return FeedbackNode.InitializerType;
            }
        }

        #endregion

        #endregion

        #region Style View

        #region Content

        private TextBlock _textBlock;

        /// <summary>
        /// The content of this view-model draws the node count.
        /// </summary>
        public override object Content
        {
            get
            {
                // The text block is built once and reused, so its margin reflects the arrow
                // direction at first access only.
                if (_textBlock == null)
                {
                    _textBlock = new TextBlock
                    {
                        Margin = FeedbackNode.ArrowDirection == Direction.Right ? new Thickness(4, 3, 0, 0) : new Thickness(0, 3, 4, 0),
                        HorizontalAlignment = HorizontalAlignment.Center,
                        FontFamily = new FontFamily(LocalizedResources.DiagramFontFamily),
                        FontWeight = FontWeights.Bold,
                        FontSize = 11,
                    };

                    // Both bindings resolve against this view-model, so NotifyPropertyChanged on
                    // ForegroundBrush or DelayCountDisplay refreshes the text.
                    _textBlock.SetBinding(TextBlock.ForegroundProperty, new Binding("ForegroundBrush"));
                    _textBlock.SetBinding(TextBlock.TextProperty, new Binding("DelayCountDisplay"));
                }

                return _textBlock;
            }
        }

        /// <summary>
        /// Gets a foreground brush defined in the widget theme.
        /// </summary>
        public Brush ForegroundBrush
        {
            // Returns null when the theme has no NodeForeground100 entry or it is not a
            // PlatformColor, leaving the foreground unset.
            get { return TryFindResource("NodeForeground100") is PlatformColor ? PlatformBrush.CreateSolidColorBrush((PlatformColor)TryFindResource("NodeForeground100")) : null; }
        }

        /// <summary>
        /// Invokes <see cref="NodeViewModel.StyleView"/>.
        /// </summary>
        protected override void StyleView()
        {
            base.StyleView();
            // Restyling can change the theme resource, so the bound foreground brush is re-read.
            NotifyPropertyChanged("ForegroundBrush");
        }

        #endregion

        #endregion

        #region Render

        #region RenderData

        /// <summary>
        /// Compiles a set of <see cref="RenderData"/> objects that describe this view-model.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The background image name is built from the prefix, an optional "WithEnable_"
                // part and the arrow direction, e.g. "FeedbackNode_Background_WithEnable_Left".
                var borderString = new StringBuilder(LocalizationHelpers.NotLocalized("Resources/Diagram/Nodes/FeedbackNode_Background_"));
                if (FeedbackNode.EnableTerminalVisible)
                {
                    borderString.Append(LocalizationHelpers.NotLocalized("WithEnable_") + FeedbackNode.ArrowDirection.ToString());
                }
                else
                {
                    borderString.Append(FeedbackNode.ArrowDirection.ToString());
                }
                var borderUri = new ResourceUri(typeof(MocCommonResource), borderString.ToString());
                    
                var border = new ViewModelImageData(this)
                {
                    ImageUri = borderUri,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Stretch = System.Windows.Media.Stretch.Fill
                };
                // The border is yielded before the box, so it is drawn beneath it.
                yield return border;

                var boxString = new StringBuilder(LocalizationHelpers.NotLocalized("Resources/Diagram/Nodes/FeedbackNode_"));
                if (FeedbackNode.EnableTerminalVisible)
                {
                    // Like the background, the box image gets a "WithEnable_" part when the
                    // enable terminal is visible.
                    boxString.Append(LocalizationHelpers.NotLocalized("WithEnable_") + FeedbackNode.ArrowDirection.ToString());
                }
                else
                {
                    boxString.Append(FeedbackNode.ArrowDirection.ToString());
                }
                var boxUri = new ResourceUri(typeof(MocCommonResource), boxString.ToString());
                    
                var box = new ViewModelImageData(this)
                {
                    ImageUri = boxUri,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Stretch = System.Windows.Media.Stretch.Fill
                };
                yield return box;
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="RenderData"/> objects that specify how the ListViewIcon of this object
        /// is be drawn.
        /// </summary>
        public override RenderDataCollection ListViewIconDataSource
        {
            get 
            {
                var delayCountIcon = new TextData
                    {
                        Text = DelayCountDisplay,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        FontFamily = LocalizedResources.DiagramFontFamily,
                        FontStyle = SMFontStyles.Bold,
                        FontSize = 11
                    };

                var iconData = new List<RenderData>(IconData);
                var iconDataSize = RenderData.ComputeFitSize(iconData);
                var delayCountIconSize = RenderData.ComputeFitSize(new List<RenderData>{delayCountIcon});
                // Equal margins of half the spare space center the count in the icon, e.g. a width
                // of 20 and a text width of 8 give 6 on each side.
                var horizontalMarginShift = (iconDataSize.Width - delayCountIconSize.Width)/2;
                var verticalMarginShift = (iconDataSize.Height - delayCountIconSize.Height)/2;
                if (FeedbackNode.EnableTerminalVisible)
                {
                    // With the enable terminal shown, the count is centered in the top two thirds
                    // of the icon height.
                    verticalMarginShift = (iconDataSize.Height * 2 / 3 - delayCountIconSize.Height) / 2;
                }
                if (FeedbackNode.ArrowDirection ==  Direction.Left)
                {
                    // A left-pointing node moves the count 2 units left, in step with the mirrored
                    // margin of the diagram text block.
                    horizontalMarginShift -= 2;
                }
                delayCountIcon.Margin = new Thickness(
                    horizontalMarginShift,
                    verticalMarginShift,
                    horizontalMarginShift,
                    verticalMarginShift);
                return new RenderDataCollection(iconData.Append(delayCountIcon));
            }
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether this view-model is a resizeable view-model.
        /// </summary>
        public override bool Resizable
        {
            get { return false; }
        }

        #endregion

        #region Configuration and Context Menu

        #region Delay Command

        /// <summary>
        /// Gets an <see cref="ICommandEx"/> that sets the delay count on the associated <see cref="FeedbackNode"/>.
        /// </summary>
        public static readonly ICommandEx DelayCountCommand;

        #endregion
        
        /// <summary>
        /// A list of CommandBindings associated with this view-model.
        /// </summary>
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                foreach (var binding in base.CommandBindings)
                {
                    yield return binding;
                }

                // Binding DelayCountCommand here routes it to this view-model when the node is
                // selected.
                var placementChangeBinding = new CommandBinding(DelayCountCommand);
                yield return placementChangeBinding;
            }
        }

        private static readonly string _uniqueIdPrefix = "NI.LabVIEW.VI:FeedbackNode.";

        #region Initializer constants

        /// <inheritdoc />
        public override IEnumerable<Terminal> CommonlyConstantTerminals
        {
            get { yield return FeedbackNode.InitializerTerminal; }
        }

        #endregion

        /// <inheritdoc />
        public override IEnumerable<WireableTerminal> ConfigurableInputTerminals
        {
            get
            {
                if (SupportsTerminalConfiguration)
                {
                    var model = Model;
                    if (model != null)
                    {
                        // Only input terminals are offered for configuration, and nothing when
                        // configuration is unsupported or no model is attached.
                        return model.Terminals.OfType<WireableTerminal>().Where(terminal => terminal.Direction == Direction.Input);
                    }
                }
                return Enumerable.Empty<WireableTerminal>();
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Covers undo, redo and edits made outside this view-model, which bypass the
            // DelayCount setter.
            if (propertyName == "DelayCount")
            {
                NotifyPropertyChanged("DelayCount");
                NotifyPropertyChanged("DelayCountDisplay");
                InvalidateRender();
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            var configurationGroup = new ShellRelayCommand
            {
                LabelTitle = VIMethodCallViewModelStrings.FeedbackNodeEditor_PropertiesCommandGroupName,
                UniqueId = _uniqueIdPrefix + "PropertiesCommandGroupName"
            };

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(configurationGroup))
                {
                    // The configuration pane limits the delay count to whole numbers from 1 to
                    // 65535.
                    context.Add(DelayCountCommand, new NumericTextBoxFactory(PFTypes.TypeToValriTor(typeof(int)), new Range<int>(1, 65535)));
                }
            }
        }

        static FeedbackNodeEditor()
        {
            DelayCountCommand = new ShellSelectionRelayCommand(OnExecuteDelayCount, CanExecuteDelayCount)
            {
                UniqueId = _uniqueIdPrefix + "Properties.Delay",
                LabelTitle = VIMethodCallViewModelStrings.FeedbackNodeEditor_DelayCountCommandName
            };

        }

        #endregion

        #region Can Execute and Execute methods

        private static bool CanExecuteDelayCount(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var nodes = selection.Select(vm => vm.Model).OfType<FeedbackNode>().ToArray();
            if (nodes.Any())
            {
                ((IValueCommandParameter)parameter).Value = nodes.GetCommonValue(feedbackNode => feedbackNode.DelayCount);
            }
            // The command is always enabled; selections without feedback nodes are skipped at
            // execution.
            return true;
        }

        private static void OnExecuteDelayCount(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Extract information
            int newValue = (int)((IValueCommandParameter)parameter).Value;

            // This is the important validation bit that makes sure we're not doing unneeded work and
            // not creating transactions unnecessarily
            var deviceMethodCalls = selection.Select(vm => vm.Model).OfType<FeedbackNode>().Where(
                node => node.DelayCount != newValue).ToArray();
            // When every selected node already holds the new value, nothing is written and no
            // transaction is opened.
            if (!deviceMethodCalls.Any())
            {
                return;
            }

            deviceMethodCalls.TransactOnElements("Configuration Value Change", (feedbackNode) => feedbackNode.DelayCount = newValue);
        }
        #endregion
    }
}
