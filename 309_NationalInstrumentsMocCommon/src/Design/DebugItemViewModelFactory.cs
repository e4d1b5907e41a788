using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Design;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// DebugItemViewModelFactory is designed to create IViewModels out of IDebugItems
	/// IViewModel creation if fairly expensive, so we should only be creating them on-demand
	/// </summary>
	internal sealed class DebugItemViewModelFactory : ViewModelFactory
    {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="host"></param>
		public DebugItemViewModelFactory(ICompositionHost host)
			: base(host)
		{
			// Only views bound with the "UserSettings" keyword are produced by this factory.
			BindingData = new Core.BindingData
			{
				RequiredKeywords = NationalInstruments.Core.BindingKeyword.ToBindingKeywords("UserSettings".ToEnumerable())
			};
		}

		/// <summary>
		/// Provides binding keywords.
		/// </summary>
		protected override NationalInstruments.Core.IBindableService BindingData { get; }
	}
}
