using System;
using System.Windows;

using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the resources located at 'Design/MocCommonConstants.xaml' for the VI diagram control
    /// </summary>
    [ExportProvidePresentationResourcesAttribute("NationalInstruments.VI.Design.VIDiagramControl")]
    public sealed class MocCommonConstantsPresentationProvider : PresentationResourceProvider
    {
        /// <summary>
        /// Constructor for MocCommonConstantsPresentationProvider
        /// </summary>
        public MocCommonConstantsPresentationProvider()
            : base("Design/MocCommonConstants.xaml", _resourceId)
        { }

        /// <summary>
        /// The type associated with the Key for the ResourceDictionary 'Moc.Type's are mapped to.
        /// </summary>
        protected override Type ResourceTypeKey => typeof(MocCommonResource);

        /// <summary>
        /// Passed to the base constructor as this provider's resource identifier, so it must stay
        /// constant and distinct from the other providers' ids.
        /// </summary>
        private static readonly Guid _resourceId = new Guid("{5718FC38-38D2-477A-B674-C4B837A26EC5}");
    }
}
