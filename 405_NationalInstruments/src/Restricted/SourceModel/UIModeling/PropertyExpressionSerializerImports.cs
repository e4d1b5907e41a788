using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel.UIModeling
{
    /// <summary>
    /// Written new (no part holds it; 206's composition cache names this shared part and its import of the
    /// <see cref="IMarkupExtensionExpression"/> exports by their "Name"): the bindings a panel model's property is read
    /// back as, from the markup form <see cref="NationalInstruments.SourceModel.Persistence.PropertyExpressionSerializer"/>
    /// writes them in ("{DataItemBinding Id=..}", "{ClusterBinding FieldName=..}").
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(PropertyExpressionSerializerImports))]
    public class PropertyExpressionSerializerImports
    {
        /// <summary>Gets or sets the markup extension expressions, with their "Name" metadata.</summary>
        [ImportMany]
        public IEnumerable<Lazy<IMarkupExtensionExpression, IDictionary<string, object>>> MarkupExtensionExpressions { get; set; }

        /// <summary>Makes a new expression of the markup extension exported under a name.</summary>
        /// <param name="name">The extension's name.</param>
        /// <returns>The expression, or null when no extension of the name is exported.</returns>
        public IMarkupExtensionExpression CreateMarkupExtensionExpression(string name)
        {
            var export = MarkupExtensionExpressions?.FirstOrDefault(e => e.Metadata.TryGetValue("Name", out var exportName) && Equals(exportName, name));
            return export == null ? null : (IMarkupExtensionExpression)Activator.CreateInstance(export.Value.GetType());
        }
    }
}
