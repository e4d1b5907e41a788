using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The <see cref="ModelListPropertySerializer"/> provides mechanisms to parse and generate
    /// list of models from an expression.
    /// </summary>
    public class ModelListPropertySerializer : PropertyExpressionSerializer
    {
        /// <summary>
        /// A static instance of <see cref="ModelListPropertySerializer"/> that can be used to parse common formats.
        /// </summary>
        public static readonly ModelListPropertySerializer StaticInstance = new ModelListPropertySerializer();

        /// <summary>
        /// Parses the expression from the parser into the out value.
        /// </summary>
        /// <param name="symbol">The property symbol.</param>
        /// <param name="parser">The property parser.</param>
        /// <param name="value">The parsed model expression.</param>
        /// <returns>true if the value was successfully parsed; false otherwise.</returns>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // The parse reason is read once so every element in the list gets the same fixup
            // decision.
            ParseReason currentParseReason = parser.ParseReason;
            string propertyValue = parser.PropertyValue;
            // Everything up to and including the first ']' is a type tag such as "[UIModelList]";
            // with no ']' IndexOf returns -1 and the whole string is kept.
            var modelSequenceExpression = propertyValue.Substring(propertyValue.IndexOf(']') + 1);
            // Empty entries are dropped, so an empty list or a trailing comma produces no
            // expressions.
            string[] modelGuids = modelSequenceExpression.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            var modelExrpressions = new List<ModelExpression>();
            foreach (var modelGuid in modelGuids)
            {
                var modelExpression = new ModelExpression(ContentId.Parse(modelGuid.Trim()));
                modelExrpressions.Add(modelExpression);
                // Identifier fixups are registered only when parsing content, so identifiers are
                // remapped only in that case.
                if (currentParseReason == ParseReason.Content)
                {
                    parser.RegisterIdentifierFixup(modelExpression.ModelIdentifierContainer);
                }
            }

            value = new ValueExpression(modelExrpressions.ToArray());

            // References can only be resolved after the whole element tree is parsed, so
            // resolution is deferred to a post-parse fixup.
            parser.RegisterPostParseFixup((element, _) =>
            {
                ResolveModelArrayExpression(element as UIModel, symbol);
            }, ResolveModelExpressionFixupName);

            return true;
        }

        private static void ResolveModelArrayExpression(UIModel model, PropertySymbol symbol)
        {
            // The property still holds the unresolved identifier expressions written by TryParse;
            // any other value leaves it untouched.
            ModelExpression[] exprs = model.GetPropertyExpression(symbol).CurrentValue as ModelExpression[];
            if (exprs == null)
                return;
            var models = new List<ModelExpression>();

            foreach (ModelExpression expr in exprs)
            {
                Content theModel;
                // Identifiers with no matching entry in the dictionary are silently dropped, so
                // the resolved list can be shorter than the saved one.
                if (model.TransactionRecruiter.IdentifierDictionary.TryGetValue(expr.ModelIdentifier, out theModel))
                    models.Add(new ModelExpression((UIModel)theModel));
            }
            model.SetPropertyExpression(symbol, new ValueExpression(models.ToArray()));
        }

        /// <summary>
        /// Generates a string representation for the specified value.
        /// </summary>
        /// <param name="symbol">The property symbol.</param>
        /// <param name="generator">The property generator to write the string to.</param>
        /// <param name="value">The value to serialize.</param>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            if (value != null)
            {
                var valueExpression = value as ValueExpression;
                var modelList = valueExpression?.CurrentValue as ModelExpression[];
                // The "[UIModelList]" prefix is what TryParse strips before splitting, so both
                // sides must stay in step.
                string valueString = "[UIModelList]";
                if (modelList != null)
                {
                    // A null or non-array value still writes the bare prefix, which parses back as
                    // an empty list.
                    valueString += string.Join(",", modelList.Select(plotModelProperty => SerializeModelListElement(plotModelProperty.Model)));
                }
                generator.WriteValue(valueString);
            }
        }

        private static string SerializeModelListElement(Content model)
        {
            // Invariant culture keeps the identifier text independent of the user's locale so it
            // parses identically anywhere.
            return (string.Format(CultureInfo.InvariantCulture, "{0}",
                model.Identifier.ToParsableString()));
        }
    }
}
