using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// Control that can be attached to a ShellComboBox. 
    /// </summary>
    [System.Windows.TemplatePart(Name = "PART_TargetSelector", Type = typeof(ShellComboBox))]
    public class TargetSelectorControl : Control , ICommandSourceEx, ISelectionChangedObserver
    {
        private EventHandler _canExecuteChangedHandler;
        private ShellComboBox _comboBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetSelectorControl" /> class.
        /// </summary>
        public TargetSelectorControl()
        {
            // Selects the default template keyed to this type, which must provide
            // PART_TargetSelector for the choices to show.
            DefaultStyleKey = typeof(TargetSelectorControl);
            ViewModel = new TargetSelectorViewModel();
            DataContext = ViewModel;
            // Gives the view model its view; UpdateTargets later casts View back to
            // TargetSelectorControl.
            ViewModel.BindToView(this);
            // Set in the constructor, so OnCommandParameterChanged runs before any template is
            // applied.
            CommandParameter = new BaseCommandParameter();
        }

        internal TargetSelectorViewModel ViewModel { get; set; } 

        /// <summary>
        /// This dependency property is used to set the ShellComboBox's Command.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(TargetSelectorControl), new FrameworkPropertyMetadata(null, OnCommandChanged));

        /// <summary>
        /// This dependency property is used to set the ShellComboBox's CommandParameter.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(TargetSelectorControl), new PropertyMetadata(null, OnCommandParameterChanged));

        /// <summary>
        /// This dependency property is used to set the ShellComboBox's CommandTarget.
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register("CommandTarget", typeof(object), typeof(TargetSelectorControl), new PropertyMetadata(null));

        /// <summary>
        /// This dependency property is used to set the ShellComboBox's State for svg icons.
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register("State", typeof(string), typeof(TargetSelectorControl), new PropertyMetadata(null));

        /// <summary>
        /// A command used for service command on the target selector selection event.
        /// </summary>
        public static readonly ShellRelayCommand SelectedTarget = new ShellRelayCommand(OnSelectedTargetHandler, CanSelectTarget);

        /// <summary>
        /// Gets/sets the command to execute in response to user interaction.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Gets/sets the parameter to be passed to the command if the command supports parameters.
        /// </summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Gets/sets the element intended to receive that the <see cref="ICommand"/> show should be applied to.
        /// </summary>
        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        /// <summary>
        /// Gets/sets the state for svg icons.
        /// </summary>
        public string State
        {
            get { return (string)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        #region DependencyPropertyChanged handlers
        /// <summary>
        /// This Method gets called when the Command Dependency Property is changed.
        /// </summary>
        /// <param name="d">Dependency Object whose DP value was changed</param>
        /// <param name="e">DP event args</param>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TargetSelectorControl targetSelectorControl = (TargetSelectorControl)d;
            ICommand oldCommand = (ICommand)e.OldValue;
            ICommand newCommand = (ICommand)e.NewValue;

            if (oldCommand != null)
            {
                targetSelectorControl.UnhookCommand(oldCommand);
            }
            // Runs between unhook and hook; the old command is detached before the parameter
            // helper sees the change.
            BaseCommandParameter.HandleCommandChanged(d, e);

            if (newCommand != null)
            {
                targetSelectorControl.HookCommand(newCommand);
            }
        }

        /// <summary>
        /// Adds a reference to the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        private void HookCommand(ICommand command)
        {
            // The handler is kept in a field so UnhookCommand can remove the same delegate. Only
            // one command is tracked at a time.
            _canExecuteChangedHandler = (o, args) => UpdateCanExecute();
            command.CanExecuteChanged += _canExecuteChangedHandler;

            UpdateCanExecute();
        }

        /// <summary>
        /// Removes the reference to the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        private void UnhookCommand(ICommand command)
        {
            // Guards against unhooking when no handler was ever hooked.
            if (_canExecuteChangedHandler != null)
            {
                command.CanExecuteChanged -= _canExecuteChangedHandler;
                _canExecuteChangedHandler = null;
            }

            // Re-evaluated after unhooking, so IsEnabled reflects the state once the command is
            // gone.
            UpdateCanExecute();
        }

        /// <summary>
        /// This Method gets called when the CommandParameter Dependency Property is changed.
        /// </summary>
        /// <param name="d">Dependency Object whose DP value was changed</param>
        /// <param name="e">DP event args</param>
        private static void OnCommandParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var targetSelectorControl = (TargetSelectorControl) d;
            var oldCommandParameter = e.OldValue;
            var newCommandParameter = e.NewValue;
            BaseCommandParameter.HandleCommandParameterChanged(d, e);
        }

        private void UpdateCanExecute()
        {
            // IsEnabled is driven entirely by the command source, so it overrides any value set
            // elsewhere when the command changes.
            IsEnabled = CommandHelpers.CanExecuteCommandSource(this);
        }
        #endregion

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        /// <QualityBand>Preview</QualityBand>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template part may be missing; every later use of _comboBox checks for null.
            _comboBox = (ShellComboBox)this.GetTemplateChild("PART_TargetSelector");
            if (_comboBox != null)
            {
                ((IServiceAggregator) _comboBox.CommandParameter).SetService(ViewModel);
            }
            // Pushes the current targets, because UpdateChoices skipped them while no template was
            // applied.
            UpdateChoices();
        }

        /// <summary>
        /// Ignores parameters that are not choice parameters or whose selection is not a
        /// TargetInformation.
        /// </summary>
        private static void OnSelectedTargetHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            if (choiceParameter != null)
            {
                var choice  = choiceParameter.SelectedChoice as TargetInformation;
                if (choice != null)
                {
                    choice.Execute(parameter);
                }
            }
        }

        /// <summary>
        /// Always returns true; it is used to sync the combo box's chosen label to the view model's
        /// selected target.
        /// </summary>
        private static bool CanSelectTarget(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            if (choiceParameter != null)
            {
                TargetSelectorViewModel targetSelector = choiceParameter.QueryService<TargetSelectorViewModel>().FirstOrDefault();
                if (targetSelector != null)
                {
                    choiceParameter.Chosen = targetSelector.SelectedTargetName;
                }
            }
            return true;
        }

        /// <summary>
        /// This method will make sure the combobox reloads its menu.
        /// </summary>
        public void UpdateChoices()
        {
            if (_comboBox != null)
            {
                ((ChoiceCommandParameter) _comboBox.CommandParameter).Choices = ViewModel.Targets;
            }
        }

        /// <summary>
        /// Attaches an edit site to the view
        /// </summary>
        /// <param name="site">The edit site.</param>
        public void AttachEditSite(DocumentEditSite site)
        {
            // Clears first so the previous editor's observers and listeners are released even when
            // the new site has no DocumentEditor.
            ViewModel.DocumentEditor = null;
            // The data context stays null unless a DocumentEditor is found, which blanks bindings
            // for other editor types.
            DataContext = null;
            if (site != null)
            {
                var editor = site.DocumentEditor as DocumentEditor;
                if (editor != null)
                {
                    ViewModel.DocumentEditor = editor;
                    DataContext = ViewModel;
                }
            }
            if (ViewModel != null)
            {
                // With no document attached, UpdateTargets does nothing and the previous Targets
                // and name stay as they were.
                ViewModel.UpdateTargets();
            }
        }

        #region ISelectionChangedObserver Implementation
        /// <summary>
        /// Attaches it to the selected items
        /// </summary>
        /// <param name="selectedItems">The list of viewmodels</param>
        /// <param name="host">Composition host</param>
        /// <param name="site">Edit site of the view</param>
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site) 
        {
            AttachEditSite(site);
        }

        /// <summary>
        /// Detach
        /// </summary>
        public void Detach()
        {
            // Detaching reuses the null-site path of AttachEditSite.
            AttachEditSite(null);
        }
        #endregion
    }
}
