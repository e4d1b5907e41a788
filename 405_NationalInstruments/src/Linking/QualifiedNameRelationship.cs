using NationalInstruments.Core;

namespace NationalInstruments.Linking
{
	/// <summary>
	/// Defines a relationship between a qualified signal graph source and target
	/// </summary>
	public class QualifiedNameRelationship
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="QualifiedNameRelationship"/> class.  
		/// </summary>
		/// <param name="source">The source of the relationship</param>
		/// <param name="target">The target of the relationship</param>
		public QualifiedNameRelationship(QualifiedName source, QualifiedName target)
		{
			// The name pair is fixed when the object is built; the private setters stop any
			// outside code from changing it later.
			Source = source;
			Target = target;
		}

		/// <summary>
		/// Gets the source of the relationship
		/// </summary>
		public QualifiedName Source { get; private set; }

		/// <summary>
		/// Gets the target of the relationship
		/// </summary>
		public QualifiedName Target { get; private set; }
	}
}
