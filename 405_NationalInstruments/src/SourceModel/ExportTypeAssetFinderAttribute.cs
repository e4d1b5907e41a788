using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// MEF attribute to denote a ITypeAssetFinder
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ExportTypeAssetFinderAttribute : ExportAttribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ExportTypeAssetFinderAttribute"/> class.
		/// </summary>
		public ExportTypeAssetFinderAttribute()
			: base(typeof(ITypeAssetFinder))
		{
		}
	}
}
