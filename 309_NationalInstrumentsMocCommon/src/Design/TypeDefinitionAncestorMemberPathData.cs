/*
 * Path data for an inherited member's row that, beyond the inherited path, records how the member
 * may be overridden, which stays Forbidden until a caller changes it.
 */
using NationalInstruments.Controls.Tables.Model;

#nullable enable
namespace NationalInstruments.MocCommon.Design
{
    internal sealed class TypeDefinitionAncestorMemberPathData : PathData
    {
        /// <summary>
        /// Property rows overwrite this with the lowest availability among their accessor rows'
        /// paths.
        /// </summary>
        public MemberOverrideAvailability MemberOverrideAvailability { get; set; } =
            MemberOverrideAvailability.Forbidden;

        public TypeDefinitionAncestorMemberPathData(PathData path, string lastName) : base(path, lastName)
        {
            // Nothing to do.
        }

        public TypeDefinitionAncestorMemberPathData(string lastName) : base(lastName)
        {
            // Nothing to do.
        }
    }
}
