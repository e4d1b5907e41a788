namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
	using NationalInstruments.Composition;
	using NationalInstruments.Conversion.SourceMapping;
	using NationalInstruments.Core;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;

	/// <summary>
	/// A shared value used to cache information about source type names.
	/// </summary>
	[Export(typeof(RefnumTypeCache))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class RefnumTypeCache : IRefnumTypeCache
	{
		/// <summary>
		/// Gets or sets the composition host.
		/// </summary>
		[Import]
		public ICompositionHost Host { get; set; }

		private readonly Stack<Dictionary<QualifiedName, TypeNameStrategy>> _cacheStack = new Stack<Dictionary<QualifiedName, TypeNameStrategy>>();

		/// <summary>
		/// Create a new instance.
		/// </summary>
		public RefnumTypeCache()
		{
			// Pushing the root context here guarantees the stack is never empty, so Peek in
			// GetRefnumTypeStrategy cannot fail and EndMappingContext can refuse to pop it.
			this.BeginMappingContext();
		}

		/// <summary>
		/// Gets a target new type strategy for a refnum based on the qualified name of the source refnum.
		/// </summary>
		public TypeNameStrategy GetRefnumTypeStrategy(QualifiedName typeQualifiedName)
		{
			if (!typeQualifiedName.IsEmpty)
			{
				// Only the innermost context is searched; entries cached in outer contexts are not
				// reused, and everything cached here is dropped when the context ends.
				var currentMappingBeingBuilt = _cacheStack.Peek();

				TypeNameStrategy strategy;

				if (!currentMappingBeingBuilt.TryGetValue(typeQualifiedName, out strategy))
				{
					strategy = this.ComputeRefnumTypeStrategy(typeQualifiedName);
					// A null result is cached as well, so a name with no usable mapping is looked
					// up in the mapping manager only once per context.
					currentMappingBeingBuilt[typeQualifiedName] = strategy;
				}

				return strategy;
			}
			return null;
		}

		/// <summary>
		/// Begin a new mapping context.
		/// </summary>
		public void BeginMappingContext()
		{
			_cacheStack.Push(new Dictionary<QualifiedName, TypeNameStrategy>());
		}

		/// <summary>
		/// End an existing mapping context.
		/// </summary>
		public void EndMappingContext()
		{
			// Count 1 means only the root context remains; popping it would leave later lookups
			// nothing to peek.
			if (_cacheStack.Count == 1)
			{
				throw new InvalidOperationException("Cannot end the root mapping context.");
			}

			_cacheStack.Pop();
		}

		/// <summary>
		/// Compute what should be the target replacement for this qualified name.
		/// </summary>
		private TypeNameStrategy ComputeRefnumTypeStrategy(QualifiedName typeQualifiedName)
		{
			if (!typeQualifiedName.IsEmpty)
			{
				// Only the first mapping found is used; any further mappings for the same name are
				// ignored.
				MappingTarget target = Host.GetSharedExportedValue<MappingManager>().FindTypeMappings(typeQualifiedName).FirstOrDefault();

				TypeQualifiedNameTarget typeQualifiedNameTarget = target as TypeQualifiedNameTarget;
				FileQualifiedNameTarget fileQualifiedNameTarget = target as FileQualifiedNameTarget;

				if (typeQualifiedNameTarget != null)
				{
					NationalInstruments.DataTypes.ValriTor type = NationalInstruments.Conversion.Classic.Types.TypeConverter.DefineNewTypeFromTypeMapping(typeQualifiedNameTarget);

					return new RefnumTypeStrategy(typeQualifiedName, type) { Warning = typeQualifiedNameTarget.Warning };
				}
				else if (fileQualifiedNameTarget != null)
				{
					return new MappedTypedefName(typeQualifiedName, fileQualifiedNameTarget.QualifiedName);
				}
				else if (target is IgnorableTarget)
				{
					return new UnresolvableTypeName(typeQualifiedName);
				}
			}
			// Reached for an empty name, for no mapping, or for a target of none of the three
			// handled kinds.
			return null;
		}
	}
}
