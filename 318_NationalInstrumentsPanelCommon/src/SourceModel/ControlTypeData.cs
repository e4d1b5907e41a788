namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A data object for a control type[Restricted].
    /// </summary>
    public class ControlTypeData : IControlTypeData
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ControlTypeData"/> class[Restricted].
        /// </summary>
        /// <param name="model">A <see cref="IControlModel"/> representing the control.</param>
        public ControlTypeData(IControlModel model)
        {
            // The model is stored as given and may be null; the extension checks call through it
            // without testing it.
            Model = model;
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        public IControlModel Model
        {
            get;
            private set;
        }
    }
}
