using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model behind the <see cref="SearchAndReplaceString"/> node's UI in the diagram.
    /// </summary>
    public class SearchAndReplaceStringViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new <see cref="SearchAndReplaceStringViewModel"/>
        /// </summary>
        /// <param name="element">The <see cref="SearchAndReplaceString"/> this SourceModel is connected to</param>
        public SearchAndReplaceStringViewModel(SearchAndReplaceString element)
            : base(element)
        {
        }

        /// <summary>
        /// The uri for the foreground of the node in the diagram.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The path is resolved against the assembly of MocCommonResource, so the image must be
            // an embedded resource of that assembly under this path.
            get { return new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/Nodes/SearchAndReplaceString"); }
        }

        /// <summary>
        /// Gets the SearchAndReplaceString VI model element this node view model is connected to.
        /// </summary>
        public SearchAndReplaceString SearchAndReplaceString 
        { 
            // Returns null rather than throwing if the element is not a SearchAndReplaceString.
            get { return Element as SearchAndReplaceString; } 
        }        

        /// <summary>
        /// Gets/sets if this view model is set as regular expression.
        /// </summary>
        public bool IsRegularExpression
        {
            get
            {
                // ConvertToDefault turns the value read from the model into a plain bool for
                // binding.
                return ConvertToDefault(GetProperty<SearchAndReplaceString>(model => model.IsRegularExpression));
            }
            set
            {
                // Only start transactions when changing value
                if (IsRegularExpression != value)
                {
                    // One transaction per real change keeps undo history free of empty entries
                    // when a binding rewrites the same value.
                    using (var transaction = TransactionManager.BeginTransaction("Update IsRegularExpression"))
                    {
                        // The write goes through Execute so it reaches the model element rather
                        // than a local field; observers learn of it through ModelPropertyChanged.
                        Execute<SearchAndReplaceString>(model => model.IsRegularExpression = value);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, NationalInstruments.SourceModel.TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only the regular-expression flag is re-raised under its own name, which must match
            // the IsRegularExpression property for bindings to refresh.
            if (propertyName == SourceModel.SearchAndReplaceString.IsRegularExpressionSymbol.Name)
            {
                NotifyPropertyChanged(propertyName);
            }
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(global::NationalInstruments.Core.CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // Added only while editing and only when this node raised the menu, so a
            // multi-selection does not add the command once per node.
            if (args.GetBindingKeywords().Contains(BindingKeyword.Editing) && 
                    args.ViewModelSource == this)
            {
                args.Add(RegularExpressionCommand);
            }
        }

        /// <summary>
        /// Gets the command in context for creating common commands. 
        /// </summary>
        /// <param name="context">The context on which commands are constructed.</param>
        /// <remarks>
        /// Typically, this method is the primary means of adding commands to the UI.
        /// </remarks>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // The same static command serves the configuration pane and the context menu, so
                // both show one checked state.
                context.Add(RegularExpressionCommand);
            }
        }

        /// <summary>
        /// A command to set the regular expression of this item.
        /// </summary>
        public static readonly ICommandEx RegularExpressionCommand = new Controls.Shell.ShellSelectionRelayCommand(OnSetRegularExpression, OnCanSetRegularExpression)
        {
            UniqueId = "NI.LabVIEW.VI:SearchAndReplaceString.RegularExpression",
            LabelTitle = LocalizedStrings.SearchAndReplaceStringViewModel_RegularExpressionCommandName,
            UIType = "checkBox"
        };

        private static void OnSetRegularExpression(ICommandParameter parameter, IEnumerable<IViewModel> viewModels, ICompositionHost host, DocumentEditSite editSite)
        {
            if (parameter is ICheckableCommandParameter)
            {
                // Null here means a mixed selection, some nodes on and some off.
                var stateOfSelection = viewModels.OfType<SearchAndReplaceStringViewModel>().GetCheckedState(vm => vm.IsRegularExpression);

                // Calculate the new value to set.  If stateOfSelection is false or null set it to true, otherwise set it to false.    
                var newIsRegularExpression = !stateOfSelection.HasValue || !stateOfSelection.Value;
                // Each view model opens its own transaction, so a selection of three nodes that
                // all change yields three undo entries.
                viewModels.OfType<SearchAndReplaceStringViewModel>().ForEach(vm => vm.IsRegularExpression = newIsRegularExpression);
            }
        }

        /// <summary>
        /// Always enabled; the only job here is to refresh the checkbox to the selection's common
        /// state.
        /// </summary>
        private static bool OnCanSetRegularExpression(ICommandParameter parameter, IEnumerable<IViewModel> viewModels, ICompositionHost host, DocumentEditSite editSite)
        {
            var param = parameter as ICheckableCommandParameter;
            if (param != null)
            {
                param.IsChecked = viewModels.OfType<SearchAndReplaceStringViewModel>().GetCheckedState(vm => vm.IsRegularExpression);
            }

            return true;
        }
    }
}
