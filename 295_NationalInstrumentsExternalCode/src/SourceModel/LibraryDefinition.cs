using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// This abstract class represents an external code element in the source model
    /// </summary>
    public abstract class LibraryDefinition : Definition, IDataTypeReferenceOwner
    {
        private bool _isReentrant;

        /// <summary>
        /// Gets whether entry points by default are reentrant
        /// </summary>
        public bool IsReentrant
        {
            get { return _isReentrant; }
            set
            {
                // Unchanged values neither enlist a transaction item nor trigger analysis of entry
                // points.
                if (_isReentrant != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<bool>(
                        this,
                        nameof(IsReentrant),
                        _isReentrant,
                        value,
                        (f, _) => _isReentrant = f);

                    _isReentrant = value;

                    // Update inheriting entry points
                    foreach (var entryPoint in EntryPoints)
                    {
                        // Only entry points without their own override take the library value, so
                        // only those need semantic analysis again.
                        if (!entryPoint.OverridingIsReentrant.HasValue)
                            TransactionRecruiter.EnlistToTriggerSemanticAnalysis(entryPoint, nameof(IsReentrant));
                    }
                }
            }
        }

        /// <summary>
        /// IsReentrant property exposed on LibraryDefinition
        /// </summary>
        public static readonly PropertySymbol IsReentrantPropertySymbol = ExposeStaticProperty(
            nameof(IsReentrant), 
            (LibraryDefinition obj) => obj.IsReentrant, 
            (obj, value) => obj.IsReentrant = (bool)value,
            PropertySerializers.BooleanSerializer, 
            true);

        /// <summary>
        /// Returns the embedded compiled code definition references in this definition's envoy scope that are entry point source models.
        /// </summary>
        public IEnumerable<LibraryEntryPoint> EntryPoints
        {
            get
            {
                // With no file or no embedded scope there are no entry points; the result is empty
                // rather than null.
                if (File != null && Scope != null)
                {
                    // The query is lazy and evaluated on every access, so it reflects envoys added
                    // or removed later.
                    return Scope.Envoys.Select(envoy => envoy.ReferenceDefinition).OfType<LibraryEntryPoint>();
                }
                return Enumerable.Empty<LibraryEntryPoint>();
            }
        }

        /// <summary>
        /// DataType property
        /// </summary>
        public abstract ValriTor GetOwnedDataType(PropertySymbol symbol);

        /// <summary>
        /// DataType property
        /// </summary>
        public abstract void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol);

        /// <summary>
        /// Gets and sets the Icon for this code element definition
        /// </summary>
        public Icon Icon
        {
            get
            {
                TryGetComponent(0, out Icon icon);
                return icon;
            }
            protected set
            {
                var oldIcon = Icon;
                // The icon lives as the component at index 0; the old one is removed
                // before inserting so at most one is there.
                if (oldIcon != value)
                {
                    if (oldIcon != null)
                        RemoveComponent(oldIcon);
                    if (value != null)
                        InsertComponent(0, value);
                }
            }
        }

        /// <summary>
        /// Used to indicate whether this model element owns a DataTypeReference for itself. For example 
        /// standalone VI's by default would return true, but LVVariables would return false.
        /// </summary>
        protected override bool UsesUniqueIdentifier
        {
            get { return true; }
        }

        /// <summary>
        /// The Envoy scope containing the entry point definitions
        /// </summary>
        public Envoy Scope => EnvoyManager.FindEmbeddedEnvoyManagerScope(File);

        /// <summary>
        /// Specifies the definition type for entry points
        /// </summary>
        public abstract BindingKeyword EntryPointModelDefinitionType { get; }

        /// <summary>
        /// Initializes the element from createInfo
        /// </summary>
        /// <param name="info">The create info structure</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Reentrancy defaults to true on every Init, parsed elements included; a parsed value
            // set afterwards replaces it.
            IsReentrant = true;

            // Parsing skips icon creation, since the icon is expected to come from the parsed
            // content.
            if (!info.ForParse)
            {
                Icon = Icon.Create(info);
                Icon.Model = IconPanelModel.Create(info);
            }
        }

        /// <summary>
        /// Creates and adds an Entry Point to the external code element definition.
        /// </summary>
        /// <param name="name">The name of the entry point</param>
        /// <returns>The newly created Envoy that references it</returns>
        public Envoy AddEntryPoint(string name)
        {
            // Scope must exist; it is found through File, so this is called once the definition
            // belongs to a file.
            return Scope.AddNewEmbeddedDefinitionReference(EntryPointModelDefinitionType, new QualifiedName(name));
        }

        /// <summary>
        /// Removes the Entry Point source model element passed in, and all its gravityed objects, ie. diagram parameters, and inputs/outputs.
        /// </summary>
        /// <param name="entryPoint"></param>
        public void RemoveEntryPoint(LibraryEntryPoint entryPoint)
        {
            (entryPoint?.Owner as Envoy)?.Delete();
        }

        /// <summary>
        /// Removes All remaining Entry Points of the external code element definition, and all their gravityed objects.
        /// </summary>
        public void ClearAllEntryPoints()
        {
            // EntryPoints is queried again on every pass, because each deletion changes the scope
            // being enumerated.
            while (EntryPoints.Any())
            {
                // Should Delete leave the envoy in the scope, this loop would never end.
                RemoveEntryPoint(EntryPoints.First());
            }
        }

        /// <summary>
        /// Gets the LibraryEntryPoint from the name of the corresponding Entry Point
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public LibraryEntryPoint GetEntryPointBySymbol(string symbol)
        {
            // Returns the first match only; duplicate symbols are not detected, and an unknown
            // symbol gives null.
            return EntryPoints.FirstOrDefault(entry => entry.Symbol == symbol);
        }

        /// <summary>
        /// Gets the LibraryEntryPoint from the name entered for the Entry Point
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public LibraryEntryPoint GetEntryPointByUserFacingName(string name)
        {
            return EntryPoints.FirstOrDefault(entry => entry.UserFacingName == name);
        }

        /// <summary>
        /// Provides services for this element
        /// </summary>
        /// <typeparam name="T">The type of service to request</typeparam>
        /// <returns>The interface implementation for the given type or null, if no implementation exists</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // An existing searchable service is reused but its settings are overwritten on
                // every query, so the editor always sees the current entry points.
                ISearchable searchableService = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchableService == null)
                {
                    searchableService = new DefaultSearchableService(this);
                }
                searchableService.ChildElements = EntryPoints;
                searchableService.IsRootElementForEditor = true;
                searchableService.Searchable = false;
                searchableService.SearchStyle = SearchStyleTypes.DisplayMatchingItems | SearchStyleTypes.SearchNotInProject;
                return new QueryResult<T>(searchableService as T);
            }
            return base.QueryService<T>();
        }
    }
}
