/*
 * Pairs the XAML-defined checkbox ribbon group with the view model it binds to. CheckBoxDataModel
 * wraps the Content property of the selected elements. It raises a CheckBoxContent change when
 * that property changes and when any element reports a Bindings change, so the group's text stays
 * current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class CheckBoxConfigRibbonGroup : RibbonGroup
    {
        public CheckBoxConfigRibbonGroup()
        {
            this.InitializeComponent();
        }
    }

    public class CheckBoxDataModel : INotifyPropertyChanged, IWeakEventListener
    {
        private readonly PropertyIdentifierDataModel _contentDataModel;

        private static readonly PropertyIdentifier _contentIdentifier = new PropertyIdentifier("Content");

        public CheckBoxDataModel(IEnumerable<XamlElement> elements)
        {
            // The CheckBoxContent getter treats a null result as having no content model.
            // OnSourcePropertyChanged is passed in as the callback for Content changes.
            this._contentDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(elements, _contentIdentifier, OnSourcePropertyChanged);
            // The subscription goes through PropertyChangedEventManager, a weak event, so the
            // elements do not keep this model alive. Its notifications arrive in ReceiveWeakEvent.
            elements.ForEach(element => PropertyChangedEventManager.AddListener(element, this, "Bindings"));
        }

        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged("CheckBoxContent");
        }

        #region IWeakEventListener Members

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Within this class, the only subscription on this manager is the Bindings one. Any
            // such event is reported as a CheckBoxContent change, and returning true marks it as
            // handled.
            if (managerType == typeof (PropertyChangedEventManager))
            {
                PropertyChangedEventArgs changedArgs = (PropertyChangedEventArgs) e;

                this.RaisePropertyChanged("CheckBoxContent");

                return true;
            }

            return false;
        }

        #endregion

        public string CheckBoxContent
        {
            get
            {
                if (_contentDataModel != null)
                {
                    string result = _contentDataModel.Value as string;
                    // A null or non-string value, for example content that is an object, is shown
                    // as "{object}". A null return instead means there is no content model.
                    return result ?? "{object}";
                }
                return null;
            }
            set
            {
                _contentDataModel.Value = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string property)
        {
            // Copying the delegate to a local makes the null check and the call use the same
            // delegate, even if a handler unsubscribes between them.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(property));
        }

    }

}
