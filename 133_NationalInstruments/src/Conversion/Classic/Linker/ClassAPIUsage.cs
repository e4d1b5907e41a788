using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
namespace NationalInstruments.Conversion.Classic.Linker
{
    /// <summary>
    /// Class used to collect and transport back information about class APIs referenced by LV class subclasses.
    /// </summary>
    public class ClassAPIUsage
    {
        /// <summary>
        /// Specifies the kind of the UsageRef, which may be API Usage, OmitIfMut or OmitIfNil.
        /// </summary>
        public ClassAPIUsageKind UsageKind { get; private set; }

        /// <summary>
        /// The name of the API, with the exception of name suffixes.
        /// </summary>
        public string APIPartName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassAPIUsage"/>.
        /// </summary>
        /// <param name="usageKind">The usage kind.</param>
        /// <param name="partName">The name of the API, with the exception of the name suffixes.</param>
        public ClassAPIUsage(ClassAPIUsageKind usageKind, string partName)
        {
            UsageKind = usageKind;
            APIPartName = partName;
        }
    }

    /// <summary>
    /// Extension class for <see cref="IUDClassAPILinkRef"/>.
    /// </summary>
    public static class ClassAPIQualifiedNameExtensions
    {
        /// <summary>
        /// Parses the last name into a <see cref="ClassAPIUsage"/>.
        /// </summary>
        /// <typeparam name="T">The type of the LinkRef.</typeparam>
        /// <param name="linkref">The instance of the LinkRef.</param>
        internal static void ParseLastNameIntoAPIUsage<T>(this T linkref) where T : LinkRef, IUDClassAPILinkRef
        {
            string finalName = linkref.QualifiedName.Last;
            // The first character of the last name holds the usage kind, and the second holds the
            // length of the part name that follows. For example, kind char, then 3, then "Foo"
            // gives part "Foo". A name holding only the kind character gives no part name.
            ClassAPIUsageKind usageKind = (ClassAPIUsageKind)finalName[0];

            // This operator here makes sure there is more than just the API action marker.
            string partName = finalName.Length > 1 && finalName[1] != 0 ?
                finalName.Substring(2, (byte)finalName[1]) : null;

            // Parse these bits of information into the .Usage
            linkref.Usage = new ClassAPIUsage(usageKind, partName);

            // Remove the last name from the QualifiedName
            linkref.QualifiedName = linkref.QualifiedName.BeginningSegment;
        }
    }
}
