namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Provides extensions to the <see cref="GenericMessage"/> class.
    /// </summary>
    public static class ErrorResponseExtensions
    {
        /// <summary>
        /// Convert a <see cref="GenericResponse"/> from its <see cref="GenericMessage"/>
        /// representation.
        /// </summary>
        /// <param name="generic">The message to convert.</param>
        /// <returns>
        /// A <see cref="GenericResponse"/> or <see langword="null" />if the <see cref="GenericMessage.MessageName" /> is not
        /// <see cref="GenericResponse.Name" />.
        /// </returns>
        public static GenericResponse ToGenericResponse(this GenericMessage generic)
        {
            // Matching is an exact, case-sensitive comparison on the name; any other message name
            // yields null instead of throwing.
            if (generic.MessageName != GenericResponse.Name) return null;
            return new GenericResponse(generic);
        }
    }
}
