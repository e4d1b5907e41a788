/*
 * Wraps a port name so a data grid can sort Connection ports through IComparable, delegating to
 * the NaturalCompareTo string extension. Any object that is not a wrapper, including null,
 * compares as smaller.
 */
using System;

namespace NationalInstruments.Config.cDAQSync
{
    public class DataGridSortableConnectionPort : IComparable
    {
        private string _portName;

        public DataGridSortableConnectionPort(string portName)
        {
            _portName = portName;
        }

        public string PortName
        {
            get { return _portName; }
        }

        public int CompareTo(object obj)
        {
            if (obj is DataGridSortableConnectionPort)
            {
                var other = (DataGridSortableConnectionPort)obj;
                return PortName.NaturalCompareTo(other.PortName);
            }

            return 1;
        }
    }
}
