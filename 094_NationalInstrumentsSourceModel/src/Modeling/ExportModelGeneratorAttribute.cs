using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Stores the requesting schema name strings for the <see cref="IModelGenerator"/>.
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
	public class ExportModelGeneratorAttribute : ExportAttribute
	{
		/// <summary>
		/// MetadataAttribute makes MEF expose SchemaName as export metadata. The contract is always
		/// IModelGenerator, and AllowMultiple = false limits a class to one schema name.
		/// </summary>
		private string _schemaName;

		/// <summary>
		/// Constructs ExportModelGenerator metadata attribute.
		/// </summary>
		/// <param name="schemaName">Schema name generator supports.</param>
		public ExportModelGeneratorAttribute(string schemaName)
			: base(typeof(IModelGenerator))
		{
			_schemaName = schemaName;
		}

		/// <summary>
		/// Gets generator schema name.
		/// </summary>
		public string SchemaName
		{
			get { return _schemaName; }
		}
	}

	/// <summary>
	/// The metadata of an exported model generator (written new: the VI model's generator (050) picks the generator of an
	/// element's schema by it).
	/// </summary>
	public interface IModelGeneratorExportInfo
	{
		/// <summary>Gets the name of the schema the generator writes.</summary>
		string SchemaName { get; }
	}
}
