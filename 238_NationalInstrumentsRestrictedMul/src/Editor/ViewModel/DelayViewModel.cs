/*
 * Presents a delay node on the diagram and in its configuration pane. The constructor builds an
 * auto-scaling text block from the delay factor property name and a margin that depends on the
 * feedback direction. Model changes either restyle the view (direction) or raise notifications for
 * the delay factor and initial values. Two static selection commands feed the configuration pane:
 * delay factor, limited to 1 and above and applied through a transacted configuration change, and
 * initial values, a text box that reads and writes the first selected view model's InitialValues.
 * Setting InitialValues parses the text per element type and stores only the entries that parse,
 * inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Controls;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// View model for the delay node
    /// </summary>
    public class DelayViewModel : NodeViewModel
    {
        /// <summary>
        /// These names are passed to NotifyPropertyChanged, so the last two must match the
        /// DelayFactor and InitialValues property names exactly. They also serve as a transaction
        /// title and a command id prefix.
        /// </summary>
        private static readonly string _commandPrefix = LocalizationHelpers.NotLocalized("Delay");
        private static readonly string _delayFactorPropertyName = LocalizationHelpers.NotLocalized("DelayFactor");
        private static readonly string _initialValuesPropertyName = LocalizationHelpers.NotLocalized("InitialValues");

        private readonly AutoScaleTextBlock _textBlock;

        /// <inheritdoc />
		public DelayViewModel(Node node) : base(node)
        {
            // The margin reflects the direction at construction time. RefreshView recomputes it
            // when the direction later changes.
            _textBlock = new AutoScaleTextBlock(_delayFactorPropertyName, CalculateMargin());
        }

        private SourceModel.Delay DelayNode => (SourceModel.Delay)Model;

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A direction change alters the background image and the text offset, so the view is
            // restyled. A delay change makes the pane re-read both DelayFactor and InitialValues.
            // All other properties go to the base handling.
            if (propertyName.Equals(SourceModel.Delay.DirectionPropertyName))
            {
                RefreshView();
            }
            else if (propertyName.Equals(SourceModel.Delay.DelayPropertyName))
            {
                NotifyPropertyChanged(_delayFactorPropertyName);
                NotifyPropertyChanged(_initialValuesPropertyName);
            }
            else
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <inheritdoc />
		public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Reverse selects the "Left" background image, and any other direction selects
                // "Right".
                var filename =
                    "Resources/Diagram/Nodes/FeedbackNode_Background_" + (DelayNode.FeedbackDirection == FeedbackDirection.Reverse ? LocalizationHelpers.NotLocalized("Left") : LocalizationHelpers.NotLocalized("Right"));
                yield return ViewModelUtilities.LoadStretchedImage(this, typeof(MocCommonResource), filename);
            }
        }

		/// <inheritdoc />
		public override object Content => _textBlock;

        /// <inheritdoc />
        public override bool CanChangeTemplate => false;

        /// <summary>
        /// Property for the delay factor
        /// </summary>
        public int DelayFactor => DelayNode.DelayCount;

        /// <summary>
        /// Property for the initial values
        /// </summary>
        public string InitialValues
        {
            get { return DelayNode.InitialTokenValues; }
            set
            {
                // Convert the user input field into a list of token values
                var tokenDataType = DelayNode.OutputTerminal.DataType;
                // For an unsupported output type the setter leaves the model unchanged and raises
                // no notification.
                if (!tokenDataType.IsSupportedDataType(true))
                {
                    return;
                }
                // Each entry is parsed against the element type, using the array element type when
                // the output is an array. Entries that return null are dropped, and parsed values
                // are re-stringified, so the stored text is normalized. For example, with three
                // entries where the middle one fails to parse, only the first and third are joined
                // with SharedConstants.DataDelimiter.
                var dataStrings = ListOfStringOperations.ParseListOfStrings(value);
                var valuesList = new List<string>();
                foreach (var initialTokenValue in dataStrings)
                {
                    var tokenValue = DataTypeHelpers.ParseDataForType(initialTokenValue, tokenDataType.GetElementTypeIfArrayUsingEphemeral(), CultureInfo.CurrentCulture);
                    if (tokenValue != null)
                    {
                        valuesList.Add(tokenValue.ToString());
                    }
                }

                // Set the initial token values
                if (valuesList.Any())
                {
                    // If nothing parsed, as with empty or entirely invalid input, this block is
                    // skipped and the old values stay. Empty text therefore cannot clear them. If
                    // the assignment throws, the using disposes the transaction without a commit.
                    using (var transaction = Model.TransactionManager.BeginTransaction(_initialValuesPropertyName, TransactionPurpose.User))
                    {
                        var tokenValuesString = string.Join(SharedConstants.DataDelimiter, valuesList);
                        DelayNode.InitialTokenValues = tokenValuesString;
                        transaction.Commit();
                    }
                }

                // always notify so the UI shows a well-formed initial values
                NotifyPropertyChanged(_initialValuesPropertyName);
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The range keeps the delay factor at 1 or more.
                    context.Add(DelayCommand, new NumericTextBoxFactory(PFTypes.Int32, new Range<int>(1, int.MaxValue)));
                    context.Add(InitialValuesCommand);
                }
            }
        }

        private void RefreshView()
        {
            // Without a bound view there is nothing to restyle, so the margin update is skipped as
            // well.
            if (BoundView != null)
            {
                StyleView();
                _textBlock.Margin = CalculateMargin();
            }
        }

        private Thickness CalculateMargin()
        {
            // Reverse gives a left margin of 3, and any other direction gives -3.
            return new Thickness((DelayNode.FeedbackDirection == FeedbackDirection.Reverse) ? 3 : -3, 0, 0, 0);
        }

        private static bool CanExecuteDelayFactor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Fills the parameter with DelayCount from the selected delay nodes. The command is
            // always enabled.
            parameter.SetParameterValue(selection, (SourceModel.Delay delayNode) => delayNode.DelayCount);
            return true;
        }

        private static void OnExecuteDelayFactor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Reads and writes DelayCount through TransactConfigurationValueChange, which receives
            // the whole selection.
            parameter.TransactConfigurationValueChange<SourceModel.Delay, int>(selection, delayNode => delayNode.DelayCount, (delayNode, newValue) => delayNode.DelayCount = newValue);
        }

        /// <summary>
        /// Command to set the delay factor of the node
        /// </summary>
        public static readonly ICommandEx DelayCommand = new ShellSelectionRelayCommand(OnExecuteDelayFactor, CanExecuteDelayFactor)
        {
            UniqueId = _commandPrefix.GenerateUniqueCommandId("Delay"),
            LabelTitle = LocalizedStrings.DelayViewModel_DelayCommand_Label,
        };

        private static bool CanExecuteInitialValues(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;
            // Only the first selected item is considered. If it is not a DelayViewModel, or the
            // parameter is not text, nothing is filled, but the command stays enabled.
            var viewModel = selection.FirstOrDefault() as DelayViewModel;
            if (textParameter != null && viewModel != null)
            {
                textParameter.Text = viewModel.InitialValues;
            }
            return true;
        }

        private static void OnExecuteInitialValues(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;
            var viewModel = selection.FirstOrDefault() as DelayViewModel;
            if (textParameter != null && viewModel != null)
            {
                // The assignment runs the InitialValues setter, which handles parsing and
                // transacting. With several delay nodes selected, only the first one changes.
                viewModel.InitialValues = textParameter.Text;
            }
        }

        /// <summary>
        /// Command to set the initial token values in the delay node
        /// </summary>
        public static readonly ICommandEx InitialValuesCommand = new ShellSelectionRelayCommand(OnExecuteInitialValues, CanExecuteInitialValues)
        {
            UniqueId = _commandPrefix.GenerateUniqueCommandId("InitialValues"),
            LabelTitle = LocalizedStrings.DelayViewModel_InitialValuesCommand_Label,
            UIType = "textBox",
        };
    }
}
