/*
 * WPF content control that acts as a command source, with Command, CommandParameter and
 * CommandTarget dependency properties and an IsEnabled state that follows the command's
 * CanExecute. The constructor sets a TerminalIconCommandParameter as the parameter and binds
 * DataTypeBrush and ShowWiredIcon to that object's PlatformBrush and ShowWiredIcon properties.
 * When Command changes, the old command's CanExecuteChanged handler is removed,
 * BaseCommandParameter is told of the change, and the new command is hooked. IsEnabled is
 * recomputed after each unhook and hook. State is stored with no change callback.
 */
using NationalInstruments.Core;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NationalInstruments.MocCommon.Design
{
  public class TerminalConfigurationControl : ContentControl, ICommandSourceEx
  {
    public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof (Command), typeof (ICommand), typeof (TerminalConfigurationControl), (PropertyMetadata) new FrameworkPropertyMetadata((object) null, new PropertyChangedCallback(TerminalConfigurationControl.OnCommandChanged)));
    public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof (object), typeof (TerminalConfigurationControl), new PropertyMetadata((object) null, new PropertyChangedCallback(TerminalConfigurationControl.OnCommandParameterChanged)));
    public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register("CommandTarget", typeof (IInputElement), typeof (TerminalConfigurationControl), new PropertyMetadata((object) null));
    public static readonly DependencyProperty StateProperty = DependencyProperty.Register("State", typeof (string), typeof (TerminalConfigurationControl), new PropertyMetadata((object) null));
    /// <summary>
    /// The delegate is kept so the same instance can be removed from CanExecuteChanged, because a
    /// new lambda would not match the subscribed one.
    /// </summary>
    private EventHandler _canExecuteChangedHandler;
    public ICommand Command
    {
      get
      {
        return (ICommand) this.GetValue(TerminalConfigurationControl.CommandProperty);
      }
      set
      {
        this.SetValue(TerminalConfigurationControl.CommandProperty, (object) value);
      }
    }

    public object CommandParameter
    {
      get
      {
        return this.GetValue(TerminalConfigurationControl.CommandParameterProperty);
      }
      set
      {
        this.SetValue(TerminalConfigurationControl.CommandParameterProperty, value);
      }
    }

    public IInputElement CommandTarget
    {
      get
      {
        return (IInputElement) this.GetValue(TerminalConfigurationControl.CommandTargetProperty);
      }
      set
      {
        this.SetValue(TerminalConfigurationControl.CommandTargetProperty, (object) value);
      }
    }

    public string State
    {
      get
      {
        return (string) this.GetValue(TerminalConfigurationControl.StateProperty);
      }
      set
      {
        this.SetValue(TerminalConfigurationControl.StateProperty, (object) value);
      }
    }

    private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      TerminalConfigurationControl configurationControl = (TerminalConfigurationControl) d;
      ICommand oldValue = (ICommand) e.OldValue;
      ICommand newValue = (ICommand) e.NewValue;
      // Unhooking first stops the old command from changing IsEnabled after it is replaced.
      if (oldValue != null)
        configurationControl.UnhookCommand(oldValue);
      BaseCommandParameter.HandleCommandChanged(d, e);
      // If the new command is null, the control stays unhooked, and IsEnabled was already
      // recomputed in UnhookCommand.
      if (newValue == null)
        return;
      configurationControl.HookCommand(newValue);
    }

    private void HookCommand(ICommand command)
    {
      // The handler captures this control, so the command holds a reference to it until
      // UnhookCommand removes it.
      this._canExecuteChangedHandler = (EventHandler) ((o, args) => this.UpdateCanExecute());
      command.CanExecuteChanged += this._canExecuteChangedHandler;
      // Enabled state is set at once instead of waiting for the command's first CanExecuteChanged.
      this.UpdateCanExecute();
    }

    private void UnhookCommand(ICommand command)
    {
      // If no handler was ever hooked, there is nothing to remove, but enabled state is still
      // recomputed.
      if (this._canExecuteChangedHandler != null)
      {
        command.CanExecuteChanged -= this._canExecuteChangedHandler;
        this._canExecuteChangedHandler = (EventHandler) null;
      }
      this.UpdateCanExecute();
    }

    private static void OnCommandParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      TerminalConfigurationControl configurationControl = (TerminalConfigurationControl) d;
      object oldValue = e.OldValue;
      object newValue = e.NewValue;
      // IsEnabled is not recomputed here; it changes on the command's next CanExecuteChanged or on
      // a command change.
      BaseCommandParameter.HandleCommandParameterChanged(d, e);
    }

    private void UpdateCanExecute()
    {
      this.IsEnabled = CommandHelpers.CanExecuteCommandSource((ICommandSourceEx) this);
    }

    public static readonly DependencyProperty DataTypeBrushProperty = DependencyProperty.Register(nameof (DataTypeBrush), typeof (PlatformBrush), typeof (TerminalConfigurationControl), new PropertyMetadata((object) default (PlatformBrush)));
    public static readonly DependencyProperty ShowWiredIconProperty = DependencyProperty.Register(nameof (ShowWiredIcon), typeof (bool), typeof (TerminalConfigurationControl), new PropertyMetadata((object) false));

    public PlatformBrush DataTypeBrush
    {
      get
      {
        return (PlatformBrush) this.GetValue(TerminalConfigurationControl.DataTypeBrushProperty);
      }
      set
      {
        this.SetValue(TerminalConfigurationControl.DataTypeBrushProperty, (object) value);
      }
    }

    public bool ShowWiredIcon
    {
      get
      {
        return (bool) this.GetValue(TerminalConfigurationControl.ShowWiredIconProperty);
      }
      set
      {
        this.SetValue(TerminalConfigurationControl.ShowWiredIconProperty, (object) value);
      }
    }

    public TerminalConfigurationControl()
    {
      // The default style, and so the template, is looked up by this control's own type.
      this.DefaultStyleKey = (object) typeof (TerminalConfigurationControl);
      // The parameter must be set before the bindings, because each binding takes this object as a
      // fixed Source. A CommandParameter assigned later does not move the bindings to the new
      // object.
      this.CommandParameter = (object) new TerminalIconCommandParameter();
      this.SetBinding(TerminalConfigurationControl.DataTypeBrushProperty, (BindingBase) new Binding("PlatformBrush")
      {
        Source = this.CommandParameter
      });
      this.SetBinding(TerminalConfigurationControl.ShowWiredIconProperty, (BindingBase) new Binding("ShowWiredIcon")
      {
        Source = this.CommandParameter
      });
    }
  }
}
