namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Helper methods for creating object instances.
    /// </summary>
    internal static class Triple
    {
        /// <summary>
        /// Create a <see cref="Triple{T1, T2, T3}"/>.
        /// </summary>
        /// <typeparam name="T1">The type of the first item.</typeparam>
        /// <typeparam name="T2">The type of the second item.</typeparam>
        /// <typeparam name="T3">The type of the third item.</typeparam>
        /// <param name="item1">The first item.</param>
        /// <param name="item2">The second item.</param>
        /// <param name="item3">The third item.</param>
        /// <returns>The new <see cref="Triple{T1, T2, T3}"/> instance.</returns>
        /// <remarks>
        /// This method is a convenient alternative to constructing a <see cref="Triple{T1, T2, T3}"/> directly,
        /// since the C# compiler can infer the type parameters of the triple from the parameters
        /// passed to <c>Create</c>.
        /// </remarks>
        public static Triple<T1, T2, T3> Create<T1, T2, T3>(T1 item1, T2 item2, T3 item3)
        {
            // The type arguments are inferred from the three items, for example Create(1, "a",
            // 2.0) gives Triple<int, string, double>.
            return new Triple<T1, T2, T3>(item1, item2, item3);
        }
    }
}
