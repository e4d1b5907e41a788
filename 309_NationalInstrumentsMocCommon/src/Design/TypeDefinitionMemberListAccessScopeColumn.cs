/*
 * Defines the sortable access scope column of the member table. The values it offers are limited
 * to the localized names of four access scopes, and a dedicated access scope comparer decides its
 * ordering.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Resources;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Design
{
	internal sealed class TypeDefinitionMemberListAccessScopeColumn : DataColumn
	{
		public TypeDefinitionMemberListAccessScopeColumn()
			: base(XName.Get("TypeDefinitionMemberListAccessScopeColumn", SctNamespace), LocalizedStrings.TypeDefinitionMemberFunction_AccessScope, typeof(object), false)
		{
			// Sorting on this column goes through this comparer instead of the default ordering of
			// the object values.
			Comparer = new TypeDefinitionMemberAccessScopeComparer();
		}

		public override bool IsSortable => true;

		/// <summary>
		/// Gets the limited range of values the column accepts.
		/// </summary>
		/// <value>The available values.</value>
		public override IEnumerable<string> AvailableValues
		{
			get
			{
				// The order of these yields sets the order of the choices: public, protected,
				// private, then internal.
				yield return NIAccessScopeExtensions.GetLocalizedString(NIAccessScope.Public);
				yield return NIAccessScopeExtensions.GetLocalizedString(NIAccessScope.Protected);
				yield return NIAccessScopeExtensions.GetLocalizedString(NIAccessScope.Private);
				yield return NIAccessScopeExtensions.GetLocalizedString(NIAccessScope.Internal);
			}
		}
	}
}
