using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new (declared in no part of this generation; 212's compare document makes one per side and binds it to its
    /// editors' zoom): an editable drop-down of a document's zoom, in percent. It lists the zoom stops it is given; choosing
    /// one, or typing a percentage and pressing Enter, sets <see cref="ZoomValue"/> (1 is 100%) and executes its command
    /// with the control as the parameter's visual. It shows and hides with its command parameter's Visible.
    /// </summary>
    public class ZoomControl : ComboBox, ICommandSourceEx
    {
        /// <summary>Identifies the <see cref="ZoomValue"/> property (1 is 100%; binds two way by default).</summary>
        public static readonly DependencyProperty ZoomValueProperty = DependencyProperty.Register(
            "ZoomValue",
            typeof(double),
            typeof(ZoomControl),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ZoomControl)d).ShowZoom()));

        /// <summary>Identifies the <see cref="ZoomStops"/> property (the zoom levels listed, in percent).</summary>
        public static readonly DependencyProperty ZoomStopsProperty = DependencyProperty.Register(
            "ZoomStops",
            typeof(ReadOnlyCollection<int>),
            typeof(ZoomControl),
            new PropertyMetadata(null, (d, e) => ((ZoomControl)d).ShowStops()));

        /// <summary>Identifies the Command property.</summary>
        public static readonly DependencyProperty CommandProperty = ShellCommandSourceProperties.CommandProperty.AddOwner(typeof(ZoomControl));

        /// <summary>Identifies the CommandParameter property.</summary>
        public static readonly DependencyProperty CommandParameterProperty = ShellCommandSourceProperties.CommandParameterProperty.AddOwner(typeof(ZoomControl));

        /// <summary>Identifies the CommandTarget property.</summary>
        public static readonly DependencyProperty CommandTargetProperty = ShellCommandSourceProperties.CommandTargetProperty.AddOwner(typeof(ZoomControl));

        private bool _showing;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomControl"/> class.
        /// </summary>
        /// <param name="command">The command executed when the user sets a zoom; null for none.</param>
        /// <param name="zoomValue">The zoom shown first (1 is 100%).</param>
        /// <param name="isEditable">Whether the user may type a percentage.</param>
        public ZoomControl(ICommand command, double zoomValue, bool isEditable)
        {
            IsEditable = isEditable;
            ItemStringFormat = "{0}%";
            Command = command;
            ZoomValue = zoomValue;
            ShowZoom();
        }

        /// <summary>Gets or sets the zoom (1 is 100%).</summary>
        public double ZoomValue
        {
            get { return (double)GetValue(ZoomValueProperty); }
            set { SetValue(ZoomValueProperty, value); }
        }

        /// <summary>Gets or sets the zoom levels listed, in percent.</summary>
        public ReadOnlyCollection<int> ZoomStops
        {
            get { return (ReadOnlyCollection<int>)GetValue(ZoomStopsProperty); }
            set { SetValue(ZoomStopsProperty, value); }
        }

        /// <inheritdoc />
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>Gets or sets the command's parameter (its visibility hides the control).</summary>
        public ICommandParameter CommandParameter
        {
            get { return GetValue(CommandParameterProperty) as ICommandParameter; }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <inheritdoc />
        object ICommandSourceEx.CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <inheritdoc />
        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == CommandProperty)
            {
                BaseCommandParameter.HandleCommandChanged(this, e);
            }
            else if (e.Property == CommandParameterProperty)
            {
                BaseCommandParameter.HandleCommandParameterChanged(this, e);
                if (e.OldValue is INotifyPropertyChanged oldParameter)
                {
                    oldParameter.PropertyChanged -= HandleParameterPropertyChanged;
                }
                if (e.NewValue is INotifyPropertyChanged newParameter)
                {
                    newParameter.PropertyChanged += HandleParameterPropertyChanged;
                }
                ShowVisible();
            }
        }

        /// <inheritdoc />
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!_showing && SelectedItem is int stop)
            {
                SetZoom(stop / 100.0);
            }
        }

        /// <inheritdoc />
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Enter && IsEditable)
            {
                double percent;
                if (double.TryParse(Text.Trim().TrimEnd('%'), NumberStyles.Float, CultureInfo.CurrentCulture, out percent) && percent > 0)
                {
                    SetZoom(percent / 100.0);
                }
                ShowZoom();
                e.Handled = true;
            }
        }

        private void SetZoom(double zoom)
        {
            ZoomValue = zoom;
            var parameter = CommandParameter as BaseCommandParameter;
            if (parameter != null && Command != null)
            {
                parameter.Parameter = zoom;
                if (Command.CanExecute(parameter))
                {
                    Command.Execute(parameter);
                }
            }
        }

        private void ShowStops()
        {
            _showing = true;
            ItemsSource = ZoomStops?.ToList();
            ShowZoom();
            _showing = false;
        }

        private void ShowZoom()
        {
            bool wasShowing = _showing;
            _showing = true;
            int percent = (int)Math.Round(ZoomValue * 100);
            SelectedItem = ZoomStops != null && ZoomStops.Contains(percent) ? (object)percent : null;
            Text = percent.ToString(CultureInfo.CurrentCulture) + "%";
            _showing = wasShowing;
        }

        private void HandleParameterPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Visible")
            {
                ShowVisible();
            }
        }

        private void ShowVisible()
        {
            var parameter = CommandParameter as BaseCommandParameter;
            Visibility = parameter == null || parameter.Visible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
