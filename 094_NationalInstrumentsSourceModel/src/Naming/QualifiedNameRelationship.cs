namespace NationalInstruments.SourceModel.Naming
{
    /// <summary>
    /// A class the represents a QualifiedNameDependency from one property model object
    /// to another.
    /// </summary>
    public class QualifiedNameRelationship
    {
        /// <summary>
        /// Create an instance of QualifiedNameRelationship
        /// </summary>
        /// <param name="source">source (dependent object) of the relationship</param>
        /// <param name="target">target (dependency on) of the relationship</param>
        public QualifiedNameRelationship(QualifiedName source, QualifiedName target)
        {
            // Neither name is checked for null. Both can only be set here, so the relationship is
            // fixed after construction.
            this.Source = source;
            this.Target = target;
        }

        /// <summary>
        /// Gets the Source of the QualifiedNameRelationship
        /// </summary>
        public QualifiedName Source { get; private set; }

        /// <summary>
        /// Gets the Target of the QualifiedNameRelationship
        /// </summary>
        public QualifiedName Target { get; private set; }
    }
}
