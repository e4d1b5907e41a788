/*
 * Collection editor that adds nothing to CollectionEditorBase and passes the edited type straight
 * through.
 */
namespace NationalInstruments.Design.UI
{
    using System;

    internal class AxisCustomDivisionCollectionEditor : CollectionEditorBase
    {
        public AxisCustomDivisionCollectionEditor(Type type) : base(type)
        {
        }
    }
}
