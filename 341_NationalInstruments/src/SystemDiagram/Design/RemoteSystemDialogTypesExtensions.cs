namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Extension class for <see cref="RemoteSystemDialogTypes"/>.
    /// </summary>
    public static class RemoteSystemDialogTypesExtensions
    {
        /// <summary>
        /// Checks if <paramref name="types"/> includes a requirement for flag <paramref name="requestedType"/>.
        /// </summary>
        /// <param name="types">Existing flags.</param>
        /// <param name="requestedType">Flag to check for.</param>
        /// <returns>True if <paramref name="requestedType"/> is included in <paramref name="types"/>; otherwise false.</returns>
        public static bool Includes(this RemoteSystemDialogTypes types, RemoteSystemDialogTypes requestedType)
        {
            // This is true only when every bit of requestedType is set. For example,
            // (A|B).Includes(A|C) is false. A zero requestedType always gives true.
            return (types & requestedType) == requestedType;
        }
    }
}
