using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.ConfigurationUI.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.Controls;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    internal static class RemapperCommands
    {
        private static bool CanExecuteOldName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = (RemapperViewModel) parameter.Parameter;
            // The parameter is expected to be checkable; a plain parameter would make this cast
            // throw.
            var checkableParameter = (ICheckableCommandParameter) parameter;

            // checked is oldname == label title
            checkableParameter.IsChecked = checkableParameter.LabelTitle == viewModel.OldName;
            // Always executable; only the checked state varies.
            return true;
        }

        /// <summary>
        /// This command handles setting the old name alias.  Uses the label title as the name
        /// and recommits it to the view model
        /// </summary>
        public static readonly ICommandEx OldNameCommand = new ShellSelectionRelayCommand(
                                                       (parameter, selection, host, site) => { ((RemapperViewModel)parameter.Parameter).OldName = parameter.LabelTitle; },
                                                       CanExecuteOldName);

        private static bool CanExecuteNewName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = (RemapperViewModel)parameter.Parameter;
            var checkableParameter = (ICheckableCommandParameter)parameter;

            // checked is newname == label title
            checkableParameter.IsChecked = checkableParameter.LabelTitle == viewModel.NewName;
            return true;
        }

        /// <summary>
        /// This command handles setting the new name alias.  Uses the label title as the name
        /// and recommits it to the view model
        /// </summary>
        public static readonly ICommandEx NewNameCommand = new ShellSelectionRelayCommand(
                                                       (parameter, selection, host, site) => { ((RemapperViewModel)parameter.Parameter).NewName = parameter.LabelTitle; },
                                                       CanExecuteNewName);

        /// <summary>
        /// This group is the ordered above the two pairs of combo boxes
        /// </summary>
        public static readonly ICommandEx AliasGroupCommand = new ShellRelayCommand(null,
                                                                  (parameter, host, site) => ((RemapperViewModel)parameter.Parameter).HaveDataToRename());

        /// <summary>
        /// This command sets the result of the dialog to true which should turn off the dialog.
        /// </summary>
        public static readonly ICommandEx OkCommand = new RelayCommandEx(arg => SetDialogResult(arg, true))
                                                      {
                                                          LabelTitle = LocalizedStrings.Formula_Remap_Label_OkButton,
                                                          UniqueId = "RemapperCommand." + nameof (OkCommand)
                                                      };

        /// <summary>
        /// This command sets the result of the dialog to false which should turn of the dialog
        /// without doing the rename.
        /// </summary>
        public static readonly ICommandEx CancelCommand = new RelayCommandEx(arg => SetDialogResult(arg, false))
                                                          {
                                                              LabelTitle = LocalizedStrings.Formula_Remap_Label_CancelButton,
                                                              UniqueId = "RemapperCommand." + nameof (CancelCommand)
                                                          };

        /// <summary>
        /// This helper methods makes it simpler to have a single place to put the (somewhat hacked and unsupported)
        /// dialog box.  As DialogResult should only be set in TestMode, we want to have a single locale where we check
        /// to see if we should set the bool or the dialog result.
        /// </summary>
        /// <param name="argument">An argument that will contain the View Model.</param>
        /// <param name="result">The value which we should return to the caller which opened the dialog.</param>
        private static void SetDialogResult(ICommandParameter argument, bool result)
        {
            var viewModel = (RemapperViewModel)argument.Parameter;
            // Setting this closes the dialog outside test mode, because assigning DialogResult
            // ends a modal window.
            viewModel.ShouldPerformRename = result;
        }
    }

    /// <summary>
    /// View model of the dialog that lets the user replace a used alias with a valid one.
    /// </summary>
    internal class RemapperViewModel : ViewModelBase, IProvideCommandContent, IChainedService, IWeightedService
    {
        private readonly IFormulaDataService _dataService = null;

        //This is one time use
        private bool? _shouldPerformRename = null;

        /// <summary>
        /// This property is used by the commands to set the dialog result.   It uses the
        /// Window object to set the value.
        /// 
        /// </summary>
        internal BaseWindow Dialog { get; set; }

        /// <summary>
        /// This contructor is used to setup up which aliases we should put into the command list.
        /// </summary>
        /// <param name="dataService"></param>
        public RemapperViewModel(IFormulaDataService dataService)
        {
            _dataService = dataService;
        }

        /// <summary>
        /// ShouldPerformRename should only be called after the popup is shown.
        /// If called before, it returns false.
        /// </summary>
        public bool ShouldPerformRename
        {
            get
            {
                // Closing through the window's close button leaves the value null, so it reads as
                // no rename.
                return _shouldPerformRename.HasValue && _shouldPerformRename.Value;
            }
            internal set
            {
                _shouldPerformRename = value;
                // In test mode no real window result is set, so only the stored flag records the
                // choice.
                if (!BaseWindow.ShowModalTestMode)
                {
                    // Requires Dialog to be assigned, which PromptRename does before the window
                    // can run commands.
                    Dialog.DialogResult = value;
                }
            }
        }

        /// <summary>
        /// Gets The Alias Information for what we should be renaming.
        /// </summary>
        public string OldName { get; internal set; }

        /// <summary>
        /// Gets the Alias Information for what the old name should become.
        /// </summary>
        public string NewName { get; internal set; }

        /// <summary>
        /// This method popups the dialog box, puts the used and valid aliases onto the custom command
        /// and then waits until either the popup is closed by the user or closed by the command system.
        /// </summary>
        /// <param name="site"></param>
        public void PromptRename(DocumentEditSite site)
        {
            SimpleContentTemplate content = new SimpleContentTemplate(site) { DataContext = this };
            Dialog = new BaseWindow()
                {
                    ShowCloseButton = true,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    Content = content,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Title = LocalizedStrings.Formula_Remap_Label_PopupTitle
                };
            // Defaults are set before showing so the first used and first valid alias appear
            // selected; either stays null when its list is empty.
            UpdateDefaultNameValues();
            // Blocks until the dialog closes; ShouldPerformRename is meaningful only after this
            // returns.
            Dialog.ShowModal(site.EditControl, null, null);
        }


        /// <summary>
        /// This method determines if the alias information can retrieve any viable aliases to change.
        /// </summary>
        /// <returns></returns>
        public bool HaveDataToRename()
        {
            // Renaming needs both a source and a target, so either list being empty disables the
            // choices.
            return !_dataService.UsedAliases.IsEmpty() && !_dataService.ValidAliases.IsEmpty();
        }

        /// <summary>
        /// This method updates the default names based on what the data service has in it.
        /// </summary>
        /// <remarks>
        /// This method makes the current alias be the old name and the first alias the new name.
        /// </remarks>
        private void UpdateDefaultNameValues()
        {
            OldName = _dataService.UsedAliases.FirstOrDefault();
            NewName = _dataService.ValidAliases.FirstOrDefault();
        }


        /// <summary>
        /// This method does the work of creating the UI to be dispalyed.  In this method we add the grid and
        /// the pairs of combo boxes.  In this UI, user should only be allowed to use the combo boxes to change
        /// the values in their respective combo boxes.
        /// </summary>
        /// <param name="context"></param>
        public void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddSimpleTemplateMainContent())
            {
                // Three rows by two columns: the two combo boxes each span both columns of rows 0
                // and 1, and OK and Cancel share row 2; children are placed in the order added
                // below.
                using (context.AddGroup(new ShellRelayCommand { UniqueId = "RemapperViewModel.Grid" },
                                        new GridLayoutFactory
                                        {
                                            NumberOfColumns = 2,
                                            NumberOfRows = 3,
                                            MarginForChildren = new SMThickness(3.0f),
                                            ChildrenDefinition = new[]
                                                                 {

                                                                     new GridLayoutFactoryChild(0, 0, 1, 2),
                                                                     new GridLayoutFactoryChild(1, 0, 1, 2),
                                                                     new GridLayoutFactoryChild(2, 0),
                                                                     new GridLayoutFactoryChild(2, 1)
                                                                 }
                                        }))
                {
                    using (context.AddGroup(RemapperCommands.AliasGroupCommand.SetParameter(this)
                                                            .SetLabelTitle(Resources.LocalizedStrings.Formula_Remap_Label_ChooseOldChannel)
                                                            .SetUniqueId("RemapperViewModel.ChooseOldChannel"),
                                                            ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        // Unique ids include the alias, so a repeated alias yields the same id
                        // twice.
                        foreach (var alias in _dataService.UsedAliases)
                        {
                            context.Add(RemapperCommands.OldNameCommand.SetParameter(this)
                                                        .SetLabelTitle(alias)
                                                        .SetUniqueId($"RemapperViewModel.Used:{alias}"),
                                        ComboBoxItemFactory.ForConfigurationPane);
                        }
                    }
                    using (context.AddGroup(RemapperCommands.AliasGroupCommand.SetParameter(this)
                                                            .SetLabelTitle(Resources.LocalizedStrings.Formula_Remap_Label_ChooseNewChannel)
                                                            .SetUniqueId("RemapperViewModel.ChooseNewChannel"),
                                                            ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        foreach (var alias in _dataService.ValidAliases)
                        {
                            context.Add(RemapperCommands.NewNameCommand.SetParameter(this)
                                                        .SetLabelTitle(alias)
                                                        .SetUniqueId($"RemapperViewModel.New:{alias}"),
                                        ComboBoxItemFactory.ForConfigurationPane);
                        }
                    }
                    // Order matters: the first button fills cell (2,0) and the second (2,1).
                    context.Add(RemapperCommands.OkCommand.SetParameter(this), ButtonFactory.ForConfigurationPane);
                    context.Add(RemapperCommands.CancelCommand.SetParameter(this), ButtonFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// This property help with trouble shooting as it determines as part of what we have contributed
        /// are we a part of.  The console logs will reflect this information.
        /// </summary>
        public string EditingContext
        {
            get { return GetType().FullName; }
        }

        /// <summary>
        /// we want to be in between everyone.  That way we can override the commands that might be there
        /// </summary>
        public double GetWeight<T>()
        {
            // A weight of 0.5 places this service between lower and higher weighted ones in the
            // chain.
            return 0.5;
        }

        /// <summary>
        /// Although this method seems to do nothing, we return flase in order to ensure people
        /// further down the chain can also process their own body of work.
        /// </summary>
        public bool GetHandled<T>()
        {
            // Returning false lets later services in the chain add their own contributions too.
            return false;
        }
    }
}
