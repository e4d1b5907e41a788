/*
 * Backs the add-override dialog with its title, its button labels and a list of overridable
 * methods for one type definition. One constructor starts filling the list in the background from
 * the type definition's overridable methods. The other copies a list it is given and starts no
 * background work.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using SM = NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
	public class TypeDefinitionMemberOverrideWindowViewModel : ElementViewModel
	{
		public TypeDefinitionMemberOverrideWindowViewModel(SM.GTypeDefinition typeDefinition)
			: base(typeDefinition)
		{
			OverridableMethods = new ObservableCollection<TypeDefinitionOverridableMethod>();
			// The load is not awaited, so the constructor returns with an empty list that fills in
			// later. Because the collection is observable, bound views can show the items as they
			// arrive.
			NationalInstruments.Core.AsyncHelpers.IgnoreAwait(UpdateOverridableMethodsAsync(typeDefinition));
		}

		public TypeDefinitionMemberOverrideWindowViewModel(SM.GTypeDefinition typeDefinition, IEnumerable<TypeDefinitionOverridableMethod> overridableMethods)
			: base(typeDefinition)
		{
			OverridableMethods = new ObservableCollection<TypeDefinitionOverridableMethod>(overridableMethods);
		}

		public virtual string Title => LocalizedStrings.TypeDefinitionAddOverrideDialog_Title;
		public virtual string OkButtonLabel => LocalizedStrings.TypeDefinitionAddOverrideDialog_OkButtonLabel;
		public virtual string CancelButtonLabel => NationalInstruments.Core.Resources.LocalizedStrings.CommonStrings_Cancel;

		public ObservableCollection<TypeDefinitionOverridableMethod> OverridableMethods { get; }

		private async Task UpdateOverridableMethodsAsync(SM.GTypeDefinition typeDefinition)
		{
			OverridableMethods.Clear();
			var targetItems = OverridableMethods;
			// The items are added only after this await completes, all at once into the same
			// collection the view binds to.
			var sourceItemsSet = await TypeDefinitionViewModel.GetOverridableMethodsAsync(typeDefinition);
			EnumerableHelper.AddRange(targetItems, sourceItemsSet);
		}
	}
}
