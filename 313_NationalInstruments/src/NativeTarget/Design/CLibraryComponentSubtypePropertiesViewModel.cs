/*
 * Wraps C library subtype properties in an element view model. Each entry point added as a
 * component gets a child view model found or created before the base class handles the addition.
 */
using System.Windows.Media.Media3D;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.Design
{
	internal class CLibraryComponentSubtypePropertiesViewModel : ElementViewModel
	{
		internal CLibraryComponentSubtypeProperties ComponentSubtypeProperties => (CLibraryComponentSubtypeProperties)Model;
		
		internal CLibraryComponentSubtypePropertiesViewModel(CLibraryComponentSubtypeProperties componentSubtypeProperties)
			: base(componentSubtypeProperties)
		{
		}
		
		public override void ComponentAdded(
			Element owner, 
			Element newComponent, 
			int insertedAtIndex, 
			TransactionItem transactionItem)
		{
			// Components of other kinds go straight to the base handler unchanged.
			if (newComponent is CLibraryEntryPoint entryPoint)
            {
				var viewModel = (CLibraryEntryPointViewModel)FindOrCreateChildViewModel(entryPoint);
            }
			base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
		}
	}
}
