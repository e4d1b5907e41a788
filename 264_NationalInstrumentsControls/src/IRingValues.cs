using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Interface for rings
    /// </summary>
    public interface IRingValues
    {
        /// <summary>
        /// Gets or fills in the RingInfo object used by the ring.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needed for derived classes where it is used")]
        RingDict RingInfo { get;  set; }
    }
}
