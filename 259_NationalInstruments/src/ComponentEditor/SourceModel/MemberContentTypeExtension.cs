namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Determine whether a member contains location.
    /// </summary>
    public static class MemberContentTypeExtension
    {
        /// <param name="type">The input type.</param>
        /// <returns>Whether the input type has a location.</returns>
        public static bool HasLocation(this MemberContentType type)
        {
            // Only EULA content has no location; every other content type, including any added
            // later, counts as having one.
            return type != MemberContentType.Eula;
        }
    }
}
