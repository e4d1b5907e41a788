/*
 * Provides the diagram view model for the search-and-replace-string node, exposing its
 * IsRegularExpression flag as one shared checkbox command. The command appears both in the node's
 * editing context menu and in the Behavior group of the configuration pane. Its can-execute
 * handler updates the checkbox from the current selection, and its execute handler sets the flag
 * on every selected node. Each write runs in a user transaction, and model changes to the flag are
 * relayed back as property-change notifications.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	public class SearchAndReplaceStringViewModel : NodeViewModel
	{
		/// <summary>
		/// One command instance, built once in the static constructor, serves all nodes and acts on
		/// whatever is currently selected.
		/// </summary>
		public static readonly ICommandEx RegularExpressionCommand;

		protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/SearchAndReplaceString");

		public SearchAndReplaceString SearchAndReplaceString => base.Element as SearchAndReplaceString;

		public bool IsRegularExpression
		{
			get
			{
				return ConvertToDefault((bool?)GetProperty((SearchAndReplaceString model) => model.IsRegularExpression));
			}
			set
			{
				// Returning early for an unchanged value avoids opening a transaction that would
				// change nothing.
				if (IsRegularExpression == value)
				{
					return;
				}
				using (IActiveTransaction activeTransaction = base.TransactionManager.BeginTransaction("Update IsRegularExpression", TransactionPurpose.User))
				{
					Execute(delegate (SearchAndReplaceString model)
					{
						model.IsRegularExpression = value;
					});
					activeTransaction.Commit();
				}
			}
		}

		static SearchAndReplaceStringViewModel()
		{
			RegularExpressionCommand = new ShellSelectionRelayCommand(OnSetRegularExpression, OnCanSetRegularExpression)
			{
				UniqueId = "NI.LabVIEW.VI:SearchAndReplaceString.RegularExpression",
				LabelTitle = Resources.LocalizedStrings.SearchAndReplaceStringViewModel_RegularExpressionCommandName,
				UIType = "checkBox"
			};
		}

		public SearchAndReplaceStringViewModel(SearchAndReplaceString element)
			: base(element)
		{
		}

		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			// Only this property is re-raised, so bindings to IsRegularExpression refresh whenever
			// the model changes, whatever made the change.
			if (propertyName == "IsRegularExpression")
			{
				NotifyPropertyChanged(propertyName);
			}
		}

		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
		{
			base.OnCreateContextMenu(args);
			// The command is added only for editing menus opened on this node itself.
			if (args.CurrentKeywords.Contains("Editing") && args.ViewModelSource == this)
			{
				args.Add(RegularExpressionCommand);
			}
		}

		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);
			using (context.AddConfigurationPaneContent())
			{
				using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
				{
					context.Add(RegularExpressionCommand);
				}
			}
		}

		private static void OnSetRegularExpression(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			if (parameter is ICheckableCommandParameter)
			{
				bool? checkedState = selection.OfType<SearchAndReplaceStringViewModel>().GetCheckedState((SearchAndReplaceStringViewModel vm) => vm.IsRegularExpression);
				// A null or false checked state sets every selected node to true; only true sets
				// them all to false.
				bool newIsRegularExpression = !checkedState.HasValue || !checkedState.Value;
				selection.OfType<SearchAndReplaceStringViewModel>().ForEach(delegate (SearchAndReplaceStringViewModel vm)
				{
					vm.IsRegularExpression = newIsRegularExpression;
				});
			}
		}

		private static bool OnCanSetRegularExpression(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			if (parameter is ICheckableCommandParameter checkableCommandParameter)
			{
				// This keeps the checkbox in step with the selection; returning true leaves the
				// command always enabled.
				checkableCommandParameter.IsChecked = selection.OfType<SearchAndReplaceStringViewModel>().GetCheckedState((SearchAndReplaceStringViewModel vm) => vm.IsRegularExpression);
			}
			return true;
		}
	}
}
