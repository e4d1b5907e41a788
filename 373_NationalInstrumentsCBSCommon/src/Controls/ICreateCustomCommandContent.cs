using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Identifies an object as it can create custom command content.
    /// </summary>
    public interface ICreateCustomCommandContent
    {
        /// <summary>
        /// Creates the custom command content.
        /// </summary>
        /// <param name="context">The command visual factory context.</param>
        void CreateCustomCommandContent(ICommandPresentationContext context);
    }
}
