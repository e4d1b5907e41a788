/*
 * Carries the previous and new selector values. LVSelector fills both properties after
 * construction before it raises ValueChanged.
 */
using System.Windows;

namespace NationalInstruments.Controls
{
    public class RingValueChangedEventArgs<T> : RoutedEventArgs
    {

        #region Public Properties

        public T OldValue { get; set; }
        public T NewValue { get; set; }

        #endregion

        #region Construction and Finalization

        public RingValueChangedEventArgs()
        {
        }

        #endregion

    }
}
