using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Exposes a method, <see cref="GetValueInstance"/>, that returns an object
    /// instance to use as the source of a Binding.
    /// </summary>
    public interface IValueProvider
    {
        /// <summary>
        /// Gets an object instance to use as the source of a Binding. If the Source
        /// property is set, the value of this property is ignored.
        /// </summary>
        /// <returns>Returns an object instance to use as the source of a Binding.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Method can create a new object each time it is called.")]
        object GetValueInstance();
    }
}
