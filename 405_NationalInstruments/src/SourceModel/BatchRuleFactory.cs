using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Makes a rule that the definitions of the types it is exported for (<see cref="ExportBatchRuleFactoryAttribute"/>)
    /// run, besides the rules the definitions give themselves: a plug-in's rules over the models of another's
    /// definitions. Each definition gets its own rule.
    /// </summary>
    public abstract class BatchRuleFactory
    {
        /// <summary>
        /// Makes the rule for a definition.
        /// </summary>
        /// <returns>The rule.</returns>
        public abstract ModelBatchRule CreateRule();

        /// <summary>
        /// Makes the rules of the factories that the definition's host holds for the definition's type or a type it
        /// derives from.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <returns>The rules; none without a host.</returns>
        public static IEnumerable<ModelBatchRule> CreateRules(Definition definition)
        {
            var container = definition.Host?.CompositionContainer;
            if (container == null)
            {
                return Enumerable.Empty<ModelBatchRule>();
            }
            var typeNames = new HashSet<string>();
            for (var type = definition.GetType(); type != null; type = type.BaseType)
            {
                typeNames.Add(type.FullName);
            }
            return container.GetExports<BatchRuleFactory, IDictionary<string, object>>()
                .Where(export => EnvoyServiceFactories.MetadataStrings(export.Metadata, ExportBatchRuleFactoryAttribute.SupportedDefinitionTypesKey).Any(typeNames.Contains))
                .Select(export => export.Value)
                .Where(factory => factory.CanBind(definition))
                .Select(factory => factory.CreateRule())
                .ToList();
        }

        /// <summary>
        /// Tells whether the factory makes a rule for the definition; every definition of its types by default.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <returns>True to make the definition's rule.</returns>
        protected virtual bool CanBind(Definition definition) => true;
    }

    /// <summary>
    /// Makes a rule of a type with a constructor without parameters.
    /// </summary>
    /// <typeparam name="T">The rule's type.</typeparam>
    public abstract class BatchRuleFactory<T> : BatchRuleFactory
        where T : ModelBatchRule, new()
    {
        /// <inheritdoc />
        public override ModelBatchRule CreateRule() => new T();
    }

    /// <summary>
    /// Exports a <see cref="BatchRuleFactory"/> for the definitions of the given types and of the types derived from them
    /// (SupportedDefinitionTypes metadata: the types' full names).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportBatchRuleFactoryAttribute : ExportAttribute
    {
        /// <summary>The metadata key of the supported definition types.</summary>
        public const string SupportedDefinitionTypesKey = "SupportedDefinitionTypes";

        /// <summary>
        /// Exports the factory for the definitions of the given types.
        /// </summary>
        /// <param name="supportedDefinitionTypes">The definition types.</param>
        public ExportBatchRuleFactoryAttribute(params Type[] supportedDefinitionTypes)
            : base(typeof(BatchRuleFactory))
        {
            SupportedDefinitionTypes = supportedDefinitionTypes.Select(type => type.FullName).ToArray();
        }

        /// <summary>
        /// Gets the full names of the definition types.
        /// </summary>
        public string[] SupportedDefinitionTypes { get; }
    }
}
