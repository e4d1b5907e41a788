using System;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Metadata attribute associating an <see cref="ICatalogBuilder"/> with a namespace.
	/// </summary>
	[Preserve(AllMembers = true)]
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class CatalogBuilderAttribute : BaseRegistrantAttribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CatalogBuilderAttribute"/> class.
		/// </summary>
		/// <param name="associatedNamespace">The associated <see cref="ICatalogBuilder"/> namespace.</param>
		public CatalogBuilderAttribute(string associatedNamespace)
			: base(typeof(ICatalogBuilder), new[] { associatedNamespace }, true)
		{
		}
	}
}
