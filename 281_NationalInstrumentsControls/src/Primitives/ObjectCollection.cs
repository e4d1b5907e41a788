using System.Windows;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A non-generic version of the <see cref="NotifyingCollection{T}"/> class.
    /// </summary>
    public class ObjectCollection : NotifyingCollection<object>
    {
        /// <summary>
        /// Create an instance of <see cref="ObjectCollection"/>.
        /// </summary>
        /// <returns>The new instance.</returns>
        protected override Freezable CreateInstanceCore()
        {
            // This override is required so that a clone or frozen copy is an ObjectCollection and
            // not the generic base type.
            return new ObjectCollection();
        }
    }
}
