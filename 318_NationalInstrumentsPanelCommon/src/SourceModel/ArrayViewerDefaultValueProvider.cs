/*
 * Adapts an ArrayViewerModel to IDefaultValueProvider and exposes the viewer's DefaultElementValue
 * as both the default and the current value. Reset is not supported: CanResetToDefault is false,
 * and ResetToDefault does nothing. Observers are registered through the viewer's transaction
 * notification manager.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public class ArrayViewerDefaultValueProvider : IDefaultValueProvider
    {
        private readonly ArrayViewerModel _arrayViewer;

        public ArrayViewerDefaultValueProvider(ArrayViewerModel arrayViewer)
        {
            _arrayViewer = arrayViewer;
        }

        #region IDefaultValueProvider Members

        public object DefaultValue
        {
            get { return _arrayViewer.DefaultElementValue; }
            // Writes go straight to the model, with no validation here.
            set { _arrayViewer.DefaultElementValue = value; }
        }

        public bool CanResetToDefault
        {
            get { return false; }
        }

        public void ResetToDefault()
        {
            // cannot be used
        }

        public object CurrentValue
        {
            // Current and default values are always the same object.
            get { return DefaultValue; }
        }

        /// <summary>
        /// The observer is attached for the whole viewer model rather than for the
        /// DefaultElementValue property alone.
        /// </summary>
        public void RegisterForDefaultValueChanges(IModelObserver observer)
        {
            // array viewer is not refreshing its position when DefaultElement property changes
            _arrayViewer.TransactionManager.NotificationManager.AddObserver(_arrayViewer, observer);
        }

        public bool CurrentValueIsSet
        {
            get { return true; }
        }

        #endregion
    }
}
