using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
	/// <summary>
	/// Defines a relationship between a qualified signal graph source and target
	/// </summary>
	public class QualifiedRelationship
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="QualifiedRelationship"/> class
		/// </summary>
		/// <param name="source">The source of the relationship</param>
		/// <param name="target">The target of the relationship</param>
		public QualifiedRelationship(IQualifiedDependency source, Envoy target)
		{
			// No null checks are done; the source and target are stored exactly as they are given.
			Source = source;
			Target = target;
		}

		/// <summary>
		/// Gets the source of the relationship
		/// </summary>
		public IQualifiedDependency Source { get; private set; }

		/// <summary>
		/// Gets the target of the relationship
		/// </summary>
		public Envoy Target { get; private set; }
	}
}
