/*
 * Exposes three properties of a set of XAML elements, TargetUrl, TargetName and Content, as string
 * properties that a ribbon can bind to. The constructor builds one PropertyIdentifierDataModel per
 * property and subscribes to each one's change event, and each handler raises this class's own
 * PropertyChanged under the public property name. Setters write straight into the matching data
 * model's Value. Getters turn Value into a string, with NavigateUri and Content returning an empty
 * string for null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides a data model for the LVHyperlinkControl model properties exposed in the ribbon.
    /// </summary>
    public class HyperlinkRibbonGroupDataModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The model property is named TargetUrl while the public property is NavigateUri, so
        /// OnNavigateDataChanged translates the name when relaying changes.
        /// </summary>
        private static readonly PropertyIdentifier _navigateUriIdentifier = new PropertyIdentifier("TargetUrl");
        private static readonly PropertyIdentifier _targetNameIdentifier = new PropertyIdentifier("TargetName");
        private static readonly PropertyIdentifier _contentIdentifer = new PropertyIdentifier("Content");

        /// <summary>
        /// Each field is assigned once in the constructor and is read by the getters and setters
        /// without a null check.
        /// </summary>
        private PropertyIdentifierDataModel _navigateData;
        private PropertyIdentifierDataModel _targetNameData;
        private PropertyIdentifierDataModel _contentData;
       
        /// <summary>
        /// Initializes an instance of the HyperlinkRibbonGroupDataModel class.
        /// </summary>
        public HyperlinkRibbonGroupDataModel(IEnumerable<XamlElement> elements)
        {
            _navigateData = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _navigateUriIdentifier);
            // Subscribing here relays edits made elsewhere to the elements, so ribbon bindings
            // refresh.
            _navigateData.PropertyChanged += OnNavigateDataChanged;

            _targetNameData = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _targetNameIdentifier);
            _targetNameData.PropertyChanged += OnTargetNameChanged;

            _contentData = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _contentIdentifer);
            _contentData.PropertyChanged += OnContentChanged;
        }

        private void OnContentChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged("Content");
        }

        private void OnTargetNameChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged("TargetName");
        }

        private void OnNavigateDataChanged(object sender, PropertyChangedEventArgs e)
        {
            // This must be the public name NavigateUri, not TargetUrl, or bindings on NavigateUri
            // would never be notified.
            RaisePropertyChanged("NavigateUri");
        }

        /// <summary>
        /// Gets or sets the NavigateUri property.
        /// </summary>
        public string NavigateUri
        {
            get
            {
                // A null Value becomes an empty string; any other value is shown through its
                // ToString text.
                if (_navigateData.Value != null)
                    return _navigateData.Value.ToString();
                return string.Empty;
            }
            set
            {
                _navigateData.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the TargetName property.
        /// </summary>
        public string TargetName
        {
            // Unlike the other getters, this one casts, so a null Value returns null and a
            // non-string Value throws InvalidCastException.
            get { return (string)_targetNameData.Value; }
            set
            {
                _targetNameData.Value = value;
                
            }
        }

        /// <summary>
        /// Gets or sets the Content property.
        /// </summary>
        public string Content
        {
            get
            {
                if (_contentData.Value != null)
                    return _contentData.Value.ToString();
                return string.Empty;
            }
            set
            {
                _contentData.Value = value;
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Event notifies listeners when the navigate uri, target name or content is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        void RaisePropertyChanged(String propertyName)
        {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot make the invocation hit null.
            PropertyChangedEventHandler handlers = this.PropertyChanged;
            if (handlers != null)
                handlers(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
