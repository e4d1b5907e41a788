using System;

using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    // This editor prompts the user to edit a collection of refresh item.
    internal class RefreshItemCollectionEditor : CollectionEditorBase
    {
        /// <summary>
        /// Collection editor for refresh items. It relies entirely on the base editor.
        /// </summary>
        public RefreshItemCollectionEditor(Type type)
            : base(type)
        {
        }
    }
}
