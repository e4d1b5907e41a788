/*
 * Acts as the diagram view-model for a feedback node and puts the node's delay count on screen in
 * three places: two stacked node images, a list-view icon with the count drawn over it, and a
 * lazily built TextBlock bound to DelayCountDisplay and ForegroundBrush. The count can be edited
 * through the DelayCount property or through the shared DelayCountCommand, which reads a common
 * value from the selected feedback nodes and writes a new one to each node that differs.
 * CreateCommandContent puts that command in the configuration pane as a numeric box limited to 1
 * through 65535. When the model reports a DelayCount change, ModelPropertyChanged raises
 * notifications for both count properties and invalidates rendering, so every view of the count
 * refreshes.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.CommonModel;
using NationalInstruments.VI.Designer.Resources;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using ArrowDirection = NationalInstruments.VI.SourceModel.ArrowDirection;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view-model for the FeedbackNode.
    /// </summary>
    public class FeedbackNodeEditor : NodeViewModel
    {
        /// <summary>
        /// Built on the first read of Content and reused after that, so its margins reflect the
        /// arrow direction at the moment it was created.
        /// </summary>
        private TextBlock _textBlock;
        /// <summary>
        /// Prefix for the UniqueId of this editor's commands; "Properties.Delay" and
        /// "PropertiesCommandGroupName" are appended to it.
        /// </summary>
        private static readonly string _uniqueIdPrefix = "NI.LabVIEW.VI:FeedbackNode.";

        /// <summary />
        public FeedbackNodeEditor(FeedbackNode model)
            : base(model)
        { }

        private FeedbackNode FeedbackNode
        {
            // The constructor only accepts a FeedbackNode, so this cast holds for the model passed
            // in at construction.
            get { return (FeedbackNode)Model; }
        }

        /// <summary>
        /// DelayCount Property.
        /// </summary>
        public int DelayCount
        {
            get { return FeedbackNode.DelayCount; }
            set
            {
                // The model write runs inside a transaction with User purpose, committed right
                // after the assignment.
                using (var trans = TransactionManager.BeginTransaction("DelayCount", TransactionPurpose.User))
                {
                    FeedbackNode.DelayCount = value;
                    trans.Commit();
                }

                // Only the display string is notified here; DelayCount itself is notified from
                // ModelPropertyChanged when the model reports the change.
                NotifyPropertyChanged(nameof(DelayCountDisplay));
            }
        }

        /// <summary>
        /// The delay count as displayed on the node.
        /// </summary>
        public string DelayCountDisplay
        {
            // Counts below 100 appear as digits and larger ones collapse to "N", so the text is at
            // most two characters: 5 gives "5", 99 gives "99", 100 gives "N". The invariant
            // culture keeps the digits independent of the user's locale.
            get { return DelayCount < 100 ? DelayCount.ToString(CultureInfo.InvariantCulture) : "N"; }
        }

        /// <summary>Determines whether the ViewModel is resizable.</summary>
        public override bool Resizable
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the initializer type of FeedbackNode.
        /// </summary>
        public InitializerType InitializerType
        {
            get { return FeedbackNode.InitializerType; }
        }

        /// <summary>
        /// Returns the render data for the view-model.
        /// </summary>
        /// <remarks>This is the primary way you should render a view-model.
        /// </remarks>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The image name is this prefix, then "WithEnable_" if the enable terminal is
                // visible, then the arrow direction's enum name; a right-pointing node without
                // enable gives "...FeedbackNode_Background_Right".
                var sb = new StringBuilder("Resources/Diagram/Nodes/FeedbackNode_Background_");
                if (FeedbackNode.EnableTerminalVisible)
                {
                    sb.Append("WithEnable_" + FeedbackNode.ArrowDirection);
                }
                else
                {
                    sb.Append(FeedbackNode.ArrowDirection);
                }
                // The path is resolved relative to the assembly that holds MocCommonResource.
                var resourceUri = new ResourceUri(typeof(MocCommonResource), sb.ToString());
                var renderData = new ViewModelImageData(this);
                renderData.ImageUri = resourceUri;
                renderData.HorizontalAlignment = HorizontalAlignment.Stretch;
                renderData.VerticalAlignment = VerticalAlignment.Stretch;
                renderData.Stretch = Stretch.Fill;
                // The background is yielded before the overlay built below, so it comes first in
                // the sequence.
                yield return renderData;

                // Like the background, this overlay name gets a "WithEnable_" part when the enable
                // terminal is visible, and the arrow direction in either case.
                var sb2 = new StringBuilder("Resources/Diagram/Nodes/FeedbackNode_");
                if (FeedbackNode.EnableTerminalVisible)
                {
                    sb2.Append("WithEnable_" + FeedbackNode.ArrowDirection);
                }
                else
                {
                    sb2.Append(FeedbackNode.ArrowDirection);
                }
                var resourceUri2 = new ResourceUri(typeof(MocCommonResource), sb2.ToString());
                var renderData2 = new ViewModelImageData(this);
                renderData2.ImageUri = resourceUri2;
                renderData2.HorizontalAlignment = HorizontalAlignment.Stretch;
                renderData2.VerticalAlignment = VerticalAlignment.Stretch;
                renderData2.Stretch = Stretch.Fill;
                yield return renderData2;
            }
        }

        /// <summary />
        public override RenderDataCollection ListViewIconDataSource
        {
            get
            {
                // Italic 11-point text showing the same string as the node's TextBlock.
                var delayCountData = new TextData
                {
                    Text = DelayCountDisplay,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    FontFamily = StockDiagramGeometries.DiagramFontFamilyName,
                    FontStyle = SMFontStyles.Italic,
                    FontSize = 11
                };

                // IconData is copied into a list so it can be measured and then extended with the
                // text.
                var iconRenderData = new List<RenderData>(IconData);
                // An unbounded size gives the natural size of the icon and of the text.
                var iconFitSize = NationalInstruments.Core.RenderData.ComputeFitSize(iconRenderData, new SMSize(float.PositiveInfinity, float.PositiveInfinity));
                var textFitSize = NationalInstruments.Core.RenderData.ComputeFitSize(new List<RenderData> { delayCountData }, new SMSize(float.PositiveInfinity, float.PositiveInfinity));

                // Half the spare space goes on each side to centre the text; an icon 32 wide with
                // text 10 wide gives margins of 11 left and right.
                var offsetWidth = (iconFitSize.Width - textFitSize.Width) / 2;
                var offsetHeight = (iconFitSize.Height - textFitSize.Height) / 2;
                if (FeedbackNode.EnableTerminalVisible)
                {
                    // With the enable terminal shown, the text is centred in the top two-thirds of
                    // the icon instead; an icon 30 high with text 12 high gives (20 - 12) / 2 = 4.
                    offsetHeight = ((iconFitSize.Height * 2 / 3) - textFitSize.Height) / 2;
                }
                if (FeedbackNode.ArrowDirection == ArrowDirection.Right)
                {
                    // Both horizontal margins shrink by 2, so the space given to the text grows by
                    // 4 while its centre stays put.
                    offsetWidth = offsetWidth - 2;
                }
                delayCountData.Margin = new Thickness(offsetWidth, offsetHeight, offsetWidth, offsetHeight);

                // The text is appended after the icon data, so it comes last in the collection.
                return new RenderDataCollection(iconRenderData.Append(delayCountData));
            }
        }

        /// <summary>
        /// Fills the command parameter with the delay count shared by the selected feedback nodes,
        /// so the edit box shows it. The method returns true even when no feedback node is
        /// selected, and in that case the parameter is left untouched.
        /// </summary>
        private static bool CanExecuteDelayCount(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var feedbackNodes = selection.Select(vm => vm.Model).OfType<FeedbackNode>().ToArray();
            if (feedbackNodes.Any())
            {
                ((IValueCommandParameter)parameter).Value = feedbackNodes.GetCommonValue(feedbackNode => feedbackNode.DelayCount);
            }

            return true;
        }

        private static void OnExecuteDelayCount(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The parameter value must be a boxed int, or this cast throws.
            var newValue = (int)((IValueCommandParameter)parameter).Value;

            // Nodes that already hold the new value are left out, so a no-op edit starts no
            // transaction at all.
            var nodes = selection.Select(vm => vm.Model)
                .OfType<FeedbackNode>()
                .Where(node => node.DelayCount != newValue)
                .ToArray();

            if (!nodes.Any())
            {
                return;
            }

            // All changed nodes are updated through one call under a single transaction name.
            nodes.TransactOnElements("Configuration Value Change", node => node.DelayCount = newValue);
        }
        /// <summary>
        /// DelayCount Command
        /// </summary>
        public static readonly ICommandEx DelayCountCommand = new ShellSelectionRelayCommand(OnExecuteDelayCount, CanExecuteDelayCount)
        {
            UniqueId = _uniqueIdPrefix + "Properties.Delay",
            LabelTitle = VIMethodCallViewModelStrings.FeedbackNodeEditor_DelayCountCommandName
        };

        /// <summary />
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                // Base bindings come first; the delay-count binding is added after them.
                foreach (var binding in base.CommandBindings)
                {
                    yield return binding;
                }
                yield return new CommandBinding(DelayCountCommand);
            }
        }

        /// <summary>
        /// Returns the terminals of the FeedbackNode that are commonly wired to constants.
        /// </summary>
        public override IEnumerable<NodeTerminal> CommonlyConstantTerminals
        {
            get
            {
                // Only the initializer terminal is offered as commonly wired to a constant.
                yield return FeedbackNode.InitializerTerminal;
            }
        }

        /// <summary />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content is added before this editor's Properties group.
            base.CreateCommandContent(context);
            var propertiesCommandGroup = new ShellRelayCommand
            {
                LabelTitle = VIMethodCallViewModelStrings.FeedbackNodeEditor_PropertiesCommandGroupName,
                UniqueId = _uniqueIdPrefix + "PropertiesCommandGroupName"
            };

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(propertiesCommandGroup))
                {
                    // Delay Count
                    var delayCountRange = new Range<int>(1, 65535);
                    // The box takes int values and accepts only the range 1 through 65535; any
                    // count of 100 or more still appears on the node as "N".
                    var numericTextBoxFactory =
                        new NumericTextBoxFactory(PFTypes.TypeToValriTor(typeof(int)), delayCountRange);
                    context.Add(DelayCountCommand, numericTextBoxFactory);
                }
            }
        }

        /// <summary />
        public override object Content
        {
            get
            {
                // Creation happens once; later reads return the same TextBlock.
                if (_textBlock == null)
                {
                    _textBlock = new TextBlock();
                    var right = 0.0;
                    var left = 4.0;
                    // The 4-unit side margin moves to the right for right-pointing arrows and
                    // stays on the left otherwise.
                    if (FeedbackNode.ArrowDirection == ArrowDirection.Right)
                    {
                        right = 4.0;
                        left = 0.0;
                    }
                    _textBlock.Margin = new Thickness(left, 3, right, 0);
                    _textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                    _textBlock.FontFamily = new FontFamily(StockDiagramGeometries.DiagramFontFamilyName);
                    _textBlock.FontWeight = FontWeights.Bold;
                    _textBlock.FontSize = 11;
                    // These bindings have only a path, so they resolve against whatever
                    // DataContext the TextBlock inherits.
                    _textBlock.SetBinding(TextBlock.ForegroundProperty, new Binding(nameof(ForegroundBrush)));
                    _textBlock.SetBinding(TextBlock.TextProperty, new Binding(nameof(DelayCountDisplay)));
                }

                return _textBlock;
            }
        }

        /// <summary />
        public Brush ForegroundBrush
        {
            get
            {
                // If the "NodeForeground100" resource is missing or is not a PlatformColor, the
                // brush is null.
                return TryFindResource("NodeForeground100") is PlatformColor color ? PlatformBrush.CreateSolidColorBrush(color) : null;
            }
        }

        /// <summary>
        /// Restyles the view and refreshes the foreground brush.
        /// </summary>
        protected override void StyleView()
        {
            base.StyleView();
            // After a restyle the resource lookup may give a different colour, so bound
            // foregrounds are told to read the brush again.
            NotifyPropertyChanged(nameof(ForegroundBrush));
        }

        /// <summary>Called when the Model property is modified.</summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only DelayCount is handled here; the base call covers every other property.
            if (propertyName == nameof(DelayCount))
            {
                NotifyPropertyChanged(nameof(DelayCount));
                NotifyPropertyChanged(nameof(DelayCountDisplay));
                // The render is invalidated so the icon text and images are rebuilt with the new
                // count.
                InvalidateRender();
            }
        }

        /// <summary>
        /// Returns a collection of <see cref="WireableTerminal"/> objects, corresponding to the configurable inputs of the <see cref="FeedbackNode"/>.
        /// </summary>
        public override IEnumerable<WireableTerminal> ConfigurableInputTerminals
        {
            get
            {
                // The result is empty when terminal configuration is unsupported or the model is
                // not Wireable.
                if (SupportsTerminalConfiguration)
                {
                    var node = Model as Wireable;
                    if (node != null)
                    {
                        // Only input terminals that are WireableTerminal instances are returned.
                        return node.InputTerminals.OfType<WireableTerminal>();
                    }
                }
                return Enumerable.Empty<WireableTerminal>();
            }
        }
    }
}
