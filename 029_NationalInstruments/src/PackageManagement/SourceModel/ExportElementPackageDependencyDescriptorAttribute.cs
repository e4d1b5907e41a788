using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Exports an <see cref="IElementPackageDependencyDescriptor"/> for the elements of a model type (a class, a base class
    /// or an interface the elements implement); <see cref="PackageDependencyCalculator"/> asks it for their packages.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportElementPackageDependencyDescriptorAttribute : ExportAttribute, IElementPackageDependencyDescriptorInfo
    {
        /// <summary>
        /// Exports the descriptor for the elements of <paramref name="supportedModelType"/>.
        /// </summary>
        /// <param name="supportedModelType">The model type.</param>
        public ExportElementPackageDependencyDescriptorAttribute(Type supportedModelType)
            : base(typeof(IElementPackageDependencyDescriptor))
        {
            SupportedModelTypeNames = new[] { supportedModelType.FullName };
        }

        /// <inheritdoc />
        public IEnumerable<string> SupportedModelTypeNames { get; }
    }
}
