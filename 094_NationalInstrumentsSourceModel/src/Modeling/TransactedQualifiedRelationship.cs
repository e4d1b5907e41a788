/*
 * Holds a relationship as a pair: a transacted qualified object as its target and a transacted
 * qualified dependency as its source, both set once by the constructor and readable afterwards.
 */
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Modeling {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class TransactedQualifiedRelationship {

        /// <summary>
        /// Both arguments are stored as given, with no null checks, so either property may be null.
        /// </summary>
        public TransactedQualifiedRelationship(TransactedObject<IQualifiedObject> target, TransactedObject<IQualifiedDependency> source) {
            TransactedTarget = target;
            TransactedSource = source;
        }

        public TransactedObject<IQualifiedObject> TransactedTarget { get; private set; }
        
        public TransactedObject<IQualifiedDependency> TransactedSource { get; private set; }
    }
}
