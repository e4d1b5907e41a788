using System.ComponentModel.Composition;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides presentation resources for constants in the VI Diagram Control.
    /// </summary>
    [ExportProvidePresentationResources("NationalInstruments.VI.Design.VIDiagramControl")]
    public sealed class MocCommonConstantsPresentationProvider : PresentationResourceProvider
    {
        /// <summary>
        /// A randomly generated, unique id for the resources returned by this provider.
        /// </summary>
        private static readonly System.Guid _resourceId = new System.Guid("{5718FC38-38D2-477A-B674-C4B837A26EC5}");

        /// <summary>
        /// Initializes a new instance of the <see cref="MocCommonConstantsPresentationProvider"/> class.
        /// </summary>
        public MocCommonConstantsPresentationProvider()
            : base(@"Design/MocCommonConstants.xaml", _resourceId)
        {
        }

        /// <inheritdoc />
        protected override System.Type ResourceTypeKey
        {
            // The XAML is resolved relative to the assembly of this type.
            get { return typeof(MocCommonResource); }
        }
    }
}
