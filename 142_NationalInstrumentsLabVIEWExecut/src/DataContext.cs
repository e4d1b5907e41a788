/*
 * Base for data contexts that hold bindable data items and raise PropertyChanged for those that
 * changed. Subclasses register items with AddBindableData. FireDataContextChangedEvents asks each
 * item in turn whether its binding needs updating and, if so, raises PropertyChanged with the
 * item's name. The event's add and remove accessors, under a private lock, register the context
 * with DataContextMonitor when the first handler arrives and unregister it when the last one
 * leaves. Name comes from VIInfoAttribute or, failing that, from the type name.
 */
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public abstract class DataContext : INotifyPropertyChanged, IDataContext
    {
        /// <summary>
        /// Items are checked and notified in the order they were registered.
        /// </summary>
        private readonly List<IBindableData> _bindableData = new List<IBindableData>();
        private PropertyChangedEventHandler _propertyChangedHandler;
        private object _lock = new object();
        private string _name;

        #region IDataContext Members

        protected DataContext()
        {

        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                lock (_lock)
                {
                    //Determine if this is the first time the handler is being set.
                    int count = _propertyChangedHandler == null ? 0 : _propertyChangedHandler.GetInvocationList().Count();
                    
                    //Set the data context to being watched.
                    _propertyChangedHandler += value;
                    // Registration happens only on the change from no handlers to exactly one, so
                    // later subscribers don't register the context again.
                    if (count == 0 && _propertyChangedHandler.GetInvocationList().Count() == 1)
                    {
                        DataContextMonitor.Register(this);
                    }
                }
            }

            remove
            {
                lock (_lock)
                {
                    //Determine if this is the last time the handler is being reset.
                    int count = _propertyChangedHandler == null ? 0 : _propertyChangedHandler.GetInvocationList().Count();
                    _propertyChangedHandler -= value;
                    
                    //Remove the data context from the data context monitor.
                    if (count == 1)
                    {
                        // Unregisters only when exactly one handler was present and the removal
                        // left none. Removing a delegate that was never subscribed keeps the count
                        // at one and leaves the context registered.
                        if (_propertyChangedHandler == null || _propertyChangedHandler.GetInvocationList().Count() == 0)
                        {
                            DataContextMonitor.Unregister(this);
                        }
                    }
                }
            }
        }

        protected void AddBindableData(IBindableData bindableData)
        {
            _bindableData.Add(bindableData);
        }

        public void FireDataContextChangedEvents()
        {
            // Delegates are immutable, so this copy means handlers added or removed during the
            // loop don't affect this pass.
            PropertyChangedEventHandler handler = _propertyChangedHandler;
            // ShouldUpdateBinding is evaluated first and runs even with no handler, so items still
            // copy diagram values into property values.
            foreach (var data in _bindableData)
            {
                //if the data needs to be bound, and the binding is not null, fire the binding.
                if (data.ShouldUpdateBinding() && handler != null)
                {
                    try
                    {
                        handler(this, new PropertyChangedEventArgs(data.Name));
                    }
                    catch (Exception ex)
                    {
                        // A throwing handler is only traced, so the remaining items are still
                        // checked and notified.
                        System.Diagnostics.Trace.TraceError("PropertyChanged handler for '{0}' threw: {1}", data.Name, ex);
                        
                    }
                }
            }
        }

        public string Name
        {
            get
            {
                // The name is computed once and cached. For example, a type FooDataContext without
                // VIInfoAttribute yields Foo. A type name not ending in DataContext leaves _name
                // null, so the lookup repeats on every read and returns null.
                if (_name == null)
                {
                    var viName = GetType().GetCustomAttributes(typeof(VIInfoAttribute), false).FirstOrDefault() as VIInfoAttribute;
                    if (viName != null)
                    {
                        _name = viName.VIName;
                    }
                    else
                    {
                        var name = GetType().Name;
                        if (name.EndsWith("DataContext", StringComparison.Ordinal))
                        {
                            _name = name.Substring(0, name.Length - "DataContext".Length);
                        }
                    }
                }
                return _name;
            }
        }

        #endregion
    }
}
