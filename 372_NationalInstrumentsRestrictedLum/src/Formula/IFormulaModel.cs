using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Composition;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
	/// <summary> 
	/// Represents a chained service that is associated with a model type that implements the <see cref="IModel"/> interface.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IFormulaModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Renames the aliases used in the document.
		/// </summary>
		void RemapAlias(string oldAlias, string newAlias);

		/// <summary>
		/// Collection of all Public Names used in the formula.
		/// </summary>
		IEnumerable<string> UsedPublicNames { get; }

		/// <summary>
		/// Json describing the mapping of Ids to producers.
		/// </summary>
		string Json { get; }

		/// <summary>
		/// Collection of the public names used by the formula from the Json.  The camel-cased prefix will be switched to be nice-cased.
		/// </summary>
		IList<string> JsonPublicNames { get; }

		/// <summary>
		/// Formula text to perform custom calculations on calculation channels.
		/// </summary>
		string FormulaText { get; set; }

		/// <summary>
		/// Gets the error manager of the formula.
		/// </summary>
		IFormulaErrorManager ErrorManager { get; }

		/// <summary>
		/// Gets the collection of a <see cref="Formula"/> errors.
		/// </summary>
		IList<ISyntaxDiagnosticMessage> Errors { get; }

		/// <summary>
		/// The producer that will be used to check if a formula channel should be configured on the target.
		/// </summary>
		CalculatedChannelProducerModel Producer { get; }

		/// <summary>
		/// Host the formula resolves channels against; it can be replaced after construction.
		/// </summary>
		ICompositionHost Host { get; set; }
		/// <summary>
		/// Transaction manager that edits to the formula model are recorded through.
		/// </summary>
		ITransactionManager TransactionManager { get; }
		/// <summary>
		/// Kind of producer this formula creates.
		/// </summary>
		FormulaProducerType FormulaProducerType { get; }
		/// <summary>
		/// Settable flag for whether the current configuration is valid; kept apart from Errors, so
		/// the two can disagree.
		/// </summary>
		bool IsValidConfiguration { get; set; }
	}
}
