/*
 * Plain collection editor for axis custom divisions, adding nothing to CollectionEditorBase's
 * behaviour.
 */
using System;
using NationalInstruments;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class AxisCustomDivisionCollectionEditor : CollectionEditorBase
	{
		public AxisCustomDivisionCollectionEditor(Type type)
			: base(type)
		{
		}
	}
}
