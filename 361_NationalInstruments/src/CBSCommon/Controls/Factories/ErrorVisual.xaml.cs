/*
 * Code-behind for a XAML error indicator that holds an IMessage and raises PropertyChanged when
 * the message is replaced. It lays out its error image in one or two grid rows depending on
 * orientation. The two RowDefinitions are created once per instance and swapped into
 * ErrorPositionGrid by UpdateOrientation. Their shared size groups let the rows line up across
 * instances inside a shared-size scope. FindParentErrorVisual finds the indicator that encloses a
 * given element.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.ConfigurationUI.Resources;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// Interaction logic for ErrorVisual.xaml
    /// </summary>
    public partial class ErrorVisual : INotifyPropertyChanged
    {
        private IMessage _message;

        public ErrorVisual()
        {
            InitializeComponent();
            _offsetRow = new RowDefinition();
            _offsetRow.SharedSizeGroup = OffsetRowGroup;
            _imageRow = new RowDefinition();
            _imageRow.SharedSizeGroup = ImageRowGroup;
        }

        static ErrorVisual()
        {
            // Overriding the ShowDuration default for this type keeps its tooltip open for
            // Int32.MaxValue milliseconds, which in practice means until the pointer leaves.
            ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(ErrorVisual), new FrameworkPropertyMetadata(Int32.MaxValue));
        }

        public IMessage Message
        {
            get { return _message; }
            set
            {
                // Reference comparison skips the notification when the same message object is
                // assigned again.
                if (_message != value)
                {
                    _message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        public void UpdateOrientation(Orientation orientation)
        {
            if (orientation == Orientation.Vertical)
            {
                // Clear must come before re-adding, because a RowDefinition can belong to only one
                // grid's collection at a time. The vertical layout keeps only the image row, so
                // the image sits in row 0.
                ErrorPositionGrid.RowDefinitions.Clear();
                ErrorPositionGrid.RowDefinitions.Add(_imageRow);
                Grid.SetRow(ErrorStateImage, 0);
            }
            else
            {
                // The horizontal layout puts the offset row above the image row, which moves the
                // image to row 1.
                ErrorPositionGrid.RowDefinitions.Clear();
                ErrorPositionGrid.RowDefinitions.Add(_offsetRow);
                ErrorPositionGrid.RowDefinitions.Add(_imageRow);
                Grid.SetRow(ErrorStateImage, 1);
            }
        }

        public static ErrorVisual FindParentErrorVisual(DependencyObject dependencyObject)
        {
            // Returns the argument itself if it is an ErrorVisual; otherwise climbs logical
            // parents. Returns null when the top is reached without a match.
            while (dependencyObject != null)
            {
                var current = dependencyObject as ErrorVisual;
                if (current != null)
                {
                    return current;
                }
                dependencyObject = ((FrameworkElement)dependencyObject).Parent;
            }
            return null;
        }

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

        private readonly RowDefinition _imageRow;
        private readonly RowDefinition _offsetRow;
        public const string OffsetRowGroup = "ErrorVisualGroupSize0";
        public const string ImageRowGroup = "ErrorVisualGroupSize1";
    }
}
