using NationalInstruments.SourceModel;
using System.Globalization;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// For documenting <see cref="ControlReferenceNode"/> instances.
    /// </summary>
    /// <RemarksForInternalTypes>
    /// This type has no remarks.
    /// </RemarksForInternalTypes>
    public class ControlReferenceNodeDocumentation : IDocumentation
    {
        #region Members

        private readonly ControlReferenceNode _controlReferenceNode;
        private readonly IDocumentation _staticDocumentation;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlReferenceNodeDocumentation"/> class.
        /// </summary>
        /// <param name="controlReferenceNode">The ControlReferenceNode to document.</param>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public ControlReferenceNodeDocumentation(ControlReferenceNode controlReferenceNode)
        {
            _controlReferenceNode = controlReferenceNode;
            _staticDocumentation = StaticDocumentation.Retrieve(_controlReferenceNode);
        }
        #endregion

        #region IDocumentation

        /// <inheritdoc/>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public string Name
        {
            get
            {
                // We don't want to use the string provided by the documentation of the VisualModel... Instead, we want to
                // use the instance name of the content.
                IDocumentation sourceDocumentation = _controlReferenceNode.SourceVisual.Documentation;
                var instanceName = sourceDocumentation.InstanceName;
                return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", _staticDocumentation.Name, instanceName);
            }
        }

        /// <inheritdoc/>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public string Description
        {
            get
            {
                // Description and InstanceName come from the static documentation of the node type
                // alone and do not change with the referenced control.
                return _staticDocumentation.Description;
            }
        }

        /// <inheritdoc/>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public string InstanceName
        {
            get { return _staticDocumentation.InstanceName; }
        }
        #endregion
    }
}
