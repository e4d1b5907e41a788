namespace NationalInstruments.DataTypes
{
    public static partial class PFTypes
    {
        /// <summary>
        /// Gets the element type of an array type, keeping an ephemeral array's mark on its element
        /// (see <see cref="GetElementTypeUsingEphemeral"/>), and otherwise the type itself
        /// (as <see cref="ValriTorExtensions.GetElementTypeIfArray"/>).
        /// </summary>
        public static ValriTor GetElementTypeIfArrayUsingEphemeral(this ValriTor type) =>
            type.RemoveEphemeralIfIsEphemeral().IsArray() ? type.GetElementTypeUsingEphemeral() : type;
    }
}
