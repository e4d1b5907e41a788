using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// An export attribute specific to distribution output types.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsageAttribute(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportDistributionOutputTypeAttribute : ExportAttribute
    {
        #region Construction and destruction

        /// <summary>
        /// Constructor for DistributionOutputType export attribute.
        /// </summary>
        /// <param name="outputTypeIdentifier">The <see cref="IDistributionOutputType" /> identifier.</param>
        /// <param name="commandLineBuilderName">The name of the corresponding command line builder.</param>
        /// <param name="typeForResources">The type to use when making a call to resources.</param>
        /// <param name="displayNameResourceKey">The display name to use in UI.</param>
        /// <param name="relativeImportance">The relative importance of this distribution output type.
        /// Higher numbers are higher in the distribution output type list.</param>
        /// <param name="bindingKeywords">The set of binding keywords with which this object should be associated.</param>
        public ExportDistributionOutputTypeAttribute(
            string outputTypeIdentifier,
            string commandLineBuilderName,
            Type typeForResources,
            string displayNameResourceKey = null,
            double relativeImportance = 0.5,
            string[] bindingKeywords = null) : base(typeof(IDistributionOutputType))
        {
            // These property names become the MEF metadata keys that DistributionOutputTypeInfo
            // reads back, so renaming one breaks metadata binding.
            OutputTypeIdentifier = outputTypeIdentifier;
            CommandLineBuilderName = commandLineBuilderName;
            // The name is resolved once, when the attribute is constructed. A null key falls back
            // to the default name resource key, and a missing resource produces the missing-string
            // text.
            Name = GetLocalizedName(typeForResources, displayNameResourceKey);
            RelativeImportance = relativeImportance;
            // May be null when no keywords are given. Such a type then matches no
            // attached-property exports.
            BindingKeywords = bindingKeywords;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the display name of the distribution item type.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the identifier of the <see cref="IDistributionOutputType"/>.
        /// </summary>
        public string OutputTypeIdentifier { get; private set; }

        /// <summary>
        /// Gets the name of the corresponding command line builder.
        /// </summary>
        public string CommandLineBuilderName { get; private set; }

        /// <summary>
        /// Gets the array of binding keywords with which this distribution item should be associated.
        /// </summary>
        public string[] BindingKeywords { get; private set; }

        /// <summary>
        /// Gets the relative importance of the distribution output type.
        /// </summary>
        public double RelativeImportance { get; private set; }
        #endregion

        #region Private methods

        /// <summary>
        /// Localization happens eagerly here because MEF metadata values have to be plain constants
        /// or strings.
        /// </summary>
        private static string GetLocalizedName(Type typeForResources, string displayNameResourceKey)
        {
            return LocalizationHelpers.GetLocalizedString(typeForResources, displayNameResourceKey ?? LocalizationHelpers.DefaultLocalizedNameResourceKey, PublicResources.MissingStringResource);
        }
        #endregion
    }
}
