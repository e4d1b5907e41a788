using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using String = System.String;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Base View Model for Automotive Controls.
    /// </summary>
    public abstract class VehicleNumericControlViewModel : NumericControlViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VehicleNumericControlViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        protected VehicleNumericControlViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the resize directions.
        /// </summary>
        /// <value>
        /// The resize directions.
        /// </value>
        public override ResizeDirections ResizeDirections
        {
            // The gauge can be dragged from all four sides. AspectRatioBehavior below keeps its
            // proportions while resizing.
            get { return ResizeDirections.Left | ResizeDirections.Right | ResizeDirections.Top | ResizeDirections.Bottom; }
        }

        /// <summary>
        /// Gets the aspect ratio behavior.
        /// </summary>
        /// <value>
        /// The aspect ratio behavior.
        /// </value>
        public override AspectRatioBehavior AspectRatioBehavior
        {
            // Width and height scale together, so the dial keeps its shape when resized from any
            // side.
            get { return AspectRatioBehavior.Maintain; }
        }

        /// <summary>
        /// Sets the control specific property.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="value">The value.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            var typedView = (VehicleNumericControl)ProxiedElement;
            switch (identifier.Name)
            {
                case "ScaleArc":
                    {
                        var scaleArc = (ArcSweep)value;
                        // Freezing makes the arc read-only. The view can then hold it without the
                        // instance changing underneath it, and the frozen object can be shared
                        // across threads.
                        scaleArc.Freeze();
                        // ScaleArc is declared separately on Tachometer and Speedometer rather
                        // than on the shared base. Other VehicleNumericControl views ignore this
                        // property.
                        var tachView = typedView as Tachometer;
                        var speedView = typedView as Speedometer;
                        if(tachView != null)
                            tachView.ScaleArc = scaleArc;
                        else if (speedView != null)
                            speedView.ScaleArc = scaleArc;
                        break;
                    }
                case "WarningArcVisibility":
                        typedView.WarningArcVisibility = (Visibility)value;
                        break;
                case "MaximumValue":
                        // ChangeType accepts any IConvertible. For example, an int 120 becomes
                        // 120.0, and the string "1.5" parses as 1.5 on every machine because the
                        // invariant culture is used.
                        typedView.MaximumValue = (Double)Convert.ChangeType(value, typeof(Double), CultureInfo.InvariantCulture);
                        break;
                case "PointerBrush":
                        // A value that is null or not an SMBrush sets the brush to null rather
                        // than throwing.
                        typedView.PointerBrush = (value as SMBrush)?.AsBrush;
                        break;
                case "WarningArcBrush":
                        typedView.WarningArcBrush = (value as SMBrush)?.AsBrush;
                        break;
                default:
                        base.SetProperty(identifier, value);
                        break;
            }
        }

        /// <summary>
        /// Creates the view for the UI element, and provides a hook to wire up events to that view. 
        /// For example, the default implementation is to wire up the event for position being changed in the designer, 
        /// and ignore the Loaded event. When the position changes, the peer object will be updated, and visa versa.
        /// </summary>
        /// <returns>
        /// Platform-specific view, a completely transparent instance, or Qt embedded widget.
        /// </returns>
        public override object CreateView()
        {
            // The base class builds the view. Only Control views get the Loaded hook, and any
            // other view is returned untouched.
            object view = base.CreateView();
            var _view = view as Control;

            if (_view != null)
            {
                _view.Loaded += OnViewLoaded;
            }
            return view;
        }

        /// <summary>
        /// Invalidating Foreground makes WPF re-evaluate it once the view is loaded, so the value
        /// is resolved from the view's final context.
        /// </summary>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            (sender as Control).InvalidateProperty(Control.ForegroundProperty);
        }
    }
}
