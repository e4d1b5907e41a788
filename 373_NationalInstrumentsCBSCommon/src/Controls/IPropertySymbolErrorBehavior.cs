using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// The interface used to allow the error behavior for the property symbol button command to be customized.
    /// </summary>
    public interface IPropertySymbolErrorBehavior
    {
        /// <summary>
        /// Get the current error message associated with this command.
        /// </summary>
        /// <param name="selection">The list of view models currently selected.</param>
        /// <param name="command">The command.</param>
        IMessage GetErrorMessage(IEnumerable<IViewModel> selection, PropertySymbolCommand command);
    }
}
