using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The base of the view models of model elements: it holds the model, and is told of the property changes of the
    /// objects it listens to weakly (<see cref="PropertyChangedEventManager"/>) through <see cref="HandlePropertyChanged"/>.
    /// </summary>
    public class ElementViewModel : IElementViewModel, IWeakEventListener
    {
        /// <summary>Initializes a new instance of the <see cref="ElementViewModel"/> class without a model; the model is
        /// given later through <see cref="AddElement"/>.</summary>
        public ElementViewModel()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ElementViewModel"/> class for a model.</summary>
        public ElementViewModel(Element model)
        {
            AddElement(model);
        }

        /// <summary>Gets the model.</summary>
        public object Model { get; private set; }

        /// <inheritdoc />
        public Element Element => Model as Element;

        /// <inheritdoc />
        public PlatformVisual View { get; set; }

        /// <inheritdoc />
        public IViewModel ParentViewModel { get; set; }

        /// <summary>Gets the transaction manager of the model.</summary>
        public ITransactionManager TransactionManager => Element?.TransactionManager;

        /// <summary>Gets the composition host of the model.</summary>
        public ICompositionHost Host => Element?.Host;

        /// <summary>Sets the model of the view model.</summary>
        protected void AddElement(Element model)
        {
            Model = model;
        }

        /// <summary>Called when a property of an object the view model listens to (through the weak event managers)
        /// changes.</summary>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        /// <inheritdoc />
        bool IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;
            if (managerType == typeof(PropertyChangedEventManager) && args != null)
            {
                HandlePropertyChanged(sender, args);
                return true;
            }
            return false;
        }
    }
}
