using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using System.Globalization;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Documentation for a reference to a static control, providing default values based upon the control.</summary>
    public class ControlReferenceNodeDocumentation : IDocumentation
    {
        private readonly StaticControlReference _staticControlReference;
        private readonly IDocumentation _staticDocumentation;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host">An ICompositionHost</param>
        /// <param name="staticControlReference">A reference to a control</param>
        /// Must be a Control model, but may be a reference.
        public ControlReferenceNodeDocumentation(ICompositionHost host, StaticControlReference staticControlReference)
        {
            _staticControlReference = staticControlReference;
            // The static documentation is looked up once, so Name and Description stay fixed while
            // InstanceName is read fresh from the control on every call.
            _staticDocumentation = ResourceBasedDocumentation.Retrieve(host, _staticControlReference, DocumentationResourceHelpers.GetResourceBaseName(_staticControlReference));
        }

        /// <inheritdoc />
        public string Name => _staticDocumentation.Name;
        /// <inheritdoc />
        public string Description => _staticDocumentation.Description;

        /// <summary>InstanceName in the form "<Control Name> (Instance Name)"</summary>
        public string InstanceName
        {
            get
            {
                // The instance name comes from the referenced control's visual, so renaming the
                // control changes this text without rebuilding the object.
                string instanceName = _staticControlReference.SourceVisual.Documentation.InstanceName;
                // For example, a static name "Numeric" and instance name "Speed" give "Numeric
                // (Speed)".
                return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", _staticDocumentation.Name, instanceName);
            }
        }
    }
}
