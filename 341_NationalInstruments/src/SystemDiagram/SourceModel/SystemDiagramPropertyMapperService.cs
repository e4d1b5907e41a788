using System.Collections.Generic;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram;
using NationalInstruments.SystemModel;
using Symbols = NationalInstruments.SystemModel.Symbols;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Base class for implementation of IPropertyMapperService for a system diagram project
    /// </summary>
    public abstract class SystemDiagramPropertyMapperService : IPropertyMapperService
    {
        /// <summary>
        /// Entries are only appended, never removed or de-duplicated, so adding the same property
        /// twice lists it twice.
        /// </summary>
        private readonly List<IUserFacingProperty<ISystemModelContent>> _dynamicContextHelpContent = new List<IUserFacingProperty<ISystemModelContent>>();

        private readonly UserFacingPropertyMapper _userFacingPropertyMapper = new UserFacingPropertyMapper();

        /// <summary>
        /// Called when creating a new LabVIEW project
        /// </summary>
        /// <remarks>Derived classes should call this one</remarks>
        protected virtual void Initialize()
        {
            // Overrides that skip calling this base method lose the alias name mapping.
            UserFacingPropertyMapper.SetMapping(SystemDiagramConstants.AliasNameString, AliasNameProperty);
        }

        /// <summary>
        /// Property for setting alias name of any system model content with a name. It allows hot-plugged devices to not be tied
        /// to a unique instance and slot and allow the user to reference anything by the alias name
        /// </summary>
        protected virtual IUserFacingProperty<ISystemModelContent> AliasNameProperty =>
            new UserFacingSystemModelProperty(Symbols.AliasName)
            {
                Label = LocalizedStrings.SystemDiagramPropertyMapperService_AliasNameProperty
            };

        /// <inheritdoc />
        public virtual void AddDynamicContextHelpContent(IUserFacingProperty<ISystemModelContent> userFacingProperty)
        {
            _dynamicContextHelpContent.Add(userFacingProperty);
        }

        /// <summary>
        /// UserFacingPropertyMapper of the project
        /// </summary>
        public IUserFacingPropertyMapper UserFacingPropertyMapper
        {
            // Exposed only through the interface so callers cannot replace the mapper instance.
            get { return _userFacingPropertyMapper; }
        }

        /// <inheritdoc />
        public IEnumerable<IUserFacingProperty<ISystemModelContent>> DynamicContextHelpContent
        {
            get
            {
                // The live list is returned, so enumerating it while AddDynamicContextHelpContent
                // runs can throw.
                return _dynamicContextHelpContent;
            }
        }
    }
}
