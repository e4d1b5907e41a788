using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Interface for the target of a configuration dialog. This interface serves as a query service target for all the pieces of the configuration dialog.
    /// </summary>
    public interface IConfigurationDialogTarget : IViewModel, INotifyPropertyChanged, IProvideCommandContent, IChainedService, IWeightedService
	{
        /// <summary>
        /// The configuration dialog template provider for this dialog.
        /// </summary>
        IConfigurationDialogOwner DialogTemplateProvider { get; set; }
        /// <summary>
        /// The view models in the dialog target. This does not include the current <see cref="IConfigurationDialogTarget"/> object.
        /// </summary>
        IEnumerable<IViewModel> NestedViewModels { get; }
        /// <summary>
        /// Should handle whether a particular section is read only based on dialog state.
        /// </summary>
        /// <param name="tabName">The name of the configuration tab.</param>
        /// <param name="section">The name of the configuration section.</param>
        Boolean IsDialogReadOnly(String tabName, String section);
        /// <summary>
        /// Whether or not the dialog should use disabled appearance.
        /// </summary>
        Boolean DialogDisabled { get; }
        /// <summary>
        /// The <see cref="ICompositionHost"/> for this dialog target.
        /// </summary>
        ICompositionHost Host { get; }
        /// <summary>
		/// Gets the transaction manager for this <see cref="IConfigurationDialogTarget"/> if any transactions are required in the underlying <see cref="CommandSource"/> updates.
		/// </summary>
        ITransactionManager TransactionManager { get; }
        /// <summary>
        /// Whether or not the <see cref="IConfigurationDialogTarget"/> is configured
        /// </summary>
        Boolean Configured { get;  }
	}
}
