using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
	/// <summary> 
	/// Represents a chained service that is associated with a view model type that implements the <see cref="IViewModel"/> interface.
	/// </summary>
	/// <seealso cref="T:NationalInstruments.Core.IViewModel" />
	/// <seealso cref="T:NationalInstruments.Core.IQueryService" />
	/// <seealso cref="T:System.ComponentModel.INotifyPropertyChanged" />
	/// <seealso cref="T:NationalInstruments.Shell.IProvideCommandContent" />
	/// <seealso cref="T:NationalInstruments.Core.IChainedService" />
	/// <seealso cref="T:NationalInstruments.Core.IWeightedService" />
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IFormulaViewModel : IViewModel, IQueryService, INotifyPropertyChanged, IProvideCommandContent, IChainedService, IWeightedService
	{
		/// <summary>
		/// Renames the aliases used in the document.
		/// </summary>
		void RemapAlias(string oldAlias, string newAlias);

		/// <summary>
		/// Description of a calculated channel used to display to users
		/// </summary>
		string Description { get; set; }

		/// <summary>
		/// Unit of a calculated channel used to display to users
		/// </summary>
		string Unit { get; set; }
	}
}
