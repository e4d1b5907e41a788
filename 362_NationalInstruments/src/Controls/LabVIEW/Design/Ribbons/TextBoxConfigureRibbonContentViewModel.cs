/*
 * Adapts a selection of elements to the ribbon. It maps each element to its XamlElement model and
 * builds two shared data models over all of them, one for Text and one for AcceptsReturn. Changes
 * on those models are republished as this object's Text and AllowMultiLine notifications.
 */
using System.Windows;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Creation;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// ViewModel for TextBoxConfigureRibbonContent
    /// </summary>
    public class TextBoxConfigureRibbonContentViewModel : INotifyPropertyChanged
    {
        private PropertyIdentifierDataModel _textModel;
        private PropertyIdentifierDataModel _acceptReturnModel;

        private static readonly PropertyIdentifier _textIdentifier = new PropertyIdentifier("Text");
        private static readonly PropertyIdentifier _acceptsReturnIdentifier = new PropertyIdentifier("AcceptsReturn");

        /// <summary>
        /// Constructor for TextBoxConfigureRibbonContentViewModel
        /// </summary>
        /// <param name="strings">Strings to configure</param>
        public TextBoxConfigureRibbonContentViewModel(IEnumerable<FrameworkElement> strings)
        {
            // Deferred LINQ query: each enumeration, by either AttemptToCreate call or by Any,
            // reruns GetModelForVisual. The cast throws InvalidCastException for a model that is
            // not a XamlElement.
            IEnumerable<XamlElement> xamels = strings.Select(s => (XamlElement)DesignerNodeHelpers.GetModelForVisual(s));

            _textModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(xamels, _textIdentifier);
            _textModel.PropertyChanged += new PropertyChangedEventHandler(OnTextModelPropertyChanged);

            _acceptReturnModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(xamels, _acceptsReturnIdentifier);
            _acceptReturnModel.PropertyChanged += new PropertyChangedEventHandler(OnAcceptReturnPropertyChanged);

            // Computed once here and never refreshed. Any element inside a DataTemplateProxy
            // disables editing; an empty selection yields true.
            IsValueEditable = !xamels.Any(x => x.Parent is DataTemplateProxy);
        }

        private void OnAcceptReturnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // AllowMultiLine has no setter or backing field, so a change on the AcceptsReturn
            // model is the only event that announces it.
            RaisePropertyChanged("AllowMultiLine");
        }
        
        private void OnTextModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the text model, whatever its name, is reported as Text.
            RaisePropertyChanged("Text");
        }

        /// <summary>
        /// Property that is a proxy for the TextBox.Text property.
        /// </summary>
        public object Text
        {
            get
            {
                return _textModel.Value;
            }
            set
            {
                // No event is raised here; the notification arrives back through
                // OnTextModelPropertyChanged once the model updates.
                _textModel.Value = value;
            }
        }

        /// <summary>
        /// Returns whether this visual can edit the Value property.
        /// </summary>
        public bool IsValueEditable
        {
            get;
            private set;
        }

        /// <summary>
        /// Property that indicates if the control should allow multilines
        /// </summary>
        public bool AllowMultiLine
        {
            // A null Value reads as false; a non-null value that is not a bool would throw on the
            // cast.
            get { return _acceptReturnModel.Value != null && (bool)_acceptReturnModel.Value; }
        }
        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // Copying to a local keeps a handler removed after the null check from causing a null
            // invocation.
            PropertyChangedEventHandler temp = PropertyChanged;
            if (temp != null)
            {
                temp(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
