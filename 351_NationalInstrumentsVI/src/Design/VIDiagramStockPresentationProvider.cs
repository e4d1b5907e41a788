using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// For the VirtualInstrument diagram MocType, provides a resource dictionary containing the
    /// moc identifier entry
    /// </summary>
    [ExportProvidePresentationResources("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public sealed class VIDiagramStockPresentationProvider : IProvidePresentationResources
    {
        /// <summary>
        /// The identifier of the resources supplied by this provider.
        /// </summary>
        public Guid ResourcesId => _resourceId;

        /// <summary>
        /// Returns a resource dictionary holding the moc identifier
        /// </summary>
        /// <returns>
        /// A resource dictionary containing the moc identifier entry
        /// </returns>
        public System.Windows.ResourceDictionary GetResources()
        {
            // A new dictionary is built on every call, so callers never share or alter one
            // another's copy.
            ResourceDictionary ret = new ResourceDictionary();
            
            // Add throws if the key already exists; this is safe here only because the dictionary
            // was just created empty.
            ret.Add(MocResourceNames.MocIdentifier, "G");

            return ret;
        }

        /// <summary>
        /// This provider supplies no application resources
        /// </summary>
        /// <returns>
        /// Always null
        /// </returns>
        public System.Windows.ResourceDictionary GetApplicationResources()
        {
            return null;
        }

        /// <summary>
        /// Fixed at type load so ResourcesId returns the same value for the life of the process.
        /// </summary>
        private static readonly Guid _resourceId = new Guid("{60C0EA3C-B36E-43F3-A921-6620137DC491}");
    }
}
