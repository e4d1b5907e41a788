using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Designer.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// The ViewModel for a timing node.
  /// </summary>
  internal class TimingNodeViewModel : NodeViewModel
  {
    /// <summary>
    /// Command that sets the CounterSize on the timing nodes.
    /// </summary>
    public static readonly ICommandEx CounterSizeCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(
        SetCounterSize,
        CanSetCounterSize)
    {
      LabelTitle = VIMethodCallViewModelStrings.TimingNodeViewModel_CounterSizeCommandName,
      UniqueId = "NI.TimingNodeViewModel:CounterSize",
      Weight = 0.5
    },
        new ChoiceCommandParameter
        {
          Choices = new[]
          {
            new ChoiceCommandParameterChoice(TimingCounterSize.EightBit, null, VIMethodCallViewModelStrings.TimingNodeViewModel_8BitCounterCounterSizeCommandChoiceName),
            new ChoiceCommandParameterChoice(TimingCounterSize.SixteenBit, null, VIMethodCallViewModelStrings.TimingNodeViewModel_16BitCounterCounterSizeCommandChoiceName),
            new ChoiceCommandParameterChoice(TimingCounterSize.ThirtyTwoBit, null, VIMethodCallViewModelStrings.TimingNodeViewModel_32BitCounterCounterSizeCommandChoiceName),
          }
        });

    /// <summary>
    /// Initializes a new instance of the TimingNodeViewModel class.
    /// </summary>
    /// <param name="node">The viewmodel's model.</param>
    public TimingNodeViewModel(TimingOperation node)
        : base(node)
    {
    }

    /// <summary>
    /// Gets the ResourceUri.
    /// </summary>
    protected override ResourceUri ForegroundUri
    {
      get
      {
        var node = (TimingOperation)Element;
        // The name joins the element name, units and counter size, for example
        // Name_Units_BitSize16. A resource must exist for every combination.
        var resourceName = string.Format(
            CultureInfo.InvariantCulture,
            "Resources/Diagram/Nodes/{0}_{1}_{2}",
            node.XmlElementName.LocalName,
            node.Units,
            node.CounterSize);
        return new ResourceUri(typeof(MocCommon.MocCommonResource), resourceName);
      }
    }

    /// <summary>
    /// Gets the background image data.
    /// </summary>
    public override NineGridData BackgroundImageData
    {
      get
      {
        return StockAssets.GetPrimitiveRectangle(this);
      }
    }

    /// <inheritdoc/>
    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);
      // The counter-size choice is shown only when every selected item is a timing node, because
      // the command casts each model to TimingOperation.
      if (context.Selection.IsEmpty() || !context.Selection.All(n => n is TimingNodeViewModel))
      {
        return;
      }

      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
        {
          context.Add(CounterSizeCommand, ChoiceComboBoxFactory.ForConfigurationPane);
        }
      }
    }

    /// <summary>
    /// Handles CanExecute() for the SetCounterSize command.
    /// </summary>
    /// <param name="parameter">The parameter passed in by the caller.</param>
    /// <param name="selection">The selection of the diagarm.</param>
    /// <param name="host">The composition host.</param>
    /// <param name="site">The editing context.</param>
    /// <returns> A value indicating whether the command should be executed.</returns>
    private static bool CanSetCounterSize(
        ICommandParameter parameter,
        IEnumerable<IViewModel> selection,
        ICompositionHost host,
        DocumentEditSite site)
    {
      var timingNodeViewModels = selection.OfType<TimingNodeViewModel>().ToList();
      // With no timing nodes selected, the command is disabled.
      if (!timingNodeViewModels.Any())
      {
        return false;
      }

      var timingNodes = timingNodeViewModels.Select(n => (TimingOperation)n.Model).ToList();
      var firstCounterSize = timingNodes.First().CounterSize;
      // When the selected nodes disagree, Chosen is null so that the combo box shows no value
      // instead of picking one node's size.
      if (timingNodes.All(m => m.CounterSize == firstCounterSize))
      {
        ((ChoiceCommandParameter)parameter).Chosen = firstCounterSize;
      }
      else
      {
        ((ChoiceCommandParameter)parameter).Chosen = null;
      }

      return true;
    }

    /// <summary>
    /// Handles Execute() for the SetCounterSize command.
    /// </summary>
    /// <param name="parameter">The parameter passed in by the caller.</param>
    /// <param name="selection">The selection of the diagarm.</param>
    /// <param name="host">The composition host.</param>
    /// <param name="site">The editing context.</param>
    private static void SetCounterSize(
        ICommandParameter parameter,
        IEnumerable<IViewModel> selection,
        ICompositionHost host,
        DocumentEditSite site)
    {
      var counterSize = (TimingCounterSize)((ChoiceCommandParameterChoice)((ChoiceCommandParameter)parameter).SelectedChoice).Value;
      var nodes = selection.OfType<TimingNodeViewModel>().ToList();
      // An empty selection returns before First() is called, so no exception is thrown.
      if (nodes.IsEmpty())
      {
        return;
      }

      var transactionManager = nodes.First().TransactionManager;
      // The atomic action makes the change to every node count as one undo step.
      using (transactionManager.BeginAtomicAction())
      {
        using (var transaction = transactionManager.BeginTransaction("Setting CounterSize on timing node(s)."))
        {
          foreach (var node in nodes)
          {
            ((TimingOperation)node.Element).CounterSize = counterSize;
          }

          transaction.Commit();
        }
      }
    }
  }
}
