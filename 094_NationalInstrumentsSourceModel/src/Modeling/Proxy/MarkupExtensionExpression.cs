using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Expression involving markup extensions.
    /// </summary>
    public class MarkupExtensionExpression : PropertyExpression
    {
        /// <summary>
        /// The markup extension is stored by reference, so subclasses fill in its Name and
        /// Properties after the base constructor has run, and those edits show up directly in the
        /// written XAML.
        /// </summary>
        public virtual MarkupExtension Expression { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkupExtensionExpression"/> class.
        /// </summary>
        /// <param name="expr">A <see cref="MarkupExtension"/> expression for the owning element's property, for example a StaticResource.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "expr",
            Justification = "TODO")]
        public MarkupExtensionExpression(MarkupExtension expr)
        {
            // The instance passed in is kept as is and no copy is made. A null argument is
            // accepted here and only shows up later as a null XAML value.
            this.Expression = expr;
        }

        /// <summary>
        /// Update the proxied entry.
        /// </summary>
        /// <param name="owner">The owning element.</param>
        /// <param name="entry">The element entry to update.</param>
        /// <param name="property">The property to update.</param>
        /// <param name="isNew">Boolean indicating whether this is a new element.</param>
        public override void UpdateProxiedEntry(XamlElement owner, ProxiedElementEntry entry, PropertyIdentifier property, bool isNew) { }

        /// <summary>
        /// Return the expression suitable for direct use in XAML.
        /// </summary>
        /// <param name="hints">The generating hints.</param>
        /// <returns>The markup extension expression.</returns>
        public override object GetXamlWritableValue(XamlGeneratingHints hints)
        {
            // The extension object itself is returned, so the XAML writer emits it as markup such
            // as {StaticResource key} and not as a resolved value.
            return Expression;
        }

        /// <summary>
        /// Gets the current value, which is the markup extension expression.
        /// </summary>
        public override object CurrentValue
        {
            get
            {
                return Expression;
            }
        }
    }
}
