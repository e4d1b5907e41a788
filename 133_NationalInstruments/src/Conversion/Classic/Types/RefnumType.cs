using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.DataValues;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// An identifier that specifies the reference kind: GObj (generic LabVIEW reference), VISA, IVI, etc
    /// This is the TRefNum (as found in the PDST resource) minus the size and flags short, as well as
    /// the object reference (which was the right shift by 8 long).
    /// </summary>
    public class RefnumID
    {
    }

    /// <summary>
    /// RefnumType
    /// </summary>
    public abstract class RefnumType : BaseType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefnumType"/> class. Default constructor
        /// </summary>
        protected RefnumType()
        { 
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public RefnumID Identifier { get; set; }
    }

    /// <summary>
    /// Extensions for any class that extends RefnumType
    /// </summary>
    public static class RefnumTypeExtensions
    {
        /// <summary>
        /// Create any dependencies for IQualifiedNameType base types (e.g. typedefs)
        /// </summary>
        /// <param name="refnumType">The refnum type to check for TypedefTypes</param>
        /// <param name="usagePhase">The conversion phase this item will be used for</param>
        /// <returns>The set of qualified name dependencies that comprise this type</returns>
        public static IEnumerable<ScheduledDependency> CreateDependenciesOnQualifiedName(this RefnumType refnumType, ConversionPhase usagePhase)
        {
            // Only refnum subclasses that also implement IQualifiedNameType contribute
            // dependencies, for example TCP and UDP refnums.
            var qualifiedNameType = refnumType as IQualifiedNameType;
            if (qualifiedNameType == null)
            {
                // When the refnum is not name-qualified, the method returns an empty sequence
                // rather than null, so callers can enumerate the result without a check.
                return Enumerable.Empty<ScheduledDependency>();
            }
            else
            {
                // Dependencies are resolved for the given phase, so the same refnum may yield
                // different dependencies in different phases.
                return qualifiedNameType.Dependencies(usagePhase);
            }
        }
    }
}
