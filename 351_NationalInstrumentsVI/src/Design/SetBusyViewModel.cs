using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// A view model for set busy nodes.
	/// </summary>
	public class SetBusyViewModel : NodeViewModel
	{
		/// <summary>
		/// Gets the URI that points to the foreground image for this node.
		/// </summary>
		protected override ResourceUri ForegroundUri => new ResourceUri(this, "Design/Resources/SetBusy");

		/// <summary>
		/// Initializes a new instance of the <see cref="SetBusyViewModel"/> class.
		/// </summary>
		/// <param name="node">
		/// The element to represent.
		/// </param>
		public SetBusyViewModel(SetBusy node)
			: base(node)
		{
		}
	}
}
