using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    public abstract partial class Definition
    {
        /// <summary>
        /// Gets the absolute qualified name of the definition, that of its referencing envoy (empty without one).
        /// </summary>
        public QualifiedName AbsoluteName => ReferencingEnvoy?.MakeAbsoluteQualifiedName() ?? QualifiedName.Empty;
    }
}
