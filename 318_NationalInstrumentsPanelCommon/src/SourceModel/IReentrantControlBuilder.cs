using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines an object that can build new controls in response to another control being built.
    /// </summary>
    public interface IReentrantControlBuilder
    {
        /// <summary>
        /// Handles an <see cref="ICreateControlContext"/> event, creating a new control as necessary.
        /// </summary>
        /// <param name="context">The context to handle</param>
        /// <returns>A task producing a collection of zero or more controls created in response to the context.</returns>
        Task<IEnumerable<UIModel>> CreateControlAsync(ICreateControlContext context);

        /// <summary>
        /// Handles any control created (including those created by this object) and creates a new control in response, if necessary.
        /// </summary>
        Task OnAnyControlCreatedAsync(ICreateControlContext context, UIModel controlModel);
    }
}
