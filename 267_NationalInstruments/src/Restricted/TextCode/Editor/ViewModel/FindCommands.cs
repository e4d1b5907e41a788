using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.MocCommon;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.Restricted.TextCode.Design;
using System.Windows.Controls.Primitives;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel
{
    /// <summary>
    /// Defines the commands used to support the inline and dockable find user interfaces.
    /// </summary>
    public static class FindCommands
    {
        /// <summary>
        /// Returns the instance of the FindControl associated with the Find UI displayed at the current nesting level.
        /// </summary>
        private static FindControl GetFindControl(ICompositionHost host)
        {
            var findViewModel = host.GetCurrentFindViewModel();
            // This is null both when no find view model is current and when its GoToControl is not
            // a FindControl.
            return findViewModel != null ? findViewModel.GoToControl as FindControl : null;
        }

        /// <summary>
        /// Runs the action against the find view model at the current nesting level. If none is
        /// current, the call is silently skipped, so each find and replace command does nothing.
        /// </summary>
        private static void CallFindViewModelMethod(ICompositionHost host, Action<FindViewModel> findCommand)
        {
            var findViewModel = host.GetCurrentFindViewModel();
            if (findViewModel != null)
            {
                findCommand(findViewModel);
            }
        }

        static void ExecuteShowFindSettings(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var findControl = GetFindControl(host);
            var viewModel = host.GetCurrentFindViewModel();
            // This is null when the invocation did not come with a checkable parameter.
            var checkableCommandParameter = parameter as ICheckableCommandParameter;

            // Both the control and the view model must exist at the current nesting level.
            // Otherwise the settings state is left unchanged.
            if (findControl == null || viewModel == null)
                return;

            // The visibility flips when the parameter is not checkable. A checkable
            // parameter, as from the "toggle" UI, sets SettingsVisible from its checked state.
            if (checkableCommandParameter == null)
                viewModel.SettingsVisible = !viewModel.SettingsVisible;
            else
                viewModel.SettingsVisible = checkableCommandParameter.IsChecked == true;
        }

        static bool CanExecuteLocalFindCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // All() returns true on an empty sequence, so with no node document command view
            // models the command stays enabled. One view model with local search disabled disables
            // it everywhere.
            return host.GetNodeDocumentCommandsViewModels().All(vmp => vmp.IsLocalSearchEnabled);
        }

        static void ExecuteFindNext(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CallFindViewModelMethod(host, findViewModel => findViewModel.FindNext());
        }

        static void ExecuteFindCurrentForward(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // FindCurrent takes an explicit direction. FindNext and FindPrevious take none, so the
            // two pairs are not interchangeable.
            CallFindViewModelMethod(host, findViewModel => findViewModel.FindCurrent(SearchDirection.Down));
        }

        static void ExecuteFindCurrentBackward(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CallFindViewModelMethod(host, findViewModel => findViewModel.FindCurrent(SearchDirection.Up));
        }

        static void ExecuteFindPrevious(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CallFindViewModelMethod(host, findViewModel => findViewModel.FindPrevious());
        }

        static void ExecuteShowOlderSearchHistory(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CallFindViewModelMethod(host, findViewModel => findViewModel.ShowOlderSearchHistory());
        }

        static void ExecuteShowNewerSearchHistory(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CallFindViewModelMethod(host, findViewModel => findViewModel.ShowNewerSearchHistory());
        }

        /// <summary>
        /// Attach the toggle button to the Search Option setting in the ViewModel (e.g. IsRegexSearchEnabled)
        /// </summary>
        /// <param name="host">The composition host</param>
        /// <param name="visual">Button's visual</param>
        /// <param name="option">The string name of the Search Option property in the ViewModel</param>
        private static void OnSearchOptionCommandAttached(ICompositionHost host, PlatformVisual visual, string option)
        {
            // The provider is a shared export, so every toggle bound here reads and writes the
            // same search options, whichever editor shows the button.
            var info = host.GetSharedExportedValue<ISearchInfoProvider>();
            // The path is the property name as a string, so renaming the property on the provider
            // breaks the binding silently, with no compile error.
            var binding = PlatformBinding.CreateBinding(option);
            binding.Source = info;
            // TwoWay lets a click on the toggle write straight into the provider. This is why the
            // toggle commands' execute delegates can be empty.
            binding.Mode = PlatformBindingMode.TwoWay;
            // IsChecked is bound rather than set once, so the button follows later changes to the
            // option made from elsewhere.
            visual.SetBinding(ToggleButton.IsCheckedProperty, binding);
        }

        /// <summary>
        /// Determines if we can search in the selection of the current text editor
        /// </summary>
        static bool OnCanSearchInSelection(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // This reads the shared FindViewModel export, not the one for the current nesting
            // level that the other commands use through GetCurrentFindViewModel.
            return host.GetSharedExportedValue<FindViewModel>().CanSearchInSelection;
        }

        static void ExecuteShowReplaceDialog(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var findControl = GetFindControl(host);
            // With no FindControl at the current nesting level, the replace UI cannot be shown, so
            // the command does nothing.
            if (findControl == null)
                return;

            findControl.ShowReplaceDialog();
        }

        static bool CanExecuteReplaceCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Don't allow replace command on read-only document or disabled search types (e.g. find in block diagram)
            return host.GetNodeDocumentCommandsViewModels().All(cvm => !cvm.IsReadOnly && cvm.IsLocalSearchEnabled);
        }

        static void ExecuteReplaceNext(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CallFindViewModelMethod(host, findViewModel => findViewModel.ReplaceNext());
        }

        static void ExecuteReplaceAll(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CallFindViewModelMethod(host, findViewModel => findViewModel.ReplaceAll());
        }

        /// <summary>
        /// Identifies the <see cref="ShowFindSettingsCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ShowFindSettingsCommand = new ShellRelayCommand(ExecuteShowFindSettings)
        {
            UniqueId = "NI.FindCommands:FindSettingsShowCommand",
            LabelTitle = TextCodeStrings.FindSettings,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/FindSettings_16x16.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/FindSettings_16x16.png"),
            UIType = "toggle"
        };

        /// <summary>
        /// Identifies the <see cref="FindNextCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx FindNextCommand = new ShellRelayCommand(
            ExecuteFindNext, CanExecuteLocalFindCommand)
        {
            UniqueId = "NI.FindCommands:FindNextCommand",
            LabelTitle = TextCodeStrings.FindNext,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/Down_Arrow.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/Down_Arrow.png"),
            UIType = "button"
        };

        /// <summary>
        /// Identifies the <see cref="FindCurrentForwardCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx FindCurrentForwardCommand = new ShellRelayCommand(
            ExecuteFindCurrentForward)
        {
            UniqueId = "NI.FindCommands:FindCurrentForwardCommand",
            LabelTitle = TextCodeStrings.FindCurrentForward
        };

        /// <summary>
        /// Identifies the <see cref="FindCurrentBackwardCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx FindCurrentBackwardCommand = new ShellRelayCommand(
            ExecuteFindCurrentBackward)
        {
            UniqueId = "NI.FindCommands:FindCurrentBackwardCommand",
            LabelTitle = TextCodeStrings.FindCurrentBackward
        };

        /// <summary>
        /// Identifies the <see cref="FindPreviousCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx FindPreviousCommand = new ShellRelayCommand(
            ExecuteFindPrevious, CanExecuteLocalFindCommand)
        {
            UniqueId = "NI.FindCommands:FindPreviousCommand",
            LabelTitle = TextCodeStrings.FindPrevious,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/Up_Arrow.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/Up_Arrow.png"),
            UIType = "button"
        };

        /// <summary>
        /// Identifies the <see cref="ShowOlderSearchHistoryCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ShowOlderSearchHistoryCommand = new ShellRelayCommand(
            ExecuteShowOlderSearchHistory)
        {
            UniqueId = "NI.FindCommands:ShowOlderSearchHistoryCommand",
            LabelTitle = TextCodeStrings.ShowOlderSearchHistory,
            UIType = "button"
        };

        /// <summary>
        /// Identifies the <see cref="ShowNewerSearchHistoryCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ShowNewerSearchHistoryCommand = new ShellRelayCommand(
            ExecuteShowNewerSearchHistory)
        {
            UniqueId = "NI.FindCommands:ShowNewerSearchHistoryCommand",
            LabelTitle = TextCodeStrings.ShowNewerSearchHistory,
            UIType = "button"
        };
        /// <summary>
        /// Identifies the <see cref="ToggleCaseSensitiveEnabledCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ToggleCaseSensitiveEnabledCommand = new ShellRelayCommand((p,h,s) => { },
            canExecute: null, attach: (v,p,h,s) => OnSearchOptionCommandAttached(h, v, "IsCaseSensitiveSearchEnabled"))
        {
            // The execute delegate is empty; the checked state is changed only through the TwoWay
            // binding set up when the command attaches to its visual.
            UniqueId = "NI.FindCommands:ToggleCaseSensitiveEnabledCommand",
            LabelTitle = TextCodeStrings.SearchCaseSensitive,
            UIType = "checkBox"
        };

        /// <summary>
        /// Identifies the <see cref="ToggleSearchInSelectionEnabledCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ToggleSearchInSelectionEnabledCommand = new ShellRelayCommand((p,h,s) => { },
            OnCanSearchInSelection, 
            (v,p,h,s) => OnSearchOptionCommandAttached(h, v, "IsSearchInSelectionEnabled"))
        {
            // Unlike the other toggles, this one also has a can-execute check, so it is disabled
            // when the shared find view model reports no searchable selection.
            UniqueId = "NI.FindCommands:ToggleSearchInSelectionEnabledCommand",
            LabelTitle = TextCodeStrings.SearchInSelection,
            UIType = "checkBox"
        };

        /// <summary>
        /// Identifies the <see cref="ToggleHighlightAllEnabledCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ToggleHighlightAllEnabledCommand = new ShellRelayCommand((p, h, s) => { },
            canExecute: null, attach: (v, p, h, s) => OnSearchOptionCommandAttached(h, v, "IsHighlightAllEnabled"))
        {
            UniqueId = "NI.FindCommands:ToggleHighlightAllEnabledCommand",
            LabelTitle = TextCodeStrings.SearchHighlightAll,
            UIType = "checkBox"
        };

        /// <summary>
        /// Identifies the <see cref="ToggleIsRegexSearchEnabledCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ToggleIsRegexSearchEnabledCommand = new ShellRelayCommand((p,h,s) => { },
            canExecute: null, attach: (v,p,h,s) => OnSearchOptionCommandAttached(h, v, "IsRegexSearchEnabled"))
        {
            UniqueId = "NI.FindCommands:ToggleIsRegexSearchEnabledCommand",
            LabelTitle = TextCodeStrings.SearchRegex,
            UIType = "checkBox"
        };
        
        /// <summary>
        /// Identifies the <see cref="ToggleIsWrapSearchEnabledCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ToggleIsWrapSearchEnabledCommand = new ShellRelayCommand((p,h,s) => { },
            canExecute: null, attach: (v,p,h,s) => OnSearchOptionCommandAttached(h, v, "IsWrapSearchEnabled"))
        {
            UniqueId = "NI.FindCommands:ToggleIsWrapSearchEnabledCommand",
            LabelTitle = TextCodeStrings.SearchWrapSearch,
            UIType = "checkBox"
        };

        /// <summary>
        /// Identifies the <see cref="ToggleIsWholeWordSearchEnabledCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ToggleIsWholeWordSearchEnabledCommand = new ShellRelayCommand((p,h,s) => { },
            canExecute: null, attach: (v,p,h,s) => OnSearchOptionCommandAttached(h, v, "IsWholeWordSearchEnabled"))
        {
            // The option name passed above must match a property on ISearchInfoProvider exactly,
            // or the toggle stays unbound.
            UniqueId = "NI.FindCommands:ToggleIsWholeWordSearchEnabledCommand",
            LabelTitle = TextCodeStrings.SearchWholeWord,
            UIType = "checkBox"
        };

        /// <summary>
        /// Identifies the <see cref="ShowReplaceDialogCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ShowReplaceDialogCommand = new ShellRelayCommand(
            ExecuteShowReplaceDialog, CanExecuteReplaceCommand)
        {
            UniqueId = "NI.FindCommands:ReplaceDialogShowCommand",
            LabelTitle = TextCodeStrings.ReplaceDialog,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/FindSettings_16x16.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/FindSettings_16x16.png"),
            UIType = "button"
        };

        /// <summary>
        /// Identifies the <see cref="ReplaceNextCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ReplaceNextCommand = new ShellRelayCommand(
            ExecuteReplaceNext, CanExecuteReplaceCommand)
        {
            UniqueId = "NI.FindCommands:ReplaceNextCommand",
            LabelTitle = TextCodeStrings.ReplaceNext,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/Replace_16x16.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/Replace_16x16.png"),
            UIType = "button"
        };


        /// <summary>
        /// Identifies the <see cref="ReplaceAllCommand"/> command. This field is read-only.
        /// </summary>
        public readonly static ICommandEx ReplaceAllCommand = new ShellRelayCommand(
            ExecuteReplaceAll, CanExecuteReplaceCommand)
        {
            UniqueId = "NI.FindCommands:ReplaceAllCommand",
            LabelTitle = TextCodeStrings.ReplaceAll,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/ReplaceAll_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), "Images/ReplaceAll_16x16.png"),
            UIType = "button"
        };
    }
}
