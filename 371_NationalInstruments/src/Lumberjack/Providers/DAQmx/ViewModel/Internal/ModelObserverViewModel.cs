/*
 * Supplies a table attribute whose value comes from a subclass's FormatCurrentValue and is cached.
 * The value is formatted lazily on the first read while the cache is null. After that, a model
 * property change that passes ShouldUpdateCurrentValue reformats it through the setter, which
 * raises change notification only when the new value differs.
 */
using System;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.IOTable;
using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class ModelObserverViewModel<T> : BaseAttributeViewModel, IModelObserver
    {
        private T _currentValue;
        protected abstract HashSet<string> ObservedPropertyNames { get; }

        protected abstract T FormatCurrentValue();

        /// <see cref="BaseAttributeViewModel.CurrentValueAsObject"/>
        public override object CurrentValueAsObject
        {
            get
            {
                // A null cache means nothing has been formatted yet, so the first read formats and
                // stores the value.
                if (_currentValue == null)
                {
                    _currentValue = FormatCurrentValue();
                }
                return _currentValue;
            }
            set
            {
                // Comparing with Equals skips the notification when a reformat gives the same
                // value, such as the same string twice.
                if ((_currentValue == null) || !_currentValue.Equals(value))
                {
                    _currentValue = (T)value;
                    OnPropertyChanged(nameof(CurrentValueAsObject));
                }
            }
        }

        /// <see cref="BaseAttributeViewModel.ValueType"/>
        public override Type ValueType => typeof(T);

        protected IChannelModel Model { get; }

        protected ModelObserverViewModel(string name, IChannelModel model) : base(name)
        {
            Model = model;
        }

        /// <summary>
        /// Subclasses may override this to also filter by the changing element; by default only the
        /// property name is checked.
        /// </summary>
        protected virtual bool ShouldUpdateCurrentValue(Element modelElement, string propertyName)
        {
            return ObservedPropertyNames.Contains(propertyName);
        }

        void IModelObserver.ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (ShouldUpdateCurrentValue(modelElement, propertyName))
            {
                CurrentValueAsObject = FormatCurrentValue();
            }
        }

        void IModelObserver.ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        { }

        void IModelObserver.ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        { }

        bool IModelObserver.ModelDetached(Element modelElement)
        {
            return true;
        }
    }
}
