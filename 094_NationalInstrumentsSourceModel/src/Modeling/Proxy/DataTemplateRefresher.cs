/*
 * Refreshes one property of a target element whenever the assigned DataTemplateProxy changes its
 * children or raises PropertyChanged for Template. Assigning the DataTemplateProxy property moves
 * both handlers from the old proxy to the new one, and either side may be null.
 */
using System.Collections.Specialized;
using System.ComponentModel;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    public class DataTemplateRefresher
    {
        XamlElement _target;
        PropertyIdentifier _property;
        DataTemplateProxy _dataTemplate;

        public DataTemplateRefresher(XamlElement target, PropertyIdentifier property)
        {
            // Target and property are required, while the proxy may stay null.
            Verifier.VerifyArgumentIsNotNull(target, "target");
            _target = target;
            Verifier.VerifyArgumentIsNotNull(property, "property");
            _property = property;
        }

        public DataTemplateProxy DataTemplateProxy
        {
            get { return _dataTemplate; }
            set
            {
                DataTemplateProxy oldDataTemplateProxy = _dataTemplate;
                _dataTemplate = value;
                OnDataTemplateProxyChanged(oldDataTemplateProxy, _dataTemplate);
            }
        }

        private void OnDataTemplateProxyChanged(DataTemplateProxy oldProxy, DataTemplateProxy newProxy)
        {
            if (oldProxy != null)
            {
                // Handlers are removed from the old proxy so it no longer triggers refreshes of
                // this target. Until that happens, the proxy's events keep a reference to the
                // refresher.
                oldProxy.Children.CollectionChanged -= ChildrenCollectionChanged;
                oldProxy.PropertyChanged -= RefreshTemplate;
            }
            if (newProxy != null)
            {
                newProxy.Children.CollectionChanged += ChildrenCollectionChanged;
                newProxy.PropertyChanged += RefreshTemplate;
            }
        }

        private void ChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _target.RefreshProperty(_property);
        }

        private void RefreshTemplate(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Template")
            {
                _target.RefreshProperty(_property);
            }
        }
    }
}
