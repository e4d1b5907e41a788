using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// A part item that has visibility and command parameters.
    /// </summary>
    public class PartItem : Control, ICommandSourceEx
    {
        /// <summary>
        /// A property that tracks the visible property of the part item.
        /// </summary>
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(nameof(Visible),
            typeof(bool?), typeof(PartItem), new PropertyMetadata(OnVisibleChanged));

        /// <summary>
        /// A property that tracks the locked state of the part item.
        /// </summary>
        public static readonly DependencyProperty LockedProperty = DependencyProperty.Register(nameof(Locked),
            typeof(bool), typeof(PartItem), new PropertyMetadata(OnLockedChanged));

        /// <summary>
        /// Dependency property for command.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command",
                typeof(ICommand),
                typeof(PartItem),
                new FrameworkPropertyMetadata(null,
                    OnCommandChanged));

        /// <summary>
        /// Dependency property for command parameter.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter",
                typeof(object),
                typeof(PartItem),
                new PropertyMetadata(null,
                    OnCommandParameterChanged));

        /// <summary>
        /// Dependency property for command target.
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty =
            DependencyProperty.Register("CommandTarget", typeof(IInputElement),
                typeof(PartItem),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for state.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(string),
                typeof(PartItem),
                new PropertyMetadata(null));

        private EventHandler _canExecuteChangedHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="PartItem"/> class.
        /// </summary>
        public PartItem(bool? partVisible, bool locked)
        {
            DefaultStyleKey = typeof(PartItem);
            // The parameter object is created before the bindings below, because both bindings
            // read their source paths through it; the default constructor passes true for both, so
            // a new item starts visible and locked.
            CommandParameter = new PartItemCommandParameter { Locked = locked, PartVisible = partVisible };

            // All bindings use this part item as their datacontext.
            DataContext = this;

            // Bind the Visible property to the PartVisible value stored on the PartItemCommandParameter.
            SetBinding(VisibleProperty, new Binding($"{nameof(CommandParameter)}.PartVisible")
            {
                RelativeSource = RelativeSource.Self,
                Mode = BindingMode.TwoWay
            });

            // Bind the Locked property to the Locked value stored on the PartItemCommandParameter.
            SetBinding(LockedProperty, new Binding($"{nameof(CommandParameter)}.{nameof(Locked)}")
            {
                RelativeSource = RelativeSource.Self,
            });
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PartItem"/> class.
        /// </summary>
        public PartItem() : this(true, true)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether the part is visible.
        /// </summary>
        public bool? Visible
        {
            get => (bool?)GetValue(VisibleProperty);
            set => SetValue(VisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the part is locked.
        /// </summary>
        public bool Locked
        {
            get => (bool)GetValue(LockedProperty);
            set => SetValue(LockedProperty, value);
        }

        /// <summary>
        /// Gets or sets the command to invoked on just click.
        /// </summary>
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Gets or sets the command parameter.
        /// </summary>
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// Gets or sets the command target.
        /// </summary>
        public IInputElement CommandTarget
        {
            get => (IInputElement)GetValue(CommandTargetProperty);
            set => SetValue(CommandTargetProperty, value);
        }

        /// <summary>
        /// Gets or sets the command state.
        /// </summary>
        public string State
        {
            get => (string)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        /// <summary>
        /// Called when visible property changed in PropertyMetaData.
        /// </summary>
        private static void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            PartItem partItem = sender as PartItem;
            // Notifying is set while the parameter itself reports a change, so a value pushed back
            // through the binding does not execute the command a second time.
            if (partItem != null && !((PartItemCommandParameter)partItem.CommandParameter).Notifying)
            {
                ((PartItemCommandParameter)partItem.CommandParameter).PartVisible = (bool?)args.NewValue;
                // The command runs with this item as its source, so it receives CommandParameter
                // rather than the raw bool.
                CommandHelpers.ExecuteCommandSource(partItem);
            }
        }

        /// <summary>
        /// Called when locked property changed in PropertyMetaData.
        /// </summary>
        private static void OnLockedChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            PartItem manager = sender as PartItem;
            if (manager != null)
            {
                // Every change of Locked runs the command, including a change that arrives through
                // the binding from the parameter, since no Notifying guard applies here.
                CommandHelpers.ExecuteCommandSource(manager);
            }
        }

        /// <summary>
        /// Called when CommandProperty changed in Property Metadata.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var partItem = (PartItem)d;
            var oldCommand = (ICommand)e.OldValue;
            var newCommand = (ICommand)e.NewValue;

            // The old command is unhooked first so the stored handler, which is shared by only one
            // command at a time, is removed from the command it was added to.
            if (oldCommand != null)
            {
                partItem.UnhookCommand(oldCommand);
            }

            // The base handling runs between unhook and hook, so it sees the command change while
            // neither command has the handler attached.
            BaseCommandParameter.HandleCommandChanged(d, e);

            if (newCommand != null)
            {
                partItem.HookCommand(newCommand);
            }
        }

        private void HookCommand(ICommand command)
        {
            // The handler is kept in a field so the same delegate instance can be removed later; a
            // new lambda would not match on unsubscribe.
            _canExecuteChangedHandler =
                (o, args) =>
                {
                    UpdateCanExecute();
                };

            command.CanExecuteChanged += _canExecuteChangedHandler;
            // Enabled state is refreshed at once because CanExecuteChanged may not fire until the
            // command's state next changes.
            UpdateCanExecute();
        }

        private void UnhookCommand(ICommand command)
        {
            if (_canExecuteChangedHandler != null)
            {
                command.CanExecuteChanged -= _canExecuteChangedHandler;
                _canExecuteChangedHandler = null;
            }

            // After unhooking, this recomputes enabled state against whatever Command is current
            // at the time of the call.
            UpdateCanExecute();
        }

        /// <summary>
        /// Called when CommandParameterProperty changed in Property Metadata.
        /// </summary>
        private static void OnCommandParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            _ = (PartItem)d;
            _ = e.OldValue;
            _ = e.NewValue;
            // The discards only force the casts to run, so a sender that is not a PartItem throws
            // here before the base handling.
            BaseCommandParameter.HandleCommandParameterChanged(d, e);
        }

        private void UpdateCanExecute()
        {
            // With no command, enabled state is whatever CanExecuteCommandSource reports for a
            // source without one.
            IsEnabled = CommandHelpers.CanExecuteCommandSource(this);
        }
    }
}
