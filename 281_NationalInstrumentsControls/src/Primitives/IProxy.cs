namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents an object that stands for a value and may let it be replaced.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    public interface IProxy<T>
    {
        /// <summary>Gets the value this proxy stands for.</summary>
        T Value { get; }

        /// <summary>Gets a value indicating whether <see cref="Update"/> is supported.</summary>
        bool CanUpdate { get; }

        /// <summary>Replaces the value this proxy stands for.</summary>
        void Update(T value);
    }
}
