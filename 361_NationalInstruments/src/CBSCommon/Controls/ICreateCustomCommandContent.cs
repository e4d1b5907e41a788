using NationalInstruments.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.Controls
{
	/// <summary>
	/// Interface used for custom command content within a configuration dialog.
	/// </summary>
	public interface ICreateCustomCommandContent
    {
		/// <summary>
		/// Create custom command content.
		/// </summary>
		/// <param name="context">The command presentation context for the custom command content.</param>
		void CreateCustomCommandContent(ICommandPresentationContext context);
    }
}
