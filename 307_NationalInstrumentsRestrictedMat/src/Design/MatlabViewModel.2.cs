using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// The primary view model for the Matlab document editor control.
    /// </summary>
    public class MatlabViewModel : SharedLibraryViewModel
    {
        /// <summary>
        /// Created on first access of AddMatlabEntryPointCommand and reused afterwards.
        /// </summary>
        private ICommand _addMatlabEntryPointCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="MatlabViewModel"/> class.
        /// </summary>
        /// <param name="definition">The element.</param>
        public MatlabViewModel(MatlabDefinition definition)
            : base(definition)
        {
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // The list of entry points has one button for adding entry points on it,
            // then each entry point itself.  The call base(e) codepath places the "Add Entry Point"
            // button in the list, followed by nothing else.  So we extract it, and then
            // add items for each entry point in the definition.
            ShellButton addEntryButton = ButtonAndEntryPointsCollection.OfType<ShellButton>().Single(button => button.Name == "AddEntryPointButton");
            // Generic entry point view models from the base are removed and replaced with Matlab
            // ones below; the button is removed too so it can be put back at the end.
            ButtonAndEntryPointsCollection.RemoveWhere(o => o == addEntryButton || o is SharedLibraryEntryPointViewModel);
            ButtonAndEntryPointsCollection.AddRange(EntryPoints.Select(entry => new MatlabEntryPointViewModel((MatlabEntryPoint)entry)
            {
                ParentViewModel = this
            }));

            // Fix up the add entry point button.
            addEntryButton.Content = LocalizedStrings.MatlabViewModel_AddMatlabEntryPointButtonLabel;
            addEntryButton.Command = AddMatlabEntryPointCommand;
            addEntryButton.FontStyle = System.Windows.FontStyles.Normal;
            // Adding the button last keeps it after every entry point, which ComponentAdded relies
            // on when computing insert positions.
            ButtonAndEntryPointsCollection.Add(addEntryButton);
        }

        /// <inheritdoc />
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);

            // Fetch the PathSelector which is used to pick the MATLAB file path.
            ShellPathSelector pathSelector =
                VisualTreeWalker.FindVisualChild<ShellPathSelector>(view, selector => selector.Name == "PART_PathSelector");

            // The default filter that the shared library uses needs .ptx and such, so we'll clear them.
            pathSelector?.Filters.Clear();
            // Then we'll register the filters we need.
            pathSelector?.Filters.Add(new FileDialogFilter(LocalizedStrings.MatlabDocument_FileBrowseName, "m", "mlx"));

            // Then we'll set the file dialog prompt to change it as well.
            if (pathSelector != null)
            {
                pathSelector.Prompt = LocalizedStrings.MatlabDocument_FileDialogPromptName;
            }
        }

        /// <summary>
        /// Gets the MatlabDefinition represented in this instance.
        /// </summary>
        public MatlabDefinition MatlabDefinition => (MatlabDefinition)Element;

        /// <summary>
        /// Gets the AddMatlabEntryPointCommand.
        /// </summary>
        public ICommand AddMatlabEntryPointCommand
        {
            get
            {
                if (_addMatlabEntryPointCommand == null)
                {
                    _addMatlabEntryPointCommand = new RelayCommand(arg =>
                    {
                            AddMatlabEntryPoint(arg as string);
                    }
                    );
                }
                return _addMatlabEntryPointCommand;
            }
        }

        /// <summary>
        /// Handles <see cref="AddMatlabEntryPointCommand"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This is also checks for string.empty")]
        public void AddMatlabEntryPoint(string userFacingName)
        {
            // We detect whether there is a DLL path specified, and if so, we suggest a sub-VI whose name matches
            // the library being imported with.  Otherwise, we give it a generic name.
            string dllName = DllName;
            // With no file path set, the name passed by the command is used; the command passes
            // null when its argument is not a string.
            if (string.IsNullOrEmpty(dllName))
            {
                dllName = userFacingName;
            }
            else // chop the extension
            {
                // With a path set, the entry point is named after the file, e.g.
                // "C:\\scripts\\filter.m" gives "filter".
                dllName = LongPath.GetFileNameWithoutExtension(dllName);
            }

            // Entry point creation is done inside one transaction so it undoes as a single step.
            using (IActiveTransaction tx = MatlabDefinition.TransactionManager.BeginTransaction(LocalizationHelpers.NotLocalized("Add matlab entry point: ") + dllName))
            {
                // Does the work now that we have a name and we're under a transaction.
                MatlabDefinition.AddMatlabEntryPoint(dllName);
                tx.Commit();
            }
        }

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // If the component is a shared library entry point, we will handle it specially:
            MatlabEntryPoint entryPoint = (newComponent as Envoy)?.ReferenceDefinition as MatlabEntryPoint;
            // Only envoys that reference a MatlabEntryPoint are handled here; everything else goes
            // to the base class.
            if (entryPoint != null)
            {
                // Create a viewmodel for it. It will insert itself into the document automatically
                var viewModel = new MatlabEntryPointViewModel(entryPoint)
                {
                    ParentViewModel = this
                };

                // Since the element has been added as an Envoy (service node), we need to register the child envoys
                // and their parameters with the edit control (they are not normal diagram items).
                if (EditControl != null)
                {
                    EditControl.RegisterDesignerItem(viewModel, viewModel.Element);
                    // Selecting before registering the parameters makes them appear on the diagram
                    // and in the palette.
                    viewModel.Select();
                    // Since we register the parameter view models while the node is selected, they appear on the diagram and in the palette.
                    foreach (var parameterViewModel in viewModel.ParameterViewModels)
                    {
                        EditControl.RegisterDesignerItem(parameterViewModel, parameterViewModel.Element);
                    }
                }

                // Disregard the add-button when inserting into the list.
                int plusButtonCount = owner.Components.Count() - owner.Components.OfType<Envoy>().Count();
                ButtonAndEntryPointsCollection.Insert(insertedAtIndex - plusButtonCount, viewModel);
                NotifyPropertyChanged(nameof(EntryPoints));
            }
            else
            {
                base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            }
        }

        /// <inheritdoc />
        public string PlatformSpecificPathToLibrary
        {
            get
            {
                if (string.IsNullOrEmpty(MatlabDefinition.PlatformSpecificPathToLibrary))
                {
                    // Shows a placeholder in angle brackets when no file path is set; the getter
                    // then does not return the stored value.
                    return "<" + LocalizedStrings.MatlabViewModel_DefaultFilePath + ">";
                }
                return MatlabDefinition.PlatformSpecificPathToLibrary;
            }
            set
            {
                // Equal values are ignored, so no empty transaction or notifications are produced.
                if (MatlabDefinition.PlatformSpecificPathToLibrary != value)
                {
                    MatlabDefinition.TransactionManager.TransactUser("Changing the MATLAB file path", () => MatlabDefinition.PlatformSpecificPathToLibrary = value);
                    NotifyPropertyChanged(nameof(PlatformSpecificPathToLibrary));
                    // DllName is derived from the path, so it is raised together with the path.
                    NotifyPropertyChanged(nameof(DllName));
                    foreach (var viewModel in ButtonAndEntryPointsCollection.OfType<MatlabEntryPointViewModel>())
                    {
                        // Entry points take their names from the script file, so each one is told
                        // to refresh.
                        viewModel.MatlabNameChanged();
                    }
                }
            }
        }
    }
}
