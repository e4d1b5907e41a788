/*
 * MEF-exported presenter provider that wraps a proxied element in a transparent, top-left-aligned
 * Grid and adds the proxied objects of part models to that same Grid. The Grid is built on the
 * first CreateEditingPresenter call and reused afterwards, and AddPart places parts only once it
 * exists.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    [Export(typeof(IContentPresenterProvider))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PartsContentPresenterProvider : IContentPresenterProvider
    {
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private XamlElement _owner;

        private System.Windows.Controls.Grid _contentPresenter;
        public System.Windows.FrameworkElement CreateEditingPresenter(System.Windows.FrameworkElement proxiedElement)
        {
            // Later calls return the cached Grid and ignore their proxiedElement argument.
            if (_contentPresenter == null)
            {
                var g = new System.Windows.Controls.Grid()
                {
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    Background = System.Windows.Media.Brushes.Transparent
                };
                g.Children.Add(proxiedElement);
                _contentPresenter = g;
            }
            return _contentPresenter;
        }

        public void Initialize(XamlElement ownerModel)
        {
            _owner = ownerModel;
        }

        public void AddPart(XamlElement partModel)
        {
            // A pure model has no proxied object yet, so one is created before its proxied object
            // is added.
            if (partModel.IsPureModel)
                partModel.AddProxiedObject();

            if (_contentPresenter != null)
                _contentPresenter.Children.Add(partModel.ProxiedObject as System.Windows.FrameworkElement);
        }
    }
}
