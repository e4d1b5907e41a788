using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Represents an image dependency relationship between a source and a target.
	/// </summary>
	public class ImageDependency : Dependency
	{
		/// <summary>
		/// Constructs a new instance of ImageDependency based on a source.
		/// </summary>
		/// <param name="source">The source of the dependency.</param>
		public ImageDependency(IQualifiedSource source)
			: base(source)
		{
		}

		/// <summary>
		/// Constructs a new instance of ImageDependency based on a source and a target name.
		/// </summary>
		/// <param name="source">The source of the dependency.</param>
		/// <param name="targetName">The name of the target.</param>
		public ImageDependency(IQualifiedSource source, QualifiedName targetName)
			: base(source,targetName)
		{
		}

		/// <summary>
		/// Constructs a new instance of ImageDependency based on a source and a set of property names.
		/// </summary>
		/// <param name="source">The source of the dependency.</param>
		/// <param name="observer">The IDependencyTargetExportChanged observer of the dependency.</param>
		/// <param name="propertyNames">The set of property names to monitor for changes.</param>
		public ImageDependency(IQualifiedSource source, IDependencyTargetExportChanged observer, System.Collections.Generic.IEnumerable<string> propertyNames)
			: base(source, observer, propertyNames)
		{
		}

		/// <summary>
		/// Constructs a new instance of ImageDependency based on a source, a target name, and a set of property names.
		/// </summary>
		/// <param name="source">The source of the dependency.</param>
		/// <param name="targetName">The name of the target.</param>
		/// <param name="observer">The IDependencyTargetExportChanged observer of the dependency.</param>
		/// <param name="propertyNames">The set of property names to monitor for changes.</param>
		public ImageDependency(IQualifiedSource source, QualifiedName targetName, IDependencyTargetExportChanged observer, System.Collections.Generic.IEnumerable<string> propertyNames)
			: base(source, targetName, observer, propertyNames)
		{
		}

		/// <summary>
		/// Constructs a new instance of ImageDependency based on a source, a target name, and a set of property names.
		/// </summary>
		/// <param name="source">The source of the dependency.</param>
		/// <param name="targetName">The name of the target.</param>
		/// <param name="oldTargetName">The name of the old target.</param>
		/// <param name="observer">The IDependencyTargetExportChanged observer of the dependency.</param>
		/// <param name="propertyNames">The set of property names to monitor for changes.</param>
		public ImageDependency(IQualifiedSource source, QualifiedName targetName, QualifiedName oldTargetName, IDependencyTargetExportChanged observer, System.Collections.Generic.IEnumerable<string> propertyNames)
			: base(source, targetName, oldTargetName, observer, propertyNames)
		{
		}

		/// <inheritdoc />
		public override bool CanResolveTo(Envoy target)
		{
			// Every target is accepted, null included, because the argument is never examined; an
			// image dependency therefore resolves to whatever envoy it is offered, whatever that
			// envoy's kind. Any narrowing of which targets count belongs in this override, and it
			// would change which existing image dependencies still resolve.
			return true;
		}
	}
}
