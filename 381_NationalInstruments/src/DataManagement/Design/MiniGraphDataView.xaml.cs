/*
 * Shows a probed value on a graph and exposes a data element that describes it. The constructor
 * makes the view the graph's binding source and hooks changes of its own DataContext, which holds
 * the probed value. Each context change, and each set of ProbeName or SourceName, rebuilds
 * GraphDataElement from the context, both names and the value's type, then raises property-changed
 * notifications. For analog waveform types the x-axis labels get a fixed time format. Mouse
 * movement over the plot area moves the cursor there.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.DataManagement.Design
{
    public partial class MiniGraphDataView : IDataView, INotifyPropertyChanged
    {
        private string _probeName;
        private string _sourceName;

        /// <summary>
        /// The name of the element that this data view is displaying.
        /// This is provided in the GraphDataElement if requested
        /// </summary>
        public string ProbeName
        {
            get
            {
                // A null name falls back to a resource string on first read and is stored, so
                // setting null later restores this default.
                if (_probeName == null)
                {
                    _probeName = DataCaptureStrings.CapturedProbeItemName;
                }

                return _probeName;
            }
            set
            {
                _probeName = value;
                UpdateBindingGraphElement();
            }
        }

        /// <summary>
        /// The name of the element that this data view is displaying.
        /// This is provided in the GraphDataElement if requested
        /// </summary>
        public string SourceName
        {
            get
            {
                if (_sourceName == null)
                {
                    _sourceName = DataCaptureStrings.ProbeName;
                }

                return _sourceName;
            }
            set
            {
                _sourceName = value;
                UpdateBindingGraphElement();
            }
        }

        public MiniGraphDataView(ValriTor type)
        {
            InitializeComponent();

            // The explicit context stops the graph from inheriting the probed value, so its
            // bindings resolve against this view, for example to Data.
            MainGraph.DataContext = this;
            this.DataContextChanged += OnDataContextChanged();

            this.MinWidth = 150;
            this.MinHeight = 80;

            // Format the datetime on the XAxis such that the divisions are setup nicely
            if (type.IsDoubleAnalogWaveform() || type.IsSingleAnalogWaveform())
            {
                // Setup the xAxisFormatter for a time
                // We use hard-coded LV time format strings to match LV
                var converter = new ValueFormatterConverter();
                // The pattern is parsed with the invariant culture and marked not localized, so
                // labels keep the same layout in every locale.
                var labelPresenter = converter.ConvertFromInvariantString("LVRelativeTime:H:mm:ss.fff tt\nMM/dd/yyyy".NotLocalized());
                ((ScaleLabeledDivisions)xAxis.MajorDivisions).LabelPresenter = (ValuePresenter)labelPresenter;
            }
        }

        /// <summary>
        /// This method returns a handler rather than being one, so the constructor subscribes to
        /// the lambda it returns.
        /// </summary>
        private DependencyPropertyChangedEventHandler OnDataContextChanged()
        {
            return (sender, args) =>
                {
                    OnPropertyChanged(nameof(Data));
                    UpdateBindingGraphElement();
                };
        }

        public object Data => DataContext;

        public IDataElement GraphDataElement { get; private set; }

        public PlatformVisual View => this;

        private void OnPlotAreaMouseMove(object sender, MouseEventArgs e)
        {
            var screenPosition = MainGraph.GetPlotAreaPosition(e);
            cursor.SetScreenPosition(screenPosition);
        }

        private void UpdateBindingGraphElement()
        {
            // Without a context the type is Unset. The element reads DataContext through a
            // delegate, so it sees the current value when queried, while the names and type are
            // fixed at build time.
            var valritor = DataContext == null ? ValriTor.Unset : DataContext.GetValriTor();
            GraphDataElement = new NativeDataElement(() => this.DataContext, ProbeName, SourceName, valritor);
            OnPropertyChanged(nameof(GraphDataElement));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
