using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Base view model type for distribution elements.
    /// </summary>
    public abstract class DistributionElementViewModel : ElementViewModel, IDistributionDocumentPermissionsCommandParameter
    {
        /// <summary>
        /// Constructs an instance with no <see cref="Element"/>.
        /// </summary>
        protected DistributionElementViewModel()
        {
        }

        /// <summary>
        /// Constructs an instance with the given <see cref="Element"/>.
        /// </summary>
        /// <param name="element"></param>
        protected DistributionElementViewModel(Element element) : base(element)
        {
        }

        /// <summary>
        /// Constructs an instance for the given <see cref="Element"/>.
        /// </summary>
        /// <param name="elements">The enumerable of element this view model is constructed for.</param>
        protected DistributionElementViewModel(IEnumerable<Element> elements) : base(elements)
        {
        }

        /// <inheritdoc/>
        public IEnumerable<IEnvoyPermissions> DocumentPermissions => DistributionDocumentPermissionsCommandExtensions.GetDocumentPermissions<DistributionElementViewModel>(this); 

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            // Weak listeners on each permissions object's Permissions change, so permission
            // sources do not keep this view model alive.
            foreach (var permissions in DocumentPermissions)
            {
                PropertyChangedEventManager.AddListener(permissions, this, nameof(IEnvoyPermissions.Permissions));
            }
        }

        /// <inheritdoc/>
        public override bool ModelDetached(Element modelElement)
        {
            // Listeners are removed against the same DocumentPermissions set; if that set has
            // changed since OnInitialized, earlier listeners stay registered.
            foreach (var permissions in DocumentPermissions)
            {
                PropertyChangedEventManager.RemoveListener(permissions, this, nameof(IEnvoyPermissions.Permissions));
            }

            return base.ModelDetached(modelElement);
        }

        /// <inheritdoc/>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.HandlePropertyChanged(sender, args);
            // Runs for every property change, permission changes included, after the base
            // handling.
            DistributionDocumentPermissionsCommandExtensions.HandlePermissionsChanged(Host, sender, args);
        }        
    }
}
