using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    ///     The class in the ExternalCode model that represents the external library.
    /// </summary>
    public abstract class ExternalLibraryDefinition : Definition, IDataTypeReferenceOwner, IQualifiedSource
    {
        /// <summary>
        ///     The property symbol for the reentrancy property.
        /// </summary>
        public static readonly PropertySymbol IsReentrantPropertySymbol = ExposeStaticProperty(
            "IsReentrant",
            (ExternalLibraryDefinition obj) => obj.IsReentrant,
            (obj, value) => obj.IsReentrant = (bool)value,
            PropertySerializers.BooleanSerializer, true);

        /// <summary>
        /// DependencyCollection.Create reports the new collection through this callback instead of
        /// returning it, so the lazy Dependencies getter can store it in _dependencies.
        /// </summary>
        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection =
            (IQualifiedSource s, DependencyCollection d) => ((ExternalLibraryDefinition)s)._dependencies = d;

        private bool _isReentrant;

        private DependencyCollection _dependencies;

        private OwnerComponentCollection _components;

        /// <summary>
        /// The definition's components (its icon at index 0), made on first use.
        /// </summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        ///     Returns the data type given the prop sym.
        /// </summary>
        /// <param name="symbol">The prop sym of the data type.</param>
        /// <returns>The NI type.</returns>
        public abstract ValriTor GetOwnedDataType(PropertySymbol symbol);

        /// <summary>
        ///     Sets the data type given the prop sym and the NI type.
        /// </summary>
        /// <param name="dataType">The actual NI type.</param>
        /// <param name="symbol">The prop sym.</param>
        public abstract void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol);


        /// <summary>
        ///     Indicates whether the entry point is reentrant or non-reentrant.
        /// </summary>
        public bool IsReentrant
        {
            get { return _isReentrant; }
            set
            {
                // Equal values return early, so setting the same value adds nothing to the undo
                // transaction and triggers no reanalysis.
                if (_isReentrant != value)
                {
                    // The undo callback writes the field directly, so undo and redo never re-enter
                    // this setter or re-trigger analysis themselves.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "IsReentrant",
                        _isReentrant,
                        value,
                        (bool f, TransactionItemCallbackReason _) => _isReentrant = f,
                        TransactionHints.None);
                    _isReentrant = value;

                    // Only entry points without their own OverridingIsReentrant inherit this
                    // value, so only they need semantic analysis again; entry points with an
                    // override keep their setting.
                    foreach (var loadedEntryPoint in LoadedEntryPoints)
                    {
                        if (loadedEntryPoint.OverridingIsReentrant == null)
                        {
                            TransactionRecruiter.EnlistToTriggerSemanticAnalysis(loadedEntryPoint, "IsReentrant");
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the loaded entry points.
        /// </summary>
        public virtual IEnumerable<ExternalLibraryEntryPoint> LoadedEntryPoints
        {
            get
            {
                // Entry points are found through the embedded envoy scope, so a definition with no
                // file or no scope yields an empty sequence rather than throwing.
                if (File != null && Scope != null)
                {
                    return Scope.Envoys.Select(envoy => envoy.ReferenceDefinition)
                        .OfType<ExternalLibraryEntryPoint>();
                }

                return Enumerable.Empty<ExternalLibraryEntryPoint>();
            }
        }

        /// <summary>
        ///     Gets or sets the icon of this external library.
        /// </summary>
        public Icon Icon
        {
            get
            {
                // The icon is always kept at component index 0; a missing component leaves icon
                // null.
                Icon icon;
                TryGetComponent(0, out icon);
                return icon;
            }

            protected set
            {
                var icon = Icon;
                // The old icon is removed before the new one goes in at index 0, so the definition
                // never holds two icons; setting null only removes the current one.
                if (icon != value)
                {
                    if (icon != null)
                    {
                        RemoveComponent(icon);
                    }

                    if (value != null)
                    {
                        InsertComponent(0, value);
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the envoy manager.
        /// </summary>
        internal EnvoyManager EnvoyManager
        {
            get
            {
                // A rooted definition prefers the envoy manager its referencing envoy points to
                // and falls back to its own; an unrooted one searches its file's definitions and
                // gives null when there is no file.
                if (Rooted)
                {
                    return
                        ReferencingEnvoy.GetReferencedEnvoyManager()
                        ?? this.GetEnvoyManager();
                }

                return File?.Definitions.OfType<EnvoyManager>().FirstOrDefault();
            }
        }

        /// <inheritdoc/>
        protected override bool UsesUniqueIdentifier => true;

        /// <summary>
        ///     Gets the envoy that this definition is embedded in, or null if it is not embedded.
        /// </summary>
        public Envoy Scope
        {
            get
            {
                // Scope can be null, which is why LoadedEntryPoints checks it; AddEntryPoint and
                // MoveEntryPoint call into it without that check.
                return EnvoyManager.FindEmbeddedEnvoyManagerScope(File);
            }
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // Set before the icon is created so every new or parsed library starts reentrant;
            // parsed values are applied afterward through the property symbol.
            IsReentrant = true;
            // While parsing, the icon comes from the file, so a fresh one is made only for new
            // elements.
            if (!info.ForParse)
            {
                Icon = Icon.Create(info);
                Icon.Model = IconPanelModel.Create(info);
            }
        }

        /// <summary>
        ///     Adds an entry point.
        /// </summary>
        /// <param name="name">The entry point name.</param>
        /// <returns>The entry point.</returns>
        public Envoy AddEntryPoint(string name)
        {
            return Scope.AddNewEmbeddedDefinitionReference(
                EntryPointModelDefinitionType,
                new QualifiedName(name));
        }

        /// <summary>
        ///     Removes the entry point from the external library.
        /// </summary>
        /// <param name="entryPoint">The entry point to remove.</param>
        public void RemoveEntryPoint(ExternalLibraryEntryPoint entryPoint)
        {
            (entryPoint?.Owner as Envoy)?.Delete();
        }

        /// <summary>
        ///     Moves the entry point.
        /// </summary>
        /// <param name="newIndex">  New index it should be moved to. </param>
        /// <param name="entryPoint"> The entry Point. </param>
        public void MoveEntryPoint(int newIndex, ExternalLibraryEntryPoint entryPoint)
        {
            Scope.MoveChildEnvoy(entryPoint.ReferencingEnvoy, newIndex);
        }

        /// <summary>
        ///     Duplicates the entry point.
        /// </summary>
        /// <param name="entryPointToDuplicate ">entry point to be duplicated. </param>
        public virtual void DuplicateEntryPoint(ExternalLibraryEntryPoint entryPointToDuplicate)
        {
            // The copy takes the source's user-facing name; names are not made unique here.
            var duplicateEntryPoint =
                (ExternalLibraryEntryPoint)AddEntryPoint(entryPointToDuplicate.UserFacingName).ReferenceDefinition;
            duplicateEntryPoint.Symbol = entryPointToDuplicate.Symbol;
            duplicateEntryPoint.OverridingIsReentrant = entryPointToDuplicate.OverridingIsReentrant;
            duplicateEntryPoint.OverloadGroup = entryPointToDuplicate.OverloadGroup;
            duplicateEntryPoint.ThrallMap = entryPointToDuplicate.ThrallMap;
            // The icon is cloned rather than shared, because an element can have only one owner.
            duplicateEntryPoint.Icon = (Icon)entryPointToDuplicate.Icon.CloneElement();

            // duplicate parameters
            foreach (var parameter in entryPointToDuplicate.Parameters.ToList())
            {
                duplicateEntryPoint.DuplicateParameter(parameter);
            }
        }

        /// <summary>
        ///     Removes all entry points.
        /// </summary>
        public void ClearAllEntryPoints()
        {
            // LoadedEntryPoints is queried again after each removal because deleting an envoy
            // changes the collection; a RemoveEntryPoint that deletes nothing would loop forever.
            while (LoadedEntryPoints.Any())
            {
                RemoveEntryPoint(LoadedEntryPoints.First());
            }
        }

        /// <summary>
        ///     Gets the entry point by symbol.
        /// </summary>
        /// <param name="symbol">Symbol of the entry point.</param>
        /// <returns>
        ///     The corresponding <see cref="ExternalLibraryEntryPoint" /> or null if no entry point
        ///     exists with the specified symbol.
        /// </returns>
        public ExternalLibraryEntryPoint GetEntryPointBySymbol(string symbol)
        {
            return LoadedEntryPoints.FirstOrDefault(entry => entry.Symbol == symbol);
        }

        /// <summary>
        ///     Gets the entry point by name.
        /// </summary>
        /// <param name="name">The API-facing name of the entry point.</param>
        /// <returns>
        ///     The corresponding <see cref="ExternalLibraryEntryPoint" /> or null if no entry point
        ///     exists with the specified name.
        /// </returns>
        public ExternalLibraryEntryPoint GetEntryPointByUserFacingName(string name)
        {
            return LoadedEntryPoints.FirstOrDefault(entry => entry.UserFacingName == name);
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // The base searchable service is reused when it exists, so only the fields below
                // are overridden; the library is an editor root that is not itself searched but
                // whose entry points are found by symbol or name.
                var searchable = base.QueryService<ISearchable>().FirstOrDefault()
                                 ?? new DefaultSearchableService(this);
                searchable.ChildElements = LoadedEntryPoints;
                searchable.IsRootElementForEditor = true;
                searchable.Searchable = false;
                searchable.SearchStyle = SearchStyleTypes.Symbol | SearchStyleTypes.UserFacingName;
                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        /// <summary>
        ///     Gets the assembly dependency collection.
        /// </summary>
        public DependencyCollection Dependencies
        {
            get
            {
                // Created on first access; the callback passed in assigns _dependencies during
                // Create.
                if (_dependencies == null)
                {
                    var l = new List<IQualifiedDependency>();
                    DependencyCollection.Create(this, _setDependencyCollection, l);
                }
                return _dependencies;
            }
        }

        /// <summary>
        ///     The abstract property that returns the <see cref="BindingKeyword" /> of the entry point model definition type.
        /// </summary>
        public abstract BindingKeyword EntryPointModelDefinitionType { get; }
    }
}
