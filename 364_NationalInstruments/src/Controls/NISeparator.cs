/*
 * A separator that also acts as a command source. It keeps IsEnabled in step with its Command's
 * CanExecuteChanged, passes command and parameter changes on to BaseCommandParameter, and takes
 * its Orientation from the nearest panel above it once it is loaded. When Command changes, the old
 * handler is removed, the shared handler runs, and then the new command is hooked, which sets
 * IsEnabled again at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using NationalInstruments.Core;
using System.Windows.Input;

namespace NationalInstruments.Controls
{
	[System.CLSCompliant(true)]
	public class NISeparator : Separator, ICommandSourceEx
	{
		/// <summary>
		/// Callers can only read Orientation; it is set through this key, and it stays Horizontal
		/// until OnLoaded runs.
		/// </summary>
		private static readonly DependencyPropertyKey OrientationPropertyKey = DependencyProperty.RegisterReadOnly("Orientation", typeof(Orientation),
				typeof(NISeparator), new PropertyMetadata(Orientation.Horizontal));
		public static readonly DependencyProperty OrientationProperty = OrientationPropertyKey.DependencyProperty;
		static void OnCommandParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{

			var item = (NISeparator)d;
			object oldCommandParameter = e.OldValue;
			object newCommandParameter = e.NewValue;
			// All parameter-change work goes to the shared BaseCommandParameter callback.
			BaseCommandParameter.HandleCommandParameterChanged(d, e);

		}

		public static readonly DependencyProperty CommandProperty =
			DependencyProperty.Register("Command", typeof(ICommand),
				typeof(NISeparator), new FrameworkPropertyMetadata(
					(object)null, new PropertyChangedCallback(OnCommandChanged)));
		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}
		public static readonly DependencyProperty CommandParameterProperty =
			DependencyProperty.Register("CommandParameter", typeof(object), typeof(NISeparator),
				new PropertyMetadata((object)null, new PropertyChangedCallback(OnCommandParameterChanged)));

		public object CommandParameter
		{
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}
		public static readonly DependencyProperty CommandTargetProperty =
			DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(NISeparator),
				new PropertyMetadata((object)null));
		public IInputElement CommandTarget
		{
			get { return (IInputElement)GetValue(CommandTargetProperty); }
			set { SetValue(CommandTargetProperty, value); }
		}

		public static readonly DependencyProperty StateProperty =
			DependencyProperty.Register("State", typeof(string), typeof(NISeparator),
				new PropertyMetadata((object)null));
		/// <summary>
		/// Gets or sets the state associated with the control being used as a command launch
		/// item. The state is used to contextually modify the appearance of a control at the
		/// time it is executed. 
		/// </summary>
		public string State
		{
			get { return (string)GetValue(StateProperty); }
			set { SetValue(StateProperty, value); }
		}
		/// <summary>
		/// Holds the delegate added to the hooked command, so that the same instance can be removed
		/// later.
		/// </summary>
		private EventHandler _canExecuteChangedHandler;

		static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var item = (NISeparator)d;
			ICommand oldCommand = (ICommand)e.OldValue;
			ICommand newCommand = (ICommand)e.NewValue;

			// Unhooking before the shared handler and hooking after it means at most one command's
			// CanExecuteChanged drives IsEnabled.
			if (oldCommand != null)
			{
				item.UnhookCommand(oldCommand);
			}

			BaseCommandParameter.HandleCommandChanged(d, e);

			if (newCommand != null)
			{
				item.HookCommand(newCommand);
			}

		}


		private void HookCommand(ICommand command)
		{
			_canExecuteChangedHandler = (o, args) =>
			{
				UpdateCanExecute();
			};
			command.CanExecuteChanged += _canExecuteChangedHandler;
			// Setting IsEnabled here makes it match the new command right away, without waiting
			// for its first CanExecuteChanged.
			UpdateCanExecute();
		}

		private void UnhookCommand(ICommand command)
		{
			if (_canExecuteChangedHandler != null)
			{
				command.CanExecuteChanged -= _canExecuteChangedHandler;
				_canExecuteChangedHandler = null;

			}
			UpdateCanExecute();
		}
		private void UpdateCanExecute()
		{
			IsEnabled = CommandHelpers.CanExecuteCommandSource(this);
		}
		public Orientation Orientation
		{
			get { return (Orientation)GetValue(OrientationProperty); }
			protected set { SetValue(OrientationPropertyKey, value); }
		}
		public NISeparator()
			: base()
		{
			// Orientation is worked out on Loaded because the visual ancestors can only be found
			// once the separator is in the tree.
			this.Loaded += OnLoaded;

		}

		void OnLoaded(object sender, RoutedEventArgs e)
		{

			// For example, inside a horizontal StackPanel the separator becomes Horizontal. If the
			// nearest panel is a Grid, or no panel is found (null), both type tests fail and it
			// becomes Vertical.
			var panel = VisualTreeWalker.GetVisualAncestorsOfType<Panel>(this).FirstOrDefault();
			var wrapPanel = panel as WrapPanel;
			var stackPanel = panel as StackPanel;
			Orientation = panel is WrapPanel ? wrapPanel.Orientation :
				panel is StackPanel ? stackPanel.Orientation :
				Orientation.Vertical;
		}
	}
}
