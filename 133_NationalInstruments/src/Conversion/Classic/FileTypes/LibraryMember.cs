using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Represents a member item in a library.
    /// </summary>
    public class LibraryMember
    {
        /// <summary>
        /// Gets or sets the name of the member.
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// Gets or sets the path to the member.
        /// </summary>
        public LVPath Path { get; set; }

        /// <summary>
        /// Gets or sets the DependencyType for this member.
        /// </summary>
        public DependencyType DependencyType { get; set; }
    }
}
