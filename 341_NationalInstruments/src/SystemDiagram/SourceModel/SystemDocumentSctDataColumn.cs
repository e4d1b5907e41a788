using System;
using System.Collections.Generic;
using System.Collections.Immutable;

using PropertySymbol = NationalInstruments.DynamicProperties.PropertySymbol;
using NationalInstruments.Core;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using SM = NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
	/// <summary>
	/// Defines a data column of the system document SCT for a dynamic property symbol.
	/// </summary>
	public sealed class SystemDocumentSctDataColumn : DataColumn
	{
		/// <summary>
		/// Gets the dynamic property symbol for the column.
		/// </summary>
		public SM.DynamicPropertySymbol DynamicPropertySymbol { get; }

		public SystemDocumentSctDataColumn(SM.DynamicPropertySymbol dynamicPropertySymbol, Type type)
			: base(dynamicPropertySymbol.FullyQualifiedName, dynamicPropertySymbol.DisplayName, type, dynamicPropertySymbol.IsSealed)
		{
			// String columns compare alphanumerically and ignore case, so "Slot 2" sorts before
			// "Slot 10".
			Weight = 1; //default weight to 1 so that ordering is preferred over width.
			DynamicPropertySymbol = dynamicPropertySymbol;

			if (type == typeof(string))
			{
				Comparer = new AlphanumericStringComparer(StringComparison.CurrentCultureIgnoreCase);
			}
		}

		/// <summary>
		/// The default value comes from the symbol's default metadata, so an empty cell shows the
		/// property's default.
		/// </summary>
		public override object DefaultValue => DynamicPropertySymbol.DefaultMetadata.DefaultValue;
	}
}
