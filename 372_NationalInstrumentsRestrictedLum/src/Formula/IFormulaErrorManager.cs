using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.DataTypes;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
	/// <summary>
	/// Interface that manages initial and ongoing errors of a formula channel.
	/// </summary>
	public interface IFormulaErrorManager : INotifyPropertyChanged
	{
		/// <summary>
		/// The read-only list of errors.
		/// </summary>
		IList<ISyntaxDiagnosticMessage> Errors { get; }

		/// <summary>
		/// Clears all known formula consumer errors for the given consumer,
		/// then notifies the errors changed event.
		/// </summary>
		/// <param name="consumerAlias">Alias of the consumer being handled.</param>
		void ClearErrorsForKnownFormulaConsumersAndNotify(string consumerAlias);

		/// <summary>
		/// Clears all known formula consumer errors for the given consumer.
		/// </summary>
		/// <param name="consumerAlias">Alias of the consumer being handled.</param>
		void ClearErrorsForKnownFormulaConsumers(string consumerAlias);

		/// <summary>
		/// Clears all the error messages.
		/// </summary>
		void ClearMessages();

		/// <summary>
		/// Clears all error messages that the owner has already sent back to the host.
		/// </summary>
		void ClearReportedMessages();

		/// <summary>
		/// Whether the formula has Errors. All semantic errors are not guaranteed to be reported.
		/// </summary>
		/// <returns><see langword="true"/>, if there are errors; otherwise, <see langword="false"/>.</returns>
		bool HasErrors();

		/// <summary>
		/// Updates the list of errors associated with the formula text.
		/// </summary>
		/// <param name="semanticErrorMessages">List of errors found when compiling formula</param>
		void UpdateFormulaSemanticErrors(IEnumerable<ISyntaxDiagnosticMessage> semanticErrorMessages);

		/// <summary>
		/// Updates the list of errors associated with the given producer.
		/// </summary>
		/// <param name="consumersToUpdate">Producers to update errors.</param>
		/// <returns>True if producers errors have changed.</returns>
		bool UpdateFormulaConsumerErrors(Dictionary<IConsumerSubsystemChannel, int> consumersToUpdate);

		/// <summary>
		/// Sets the used Public Names to corresponding JSON indices for error generation.
		/// </summary>
		/// <param name="usedPublicNamesToIndices"></param>
		void SetUsedPublicNamesToIndices(IDictionary<string, IList<int>> usedPublicNamesToIndices);

        /// <summary>
        /// Refreshes errors recorded to refer to information that may have changed between edits.
        /// </summary>
        void RefreshProducerErrorMessages();
    }
}
