namespace NationalInstruments.SourceModel.Naming
{
    /// <summary>
    /// A class the represents a QualifiedDependency from one property model object
    /// to another.
    /// </summary>
    public class QualifiedRelationship
    {
        /// <summary>
        /// Create an instance of QualifiedRelationship
        /// </summary>
        /// <param name="source">source (dependent object) of the relationship</param>
        /// <param name="target">target (dependency on) of the relationship</param>
        public QualifiedRelationship(IQualifiedDependency source, IQualifiedObject target)
        {
            // Neither argument is checked for null. Both values can only be set here, so the
            // relationship is fixed after construction.
            this.Source = source;
            this.Target = target;
        }

        /// <summary>
        /// Gets the Source of the QualifiedRelationship
        /// </summary>
        public IQualifiedDependency Source { get; private set; }

        /// <summary>
        /// Gets the Target of the QualifiedRelationship
        /// </summary>
        public IQualifiedObject Target { get; private set; }
    }
}
