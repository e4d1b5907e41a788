// Written new: declared nowhere in the tree; Cluster hands it to its children as their data context.
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The data context of a <see cref="Cluster"/>'s children: each child binds to one element of the
    /// cluster's value, by index ("[0]") or by name ("[Name]"). Writing an element gives the cluster a
    /// changed copy of its value, so the value is never changed in place.
    /// </summary>
    internal sealed class ClusterData : INotifyPropertyChanged
    {
        private readonly Cluster _owner;

        public ClusterData(Cluster owner)
        {
            _owner = owner;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets or sets an element by its position; null without a value or out of range.</summary>
        public object this[int index]
        {
            get
            {
                ICluster value = _owner.Value;
                return value != null && index >= 0 && index < value.Count ? value[index] : null;
            }

            set
            {
                ICluster cluster = _owner.Value;
                if (cluster != null && index >= 0 && index < cluster.Count)
                {
                    var copy = (ICluster)cluster.DeepCopy();
                    copy[index] = value;
                    _owner.Value = copy;
                }
            }
        }

        /// <summary>Gets or sets an element by its name; null when no element has the name.</summary>
        public object this[string name]
        {
            get { return this[IndexOf(name)]; }
            set { this[IndexOf(name)] = value; }
        }

        /// <summary>Tells the children that the cluster's value changed.</summary>
        public void OnValueChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(Binding.IndexerName));
        }

        private int IndexOf(string name)
        {
            var names = _owner.Value?.Names;
            return names == null ? -1 : names.ToList().IndexOf(name);
        }
    }
}
