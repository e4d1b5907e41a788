/*
 * Keeps two property mappers keyed by view name, one for system model content and one for system
 * diagram content, and presents them as a single lookup. Each SetMapping overload refuses a view
 * name already held by the other mapper, so a name added through these methods lives in only one
 * of them. Lookups of view names, property info and symbol names consult the system model mapper
 * first and then the diagram mapper. RemoveMapping deletes the name from whichever mapper holds
 * it.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This class implements the IUserFacingPropertyMapper.
    /// </summary>
    public class UserFacingPropertyMapper : IUserFacingPropertyMapper
    {
        private readonly PropertyMapper<ISystemModelContent> _systemModelPropertyMapper;
        private readonly PropertyMapper<ISystemDocumentContent> _systemDiagramPropertyMapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserFacingPropertyMapper"/> class.
        /// </summary>
        public UserFacingPropertyMapper()
        {
            // Both mappers are created here and exposed only through their IPropertyMapper
            // interfaces.
            _systemModelPropertyMapper = new PropertyMapper<ISystemModelContent>();
            _systemDiagramPropertyMapper = new PropertyMapper<ISystemDocumentContent>();
        }

        /// <inheritdoc />
        public IEnumerable<string> ViewNames
        {
            // An iterator yields the system model names first and then the diagram names. The
            // sequence is built when it is enumerated, not when the property is read.
            get
            {
                foreach (var viewName in SystemModelPropertyMapper.ViewNames)
                    yield return viewName;

                foreach (var viewName in SystemDiagramPropertyMapper.ViewNames)
                    yield return viewName;
            }
        }

        /// <inheritdoc />
        public IUserFacingPropertyInfo GetPropertyInfo(string viewName)
        {
            // The system model mapper is asked first. A property that does not implement
            // IUserFacingPropertyInfo becomes null through the as cast, so the lookup falls
            // through to the diagram mapper. The result is null if neither mapper matches.
            return (SystemModelPropertyMapper.GetPropertyFromViewName(viewName) as IUserFacingPropertyInfo) ??
                   (SystemDiagramPropertyMapper.GetPropertyFromViewName(viewName) as IUserFacingPropertyInfo);
        }

        /// <inheritdoc />
        public IPropertyMapper<ISystemModelContent> SystemModelPropertyMapper
        {
            get { return _systemModelPropertyMapper; }
        }

        /// <inheritdoc />
        public IPropertyMapper<ISystemDocumentContent> SystemDiagramPropertyMapper
        {
            get { return _systemDiagramPropertyMapper; }
        }

        /// <inheritdoc />
        public void SetMapping(string viewName, IUserFacingProperty<ISystemModelContent> systemProperty)
        {
            // Only a clash with the diagram mapper is checked here. A name repeated within the
            // system model mapper is passed on to that mapper.
            if (SystemDiagramPropertyMapper.GetPropertyFromViewName(viewName) != null)
            {
                throw new System.InvalidOperationException("Attempted to add system model property with the same view name as a system diagram property.");
            }

            SystemModelPropertyMapper.SetMapping(viewName, systemProperty);
        }

        /// <inheritdoc />
        public void SetMapping(string viewName, IUserFacingProperty<ISystemDocumentContent> systemDiagramProperty)
        {
            // This is the mirror check of the other overload, so a view name cannot be registered
            // in both mappers through these methods.
            if (SystemModelPropertyMapper.GetPropertyFromViewName(viewName) != null)
            {
                throw new System.InvalidOperationException("Attempted to add system diagram property with the same view name as a system model property.");
            }

            SystemDiagramPropertyMapper.SetMapping(viewName, systemDiagramProperty);
        }

        /// <inheritdoc />
        public void RemoveMapping(string viewName)
        {
            // Removes the name from the first mapper that holds it. A name held by neither mapper
            // is ignored and nothing throws.
            if (SystemModelPropertyMapper.GetPropertyFromViewName(viewName) != null)
            {
                SystemModelPropertyMapper.RemoveMapping(viewName);
            }
            else if (SystemDiagramPropertyMapper.GetPropertyFromViewName(viewName) != null)
            {
                SystemDiagramPropertyMapper.RemoveMapping(viewName);
            }
        }

        /// <inheritdoc />
        public IUserFacingProperty<ISystemModelContent> GetSystemModelProperty(string viewName)
        {
            return SystemModelPropertyMapper.GetPropertyFromViewName(viewName);
        }

        /// <inheritdoc />
        public IUserFacingProperty<ISystemDocumentContent> GetSystemDiagramProperty(string viewName)
        {
            return SystemDiagramPropertyMapper.GetPropertyFromViewName(viewName);
        }

        /// <inheritdoc />
        public IEnumerable<string> GetViewNamesForSymbol(DynamicPropertySymbol symbol)
        {
            // Matching is done by name only. A null symbol throws NullReferenceException when its
            // Name is read.
            return GetViewNamesForSymbol(symbol.Name);
        }

        /// <inheritdoc />
        public IEnumerable<string> GetViewNamesForSymbol(string symbolName)
        {
            // Yields the system model view names followed by the diagram ones, without removing
            // duplicates, and is built lazily when enumerated.
            foreach (var viewName in SystemModelPropertyMapper.GetViewNamesForSymbol(symbolName))
                yield return viewName;

            foreach (var viewName in SystemDiagramPropertyMapper.GetViewNamesForSymbol(symbolName))
                yield return viewName;
        }
    }
}
