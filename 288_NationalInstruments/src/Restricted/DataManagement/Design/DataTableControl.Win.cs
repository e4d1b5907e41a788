using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// A simple table control for viewing data and adding formatting.
    /// </summary>
    public partial class DataTableControl : UserControl, INotifyPropertyChanged, IDisposable, INotifyCollectionChanged
    {
        /// <summary>
        /// Disposing releases the backing DataTable. Suppressing finalization stops the finalizer
        /// queue from running this cleanup a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A control that never loaded data has no table, so there is nothing to release.
            _myTable?.Dispose();
        }

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // CallerMemberName fills in the caller's name, so a setter such as PageSize raises the
            // change as "PageSize" without passing it.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Occurs when [collection changed].
        /// </summary>
        public event NotifyCollectionChangedEventHandler? CollectionChanged;

        /// <summary>
        /// Called when [collection changed].
        /// </summary>
        /// <param name="action">The action.</param>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedAction action)
        {
            // The single-argument event args constructor only accepts Reset and throws for any
            // other action. Handlers get no item list and must re-read everything.
            if (CollectionChanged != null)
            {
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(action));
            }
        }
    }
}
