using NationalInstruments.Restricted.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Describes a dependency that a session supports for identifying children with the conversion.
    /// </summary>
    public class ScheduledDependency : FileDependency
    {
        /// <summary>
        /// The type of thing that being depended upon: file, documentation object, classic item (such as vis or controls), types,
        /// and perhaps part numbers and names.
        /// </summary>
        public DependencyIdentifier DependencyIdentifier { get; }

        /// <summary>
        /// The <see cref="ConversionPhase"/> in which the dependency is active.
        /// </summary>
        public ConversionPhase UsagePhase { get; }

        /// <summary>
        /// The <see cref="DependencyTargetUsage"/> that determines how a dependency is used.
        /// </summary>
        public DependencyTargetUsage TargetUsage { get; }

        /// <summary>
        /// Initializes a new ScheduledDepencency.
        /// </summary>
        /// <param name="dependencyIdentifier">The thing that is being depended upon.</param>
        /// <param name="usagePhase">The conversion phase in which this dependency is active.</param>
        /// <param name="targetUsage">Indicates how the dependency is marked: where it will show up in the resulting code.</param>
        public ScheduledDependency( DependencyIdentifier dependencyIdentifier, ConversionPhase usagePhase, DependencyTargetUsage targetUsage )
        {
            // DependencyIdentifier must not be null, since Equals and GetHashCode call methods on
            // it without checking.
            Verifier.VerifyArgumentIsNotNull( dependencyIdentifier, "dependencyIdentifier" );

            DependencyIdentifier = dependencyIdentifier;
            UsagePhase = usagePhase;
            TargetUsage = targetUsage;
        }

        /// <summary>
        /// Overrides Equals to also compare the equality of the fields.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals( object obj )
        {
            var dependency = obj as ScheduledDependency;
            // Equality is by value: identifier, phase and target usage must all match, and the
            // type check accepts subclasses too.
            return dependency != null &&
                  dependency.DependencyIdentifier.Equals( DependencyIdentifier ) &&
                  dependency.UsagePhase == UsagePhase &&
                  dependency.TargetUsage == TargetUsage;
        }

        /// <summary>
        /// Overrides hash code because Equals has been overridden.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode( )
        {
            // The XOR of the three hashes stays consistent with Equals because equal dependencies
            // have equal parts.
            return DependencyIdentifier.GetHashCode( ) ^ UsagePhase.GetHashCode( ) ^ TargetUsage.GetHashCode( );
        }
        
        /// <summary>
        /// The operator == uses the equals operator and performs an explicit cast. This is the default implementation of equals.
        /// </summary>
        public static bool operator ==( ScheduledDependency left, ScheduledDependency right )
        {
            // Careful. Don't cascade.
            return ( (object)left != null ) ? left.Equals( right ) : (object)right == null;
        }

        /// <summary>
        /// The operator != uses the equals operator and performs teh negation of an explicit cast. This is the default implementation of equals.
        /// </summary>
        public static bool operator !=( ScheduledDependency left, ScheduledDependency right )
        {
            // Delegates to ==, so a null compared with null is equal and never calls Equals on a
            // null reference.
            return !( left == right );
        }
    }
}
