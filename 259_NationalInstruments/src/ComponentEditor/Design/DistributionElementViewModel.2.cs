using NationalInstruments.Design;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Restricted.ComponentEditor.Design;
using System.Windows.Controls;
using NationalInstruments.Core;
using System.Windows;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Base class for the VMs for <see cref="DistributionItem"/>s.
    /// </summary>
    public abstract class DistributionElementViewModel : ElementViewModel,
        IDistributionLockedDocumentCommandParameter
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <remarks>
        /// Allows dynamic creation of the instance.
        /// </remarks>
        protected DistributionElementViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Design.ElementViewModel"/> class with the specified model element.
        /// </summary>
        /// <param name="element">The model element of the view model.</param>
        protected DistributionElementViewModel(Element element) 
            : base(element)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Design.ElementViewModel"/> class with the specified model elements.
        /// </summary>
        /// <param name="elements">The model element of the view model.</param>
        protected DistributionElementViewModel(IEnumerable<Element> elements) 
            : base(elements)
        {
        }

        /// <summary>
        /// All <see cref="ILockDocument"/> associated to the destinations of this distribution item that has read-only modes.
        /// </summary>
        public IEnumerable<ILockDocument> DocumentLocks => this.GetDocumentLocks<DistributionElementViewModel>();

        /// <summary>
        /// Listens to IsLocked on each document lock through the weak event manager, so the locks
        /// do not keep this view model alive.
        /// </summary>
        protected override void OnInitialized()
        {
            foreach (var documentLock in DocumentLocks)
                PropertyChangedEventManager.AddListener(documentLock, this, nameof(ILockDocument.IsLocked));
        }

        /// <summary>
        /// DocumentLocks is evaluated again here. A lock not returned now keeps its weak listener
        /// from OnInitialized.
        /// </summary>
        public override bool ModelDetached(Element modelElement)
        {
            foreach (var documentLock in DocumentLocks)
                PropertyChangedEventManager.RemoveListener(documentLock, this, nameof(ILockDocument.IsLocked));

            return base.ModelDetached(modelElement);
        }

        /// <summary>
        /// The base handles the change first. Then every property change arriving here, not only
        /// IsLocked, is passed to the host.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.HandlePropertyChanged(sender, args);
            Host.HandleIsLockedChanged(sender, args);
        }
    }
}
