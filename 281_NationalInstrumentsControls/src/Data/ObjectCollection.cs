using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// A notifying collection of <see cref="object"/> items.
    /// </summary>
    public class ObjectCollection : NotifyingCollection<object>
    {
    }
}
