/*
 * A content control that works as a command source, exposing Command, CommandParameter and
 * CommandTarget as dependency properties and keeping its IsEnabled in step with the command. The
 * constructor installs a TerminalIconCommandParameter as the parameter and binds DataTypeBrush and
 * ShowWiredIcon to that object's PlatformBrush and ShowWiredIcon. When Command changes, the old
 * command's CanExecuteChanged handler is removed, BaseCommandParameter.HandleCommandChanged is
 * called, and then the new command is hooked. Enablement is re-evaluated on every hook, every
 * unhook and every CanExecuteChanged of the hooked command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;

using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    public class TerminalConfigControl : ContentControl, ICommandSourceEx
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalConfigControl"/> class.
        /// </summary>
        public TerminalConfigControl()
        {
            // Selects the implicit style keyed on this type, which is where the control's template
            // comes from.
            DefaultStyleKey = typeof (TerminalConfigControl);
            // Assigning the parameter here already runs OnCommandParameterChanged, so
            // BaseCommandParameter sees this object before any Command is set.
            CommandParameter = new TerminalIconCommandParameter();

            // The binding's Source is the object assigned just above and stays fixed, so a later
            // CommandParameter value does not rebind DataTypeBrush or ShowWiredIcon.
            this.SetBinding(DataTypeBrushProperty,
                            new Binding("PlatformBrush")
                                {Source = CommandParameter});
            this.SetBinding(ShowWiredIconProperty,
                            new Binding("ShowWiredIcon")
                                { Source=CommandParameter });
        }
        #endregion
        #region Property
        /// <summary>Command dependency property</summary>
        public static readonly DependencyProperty CommandProperty =
                DependencyProperty.Register(
                "Command", typeof(ICommand), typeof(TerminalConfigControl),
                new FrameworkPropertyMetadata((ICommand)null, OnCommandChanged));

        /// <summary>CommandParameter dependency property</summary>
        public static readonly DependencyProperty CommandParameterProperty =
                DependencyProperty.Register(
                "CommandParameter", typeof(object), typeof(TerminalConfigControl),
                new PropertyMetadata((object)null, OnCommandParameterChanged));

        /// <summary>CommandTarget dependency property</summary>
        public static readonly DependencyProperty CommandTargetProperty =
               DependencyProperty.Register(
               "CommandTarget", typeof(object), typeof(TerminalConfigControl),
               new PropertyMetadata((object)null));

        /// <summary>State dependency property</summary>
        public static readonly DependencyProperty StateProperty =
                DependencyProperty.Register(
                "State", typeof(string), typeof(TerminalConfigControl),
                new PropertyMetadata((object)null));

        /// <summary>DataTypeBrush dependency property</summary>
        public static readonly DependencyProperty DataTypeBrushProperty =
                DependencyProperty.Register(
                nameof(DataTypeBrush), typeof(PlatformBrush), typeof(TerminalConfigControl),
                new PropertyMetadata(default(PlatformBrush)));

        /// <summary>ShowWiredIcon dependency property</summary>
        public static readonly DependencyProperty ShowWiredIconProperty =
                DependencyProperty.Register(
                nameof(ShowWiredIcon), typeof(bool), typeof(TerminalConfigControl),
                new PropertyMetadata(false));
        #endregion

        #region Public Properties and Fields
        /// <summary>The button's <see cref="ICommand"/> destination.</summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>Command argument to pass to the <see cref="ICommand"/> destination.</summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>The IInputElement that is to be sent to the <see cref="ICommand"/> as its target.</summary>
        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        /// <summary>The string state that the probe is in</summary>
        public string State
        {
            get { return (string)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        /// <summary>The PlatformBrush that should color the datatype of this value</summary>
        public PlatformBrush DataTypeBrush
        {
            get { return (PlatformBrush)GetValue(DataTypeBrushProperty); }
            set { SetValue(DataTypeBrushProperty, value); }
        }

        /// <summary>
        /// The constructor's binding writes through ShowWiredIconProperty and bypasses this setter,
        /// so logic added to the setter would not run for bound updates.
        /// </summary>
        public bool ShowWiredIcon
        {
            get { return (bool)GetValue(ShowWiredIconProperty); }
            set
            {
                SetValue(ShowWiredIconProperty, value);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>OnCommandChanged Function</summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TerminalConfigControl ctrl = (TerminalConfigControl)d;

            ICommand oldCmd = (ICommand)e.OldValue;
            ICommand newCmd = (ICommand)e.NewValue;

            // On the first assignment OldValue is null, so there is nothing to unhook.
            if (oldCmd != null)
            {
                ctrl.UnhookCommand(oldCmd);
            }

            // Runs after the old command is released and before the new one is hooked.
            BaseCommandParameter.HandleCommandChanged(d, e);

            if (newCmd != null)
            {
                ctrl.HookCommand(newCmd);
            }
        }
        /// <summary>HookCommand Function</summary>
        private void HookCommand(ICommand command)
        {
            // The delegate is kept in a field because only the same instance can be removed from
            // CanExecuteChanged later. The field holds one handler, so only one command is hooked
            // at a time, which the unhook-then-hook order in OnCommandChanged preserves.
            _canExecuteChangedHandler = delegate (object o, System.EventArgs args)
            {
                UpdateCanExecute();
            };

            command.CanExecuteChanged += _canExecuteChangedHandler;
            // Sets IsEnabled for the new command at once instead of waiting for its first
            // CanExecuteChanged.
            UpdateCanExecute();
        }
        /// <summary>UnhookCommand Function</summary>
        private void UnhookCommand(ICommand command)
        {
            if (_canExecuteChangedHandler != null)
            {
                command.CanExecuteChanged -= _canExecuteChangedHandler;
                _canExecuteChangedHandler = null;
            }

            // Inside the property callback, GetValue already returns the new Command, so this
            // evaluation reflects the replacement command, or null when Command was cleared.
            UpdateCanExecute();
        }
        /// <summary>OnCommandParameterChanged Function</summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private static void OnCommandParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BaseCommandParameter.HandleCommandParameterChanged(d, e);
        }
        /// <summary>
        /// Non-null only while a command is hooked; UnhookCommand sets it back to null.
        /// </summary>
        private EventHandler _canExecuteChangedHandler;
        /// <summary>UpdateCanExecute Function</summary>
        private void UpdateCanExecute()
        {
            // IsEnabled is recomputed from this control as a whole, so the current Command,
            // CommandParameter and CommandTarget together decide it, not the command that raised
            // the event.
            IsEnabled = CommandHelpers.CanExecuteCommandSource(this);
        }
        #endregion
    }
}
