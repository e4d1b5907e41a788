using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Applies changes made in the plot options editor to the plot model
    /// </summary>
    internal class PlotOptionsInteractor
    {
        private PlotOptions _editor;


        /// <summary>
        /// Initializes a new instance of the PlotOptionsInteractor class
        /// </summary>
        /// <param name="editor">property editor</param>
        public PlotOptionsInteractor(PlotOptions editor)
        {
            _editor = editor;
        }

        /// <summary>
        /// Sets the property
        /// </summary>
        /// <param name="rendererProxy">proxy object</param>
        /// <param name="identifier">identifier</param>
        /// <param name="value">value to set</param>
        /// <param name="initializing">initializing or not</param>
        public void SetProperty(XamlElement rendererProxy, PropertyIdentifier identifier, object value, bool initializing)
        {
            // Nothing is written while the editor is initializing or before a plot model exists,
            // so loading the editor's current values does not echo them back into the renderer.
            if (_editor.PlotModel != null && !initializing)
            {
                rendererProxy.SetValueProperty(identifier, value);
            }
        }

        /// <summary>
        /// Changes the scale for an axis
        /// </summary>
        /// <param name="axis">axis</param>
        public void ChangeAxis(DoubleAxis axis)
        {
            if (axis != null)
            {
                // The axis is matched by reference against the graph's resources; an axis that is
                // not a graph resource finds no key and leaves the plot unchanged.
                Graph graph = _editor.GraphModel.ProxiedObject as Graph;
                foreach (string key in ((Graph)graph).Resources.Keys)
                {
                    object resource = ((Graph)graph).Resources[key];
                    if (object.ReferenceEquals(resource, axis))
                    {
                        // Orientation alone picks the target property: a horizontal axis becomes
                        // the plot's HorizontalScale, any other its VerticalScale.
                        string propertyName = axis.Orientation == System.Windows.Controls.Orientation.Horizontal ? "HorizontalScale" : "VerticalScale";
                        _editor.PlotModel.SetPropertyAsStaticResource(new PropertyIdentifier(propertyName), key, true);
                    }
                }
            }
        }
    }
}
