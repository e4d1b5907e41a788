using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper class that provides extensions for attaching an <see cref="ICustomDfirGenerator"/> object to a <see cref="DataAccessor"/>.
    /// The <see cref="ICustomDfirGenerator"/> object generates DFIR to be used instead of the default DFIR <see cref="ItemTransport"/> would have created.
    /// <note type="implement">
    /// Extend classes other than EventTransport that implement the <see cref="ICustomDfirGenerator"/> interface can use this class to attach the underlying DFIR generator.
    /// </note>
    /// </summary>
    public static class CustomDataAccessorDfirHelper
    {
        private static readonly AttributeDescriptor _attributeDescriptor = new AttributeDescriptor("NationalInstruments.Compiler.Dfir.Extensions.CustomDfirGenerator", false);

        /// <summary>
        /// Returns the <see cref="ICustomDataAccessorDfirGenerator"/> that will be used to create DFIR for the <see cref="DataAccessor"/>.
        /// </summary>
        /// <returns>The <see cref="ICustomDataAccessorDfirGenerator"/>.</returns>
        public static ICustomDataAccessorDfirGenerator GetCustomDataAccessorDfirGenerator(this DataAccessor dataAccessor)
        {
            // Sparse attribute: when no generator was set, the default container is returned and
            // Generator is null.
            var token = dataAccessor.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirGeneratorContainer>(_attributeDescriptor);
            var container = dataAccessor.GetAttribute(token);
            return container.Generator;
        }

        /// <summary>
        /// Sets the <see cref="ICustomDataAccessorDfirGenerator"/> that will be used to create DFIR for the <see cref="DataAccessor"/>.
        /// </summary>
        /// <param name="dataAccessor">The <see cref="DataAccessor"/> to attach the DFIR generator.</param>
        /// <param name="generator">The <see cref="ICustomDataAccessorDfirGenerator"/> that will be used to generate DFIR for the <see cref="DataAccessor"/>.</param>
        public static void SetCustomDataAccessorDfirGenerator(this DataAccessor dataAccessor, ICustomDataAccessorDfirGenerator generator)
        {
            var token = dataAccessor.DfirRoot.GetOrCreateNamedSparseAttributeToken<DfirGeneratorContainer>(_attributeDescriptor);
            var container = new DfirGeneratorContainer(generator);
            dataAccessor.SetAttribute(token, container);
        }

        /// <summary>
        /// Wraps the generator in a struct so it can be stored as a sparse attribute value.
        /// </summary>
        private readonly struct DfirGeneratorContainer
        {
            private readonly ICustomDataAccessorDfirGenerator _generator;

            public DfirGeneratorContainer(ICustomDataAccessorDfirGenerator generator)
            {
                _generator = generator;
            }

            /// <nodoc />
            public ICustomDataAccessorDfirGenerator Generator => _generator;
        }
    }
}
