/*
 * Supplies ribbon content for a selection that includes a Text element: one FontRibbonGroup built
 * from the views of every selected designer item, and no editing contexts.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.SourceModel.Designer
{   
    /// <summary>
    /// Exposes the functionality for generating ribbon content from a group of elements including a Text element.
    /// </summary>
    public class FontRibbonContentForText : IProvideRibbonContent
    {
        /// <inheritdoc />
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            // Select is deferred, so the item views are read only when the sequence is enumerated,
            // not at this call.
            return new Control[] { new FontRibbonGroup(elements.Select(item => item.View)) };
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // Returns null rather than an empty sequence, so callers have to handle null.
            return null;
        }
    }
}
