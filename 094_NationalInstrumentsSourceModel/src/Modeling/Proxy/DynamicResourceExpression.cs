using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Expression involving a DynamicResource markup extension.
    /// </summary>
    public class DynamicResourceExpression : MarkupExtensionExpression
    {
        /// <summary>
        /// Gets or sets the dictionary key for the resource.
        /// </summary>
        public String Key { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicResourceExpression"/> class.
        /// </summary>
        /// <param name="key">The DynamicResource dictionary key.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors",
            Justification = "TODO")]
        public DynamicResourceExpression(string key)
            : base(new MarkupExtension())
        {
            // The name and the key-only property mirror StaticResourceExpression.
            // UpdateProxiedEntry is not overridden, so a dynamic resource never changes the
            // proxied object.
            Expression.Name = "DynamicResource";
            Expression.Properties[key] = string.Empty;
            Key = key;
        }
    }
}
