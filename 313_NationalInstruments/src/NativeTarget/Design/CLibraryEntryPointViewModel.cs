using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// View model for one entry point, keeping parameter view models and a single return view model
    /// in collections that bindings hold on to.
    /// </summary>
    internal class CLibraryEntryPointViewModel : ElementViewModel
    {
        /// <summary>
        /// The main data context for the parameter editors
        /// </summary>
        internal CLibraryParameterEditorDataContext CLibraryParameterDataContext { get; }
        
        /// <summary>
        /// The return data context for the parameter editors
        /// </summary>
        internal CLibraryParameterEditorDataContext CLibraryReturnParameterDataContext { get; }
        public CLibraryEntryPoint EntryPoint => (CLibraryEntryPoint)Model;

        /// <summary>
        /// The parameter view models
        /// </summary>
        public ObservableCollection<CLibraryFunctionParameterViewModel> ParameterViewModels => _parameterViewModels;

        private ObservableCollection<CLibraryFunctionParameterViewModel> _parameterViewModels = 
            new ObservableCollection<CLibraryFunctionParameterViewModel>();

        /// <summary>
        /// Holds exactly one item after initialization: the return parameter's view model, or a
        /// placeholder void view model when there is none.
        /// </summary>
        public ObservableCollection<CLibraryFunctionParameterViewModel> ReturnParameterViewModel => _returnParameterViewModel;
        private ObservableCollection<CLibraryFunctionParameterViewModel> _returnParameterViewModel =
            new ObservableCollection<CLibraryFunctionParameterViewModel>();

        /// <summary>
        /// Both data contexts are made in the constructor so they exist before any child view model
        /// is added.
        /// </summary>
        internal CLibraryEntryPointViewModel(CLibraryEntryPoint entryPoint) : base(entryPoint)
        {
            // We must create the main data context before the child view models, because each child is added to either 
            // the main or return data context.
            this.CLibraryReturnParameterDataContext = CLibraryParameterEditorDataContext.CreateDataContextForReturn(this);
            this.CLibraryParameterDataContext = CLibraryParameterEditorDataContext.CreateDataContextForParameters(this);
        }

        /// <inheritdoc/>
        public override void ComponentAdded(
            Element owner,
            Element newComponent,
            int insertedAtIndex,
            TransactionItem transactionItem)
        {
            if (newComponent is CLibraryFunctionParameter parameter)
            {
                CLibraryFunctionParameterViewModel viewModel = (CLibraryFunctionParameterViewModel)FindOrCreateChildViewModel(parameter);
                // The return parameter replaces whatever single item the return collection held.
                if (parameter.Equals(EntryPoint.ReturnParameter))
                {
                    _returnParameterViewModel.Clear();
                    _returnParameterViewModel.Add(viewModel);
                }
                // The parameter is valid when it is both present within the collection of Parameters and it 
                // isnt an error type. Otherwise we want to remove it from the collection and it will default
                // back to its original definition.
                else if (EntryPoint.Parameters.Contains(parameter) && !(parameter.ParameterDatatype).IsError())
                {
                    // Parameters that are error typed or not in the Parameters list get no view
                    // model in the visible list.
                    int index = EntryPoint.Parameters
                        .TakeWhile(p => !ReferenceEquals(p, parameter))
                        .Count(p => _parameterViewModels.Any(vm => ReferenceEquals(vm.Model, p)));
                    _parameterViewModels.Insert(index, viewModel);
                }
            }

            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
        }

        /// <inheritdoc/>
        public override void ComponentRemoved(
            Element owner,
            Element oldComponent,
            TransactionItem transactionItem)
        {
            if (oldComponent is CLibraryFunctionParameter parameter)
            {
                _parameterViewModels.RemoveWhere(viewModel =>
                    ReferenceEquals(viewModel.Model, parameter));
                // FirstOrDefault needs the collection to be non-empty here, which Initialize
                // ensures by always adding one item.
                if (ReferenceEquals(_returnParameterViewModel.FirstOrDefault().Model, parameter))
                {
                    // A removed return parameter is swapped for a void placeholder so the return
                    // row is never empty.
                    _returnParameterViewModel.RemoveAt(0);
                    CLibraryFunctionParameterViewModel viewModel = new CLibraryFunctionParameterViewModel(this);
                    _returnParameterViewModel.Add(viewModel);
                }
            }

            base.ComponentRemoved(owner, oldComponent, transactionItem);
        }

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            Initialize();
            // Content is refreshed after building the collections so the pane reflects the new
            // view models.
            this.EditSite?.RefreshCommandContent(RefreshCommandOption.ForceRefresh);
            base.OnInitialized();
        }

        /// <summary>
        /// Creates the command content for the configuration pane to add the entry point 
        /// prototype UI for the parameters.
        /// </summary>
        /// <param name="context"></param>
        public void CreateCommandContentForConfigurationPane(ICommandPresentationContext context)
        {
            // Builds the prototype group in order: function name, return label, return editor,
            // parameters label, parameter editor.
            ShellCommandInstance entryPointInstance =
                new ShellCommandInstance(CLibraryCommands.CLibraryFunctionPrototypeCommand, Model);
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(entryPointInstance))
            {
                ShellCommandInstance functionNameInstance = new ShellCommandInstance(CLibraryCommands.CLibraryFunctionNameCommand, Model);
                context.Add(functionNameInstance, new TextBoxFactory { LabelOrientation = System.Windows.Controls.Orientation.Vertical});
                context.Add(CLibraryCommands.CLibraryReturnLabelCommand, StaticTextFactory.ForConfigurationPane);
                context.Add(CLibraryCommands.CLibraryReturnParameterCommand, new CLibraryEntryPointParameterEditorVisualFactory(CLibraryReturnParameterDataContext));
                context.Add(CLibraryCommands.CLibraryParameterLabelCommand, StaticTextFactory.ForConfigurationPane);
                context.Add(CLibraryCommands.CLibraryParameterCommand, new CLibraryEntryPointParameterEditorVisualFactory(CLibraryParameterDataContext));
            }
        }

        /// <inheritdoc/>
        public override bool ModelDetached(Element modelElement)
        {
            // Refreshing on detach keeps the pane from showing content for a model that is gone.
            if (this.EditSite != null)
            {
                this.EditSite.RefreshCommandContent(RefreshCommandOption.ForceRefresh);
            }
            return base.ModelDetached(modelElement);
        }

        internal void Initialize()
        {
            // Clearing first lets Initialize run again without duplicating view models.
            _parameterViewModels.Clear(); 
            _returnParameterViewModel.Clear();
            
            // Create all of the parameter view models
            EntryPoint.Components.ForEach((Element component) =>
            {
                // Every component gets a view model, including ones not listed as parameters.
                FindOrCreateChildViewModel(component);
            });

            // The list is created this way to make sure the _parameterViewModel collection 
            // is always preserved due to bindings.
            _parameterViewModels.AddRange(EntryPoint.Parameters.Select(parameter =>
                (CLibraryFunctionParameterViewModel)FindOrCreateChildViewModel(parameter)));
            if (EntryPoint.ReturnParameter != null)
            {
                _returnParameterViewModel.Add((CLibraryFunctionParameterViewModel)FindOrCreateChildViewModel(EntryPoint.ReturnParameter));
            }
            else
            {
                CLibraryFunctionParameterViewModel viewModel = new CLibraryFunctionParameterViewModel(this);
                _returnParameterViewModel.Add(viewModel);   
            }
        }
    }
}
