using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Base class for main part of hierarchy below source file, or other main part elements
    /// that are below Anchors These elements are same as SourceFileReference
    /// </summary>
    public abstract class Envoy : Content, IQualifiedObject, IPartImportsSatisfiedNotification
    {
        private readonly EmbeddedQualifiedObject _nameHelper;
        private TypeFilteredCollection<Envoy, Element> _projectItems;

        [Import]
        public ICompositionHost Host { get; set; }

        internal Envoy()
        {
            IsDeleted = false;
            _projectItems = new TypeFilteredCollection<Envoy, Element>(Children);
            _nameHelper = new EmbeddedQualifiedObject(this);
        }

        /// <summary>
        /// The definition this envoy represents
        /// </summary>
        public abstract Definition Definition { get; }

        /// <summary>
        /// Exported ProjectServices slots
        /// </summary>
        [ImportMany(RequiredCreationPolicy = CreationPolicy.NonShared)]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "TODO")]
        public IEnumerable<Lazy<IProjectService, IProjectServiceMetadataView>> ExportedProjectServices { get; set; }

        /// <summary>
        /// This property allows access to the project item objects attached to this project item
        /// </summary>
        public IParentChildCollection<Envoy> ProjectItems
        {
            get { return _projectItems; }
        }

        /// <summary>
        /// The target that this project item is a under - derivable from parental relationship
        /// </summary>
        public TargetEnvoy Target
        {
            get { return GetFirstAncestorOfType<TargetEnvoy>(); }
        }

        /// <summary>
        /// The Root Scope that this discovered source file is a under - derivable from Target
        /// </summary>
        public virtual RootScope RootScope
        {
            get
            {
                var target = Target;
                return target != null ? target.RootScope : null;
            }
        }

        /// <summary>
        /// This is the identifier for the type of Document this content is in
        /// </summary>
        public string DocumentTypeIdentifier { get; internal set; }

        /// <summary>
        /// This allows overriding the DocumentTypeIdentifier when checking for binding
        /// Note that this does not get shipped to client but is used to source being the
        /// sole determining factor in the service creation process - thus others can transition
        /// ProjectItems without their services getting out of sync
        /// </summary>
        public virtual string OverridingModelDefinitionType
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// All of the keywords that can control binding of services
        /// See ProjectServiceAttribute
        /// </summary>
        public IEnumerable<string> BindingKeywords
        {
            get { return _bindingKeywords; }
        }

        /// <summary>
        /// The Navigator Project for the discovered source file instance
        /// </summary>
        public Project Project
        {
            get
            {
                var parent = Parent;
                var project = parent as Project;
                while (project == null && parent != null)
                {
                    parent = parent.Parent;
                    project = parent as Project;
                }
                return project;
            }
        }

        /// <summary>
        /// Contributes naming for a particular Scope
        /// </summary>
        public QualifiedName DefaultQualifiedName
        {
            get
            {
                var definition = Definition;
                return definition != null
                    ? definition.MakeAbsoluteQualifiedName()
                    : null;
            }
        }

        /// <summary>
        /// Identifies if project item is deleted from the navigator project
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Returns the object in the navigator project that represents the item that was displayed to the user.
        /// For LabVIEW, this is a Target VI; For text based files, this is a SourceFile.  Passing in a
        /// SourceFile member will return its containing SourceFile, just as passing in a class definition will
        /// return its containing start class definition.
        /// </summary>
        public static Envoy GetProjectItem(Element element)
        {
            var projectItem = element as Envoy;
            var sourceFile = element.File;
            if (projectItem == null && sourceFile != null)
            {
                projectItem = sourceFile.Envoy;
            }
            return projectItem;
        }


        private Dictionary<IProjectServiceMetadataView, IProjectService>
            _activeServices = new Dictionary<IProjectServiceMetadataView, IProjectService>();
        private List<IProjectService> _orderedServices = new List<IProjectService>();

        private List<Lazy<IProjectServiceInitialization, IProjectServiceMetadataView>> _possibleServiceFactories = null;
        private List<string> _bindingKeywords = new List<string>();

        /// <summary>
        /// Represents the result of the BindToServicePolicy enumeration
        /// </summary>
        private enum BindToServiceResult
        {
            /// <summary>
            /// Do not bind to the service
            /// </summary>
            DontBind,
            /// <summary>
            /// Bind as the primary service
            /// </summary>
            BindAsPrimary,
            /// <summary>
            /// Bind as a secondary service
            /// </summary>
            BindAsSecondary
        }

        internal void AddBindingKeywords(string keywords, bool immediate)
        {
            UpdateBindingKeywords(new List<string> { keywords }, null, immediate);
        }
        internal virtual void AddEnvoyKeywords()
        {
            AddBindingKeywords("Envoy", false);
        }

        internal void UpdateBindingKeywords(IEnumerable<string> addKeywords, IEnumerable<string> removeKeywords, bool immediate)
        {
            bool changed = false;

            // Edits go to a copy so the change test below compares against the unchanged list; the
            // copy replaces the field only when something changed.
            List<string> updatedBinding = new List<string>(_bindingKeywords);

            //Add in modifications
            if (addKeywords != null)
            {
                List<string> addingKeywords = new List<string>();
                foreach (string addKeyword in addKeywords)
                {
                    // Each entry may hold several comma separated keywords, so "A,B" adds both A
                    // and B; empty pieces such as those from "A,,B" are dropped.
                    var split = addKeyword.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (split != null && split.Count() > 0)
                    {
                        addingKeywords.AddRange(split);
                    }
                }

                foreach (string keyword in addingKeywords)
                {
                    // Duplicates are checked only against the old list, so the same new keyword
                    // given twice in one call is added twice.
                    if (!_bindingKeywords.Contains(keyword))
                    {
                        updatedBinding.Add(keyword);
                        changed = true;
                    }
                }
            }

            {
                if (removeKeywords != null)
                {
                    List<string> removingKeywords = new List<string>();
                    foreach (string removeKeyword in removeKeywords)
                    {
                        var split = removeKeyword.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (split != null && split.Count() > 0)
                        {
                            removingKeywords.AddRange(split);
                        }
                    }

                    foreach (var keyword in removingKeywords)
                    {
                        if (_bindingKeywords.Contains(keyword))
                        {
                            updatedBinding.Remove(keyword);
                            changed = true;
                        }
                    }
                }

                //Do the update
                if (changed)
                {
                    // Dropping the cached factory list makes the next prep re-filter factories
                    // against the new keywords.
                    _possibleServiceFactories = null;
                    var previousBinding = _bindingKeywords;
                    _bindingKeywords = updatedBinding;

                    //Push down the new binding keywords
                    if (TransactionRecruiter != null)
                    {
                        // The transaction is given the new list and a setter, so an undo or redo
                        // can put a keyword list back without going through this method.
                        TransactionRecruiter.EnlistPropertyItem(this, "BindingKeywords", 
                            new List<string>(previousBinding), updatedBinding,
                            (k, r) => _bindingKeywords = k, TransactionHints.Semantic);
                    }

                    // Immediate rebinding is done only if immediate services were already prepared
                    // once, so an item that was never prepped stays lazy.
                    if (immediate && _didImmediateServicePrep)
                    {
                        PrepImmediateServices();
                    }
                }
            }
        }

        /// <summary>
        /// Used to change Binding keywords and rebind services
        /// </summary>
        public void ChangeBindingKeywords(IEnumerable<string> addKeywords, IEnumerable<string> removeKeywords)
        {
            //Clear out existing services
            ClearServices();

            //No-Immediate as they are done below
            UpdateBindingKeywords(addKeywords, removeKeywords, false);
        }

        //Override changing to force props to be done
        public override void OnPropertyChanged(string propertyName)
        {
            // A null factory cache here means the keywords were changed, including by undo or
            // redo, so immediate services are prepared again before listeners are told.
            if (propertyName == "BindingKeywords" && _possibleServiceFactories == null)
            {
                PrepImmediateServices();
            }
            base.OnPropertyChanged(propertyName);
        }

        public virtual void RemoveFromProject()
        {
            if (Project != null)
            {
                // A transaction is opened only when the manager asks for one; otherwise the delete
                // joins the caller's transaction, and nothing is committed here.
                using ( var transaction = Project.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBeginTransaction
                        ? Project.TransactionManager.BeginTransaction(
                    "Remove Project Item",
                    TransactionPurpose.User)
                    : null)
                {
                    Delete();
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
            }
        }


        /// <summary>
        /// GetService 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter",
            Justification = "Don't agree")]
        public IEnumerable<T> QueryService<T>()
        {
            //Call this to bring up the services if necessary
            PrepServices(typeof(T));

            // A copy is returned so callers can enumerate safely while later queries add services.
            return ActiveServices.OfType<T>().ToList();
        }
        /// <summary>
        /// Query for inheritable (visits all other nearby envoys) services
        /// </summary>
        public IEnumerable<T> QueryInheritedService<T>()
        {
            foreach (var service in QueryService<T>())
            {
                yield return service;
            }

            var parent = Parent as Envoy;
            if (parent != null)
            {
                foreach (var service in parent.QueryInheritedService<T>())
                {
                    yield return service;
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter",
            Justification = "Don't agree")]
        public IEnumerable<T> FindParentService<T>()
        {
            // Ancestors are visited nearest first, and the first result that is not null wins.
            // QueryService never returns null, so this is always the nearest envoy ancestor's
            // result, even if it is empty.
            var queries = from parent in GetAncestors().OfType<Envoy>()
                          select new { parent, service = parent.QueryService<T>() };
            return queries.Where(a => a.service != null)
                          .Select(a => a.service)
                          .FirstOrDefault();
        }

        /// <summary>
        /// All the services that have been activated on an instance
        /// </summary>
        public IEnumerable<IProjectService> ActiveServices
        { 
            get { return _orderedServices; }
        }

        /// <summary>
        /// Clear Services
        /// does not need to be virtual on the whole - gets called from OnDeleted
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();

            // An item that is not under a project has no storage to remove it from.
            if(Project != null && Project.StorageManager != null && !(this is SourceFileReference))
            {
                Project.StorageManager.DeleteProjectItem(this, null, null);
            }
            
            ClearServices();

            //Delete children
            foreach (var child in Children.ToArray())
            {
                child.Delete();
            }
        }

        protected void ClearServices()
        {
            // Services are detached before the maps are emptied, and the flags are reset, so a
            // later query binds everything again from scratch.
            _orderedServices.ForEach(s => s.Detach());
            _activeServices.Clear();
            _orderedServices.Clear();
            _possibleServiceFactories = null;
            _didImmediateServicePrep = false;
        }

        /// <summary>
        /// Binds every candidate that provides the requested interface by full type name, first the
        /// per-item factories and then the shared exported services. Throws if the item is not
        /// under a project.
        /// </summary>
        protected void PrepServices(Type interfaceType)
        {
            if (Project == null)
            {
                throw new InvalidOperationException("Cannot prep project services when not attached to project");
            }
            //Reentrancy
            if (_preppingServices)
            {
                return;
            }
            _preppingServices = true;

            IntializePossibleServices();

            //Fist the factories
            var typeName = interfaceType.FullName;
            foreach (var factory in _possibleServiceFactories.ToArray())
            {
                if (!_activeServices.ContainsKey(factory.Metadata))
                {
                    CheckAddService(typeName, factory);
                }
            }

            //Now the singletons
            foreach (var service in ExportedProjectServices)
            {
                if (!_activeServices.ContainsKey(service.Metadata))
                {
                    CheckAddService(typeName, service);
                }
            }

            _preppingServices = false;


            //Had to do immedate prepping - redo
            if (_possibleServiceFactories == null)
            {
                //Do the immedate prepping for services
                PrepImmediateServices();

                //And redo this looking for specific side-effects
                PrepServices(interfaceType);
            }
        }

        private bool _didImmediateServicePrep = false;
        private bool _preppingServices = false;

        /// <summary>
        /// Binds every candidate marked ImmediateBind, for any interface, and repeats while binding
        /// keeps changing the keywords.
        /// </summary>
        protected void PrepImmediateServices()
        {
            if (Project == null)
            {
                throw new InvalidOperationException("Cannot prep project services when not attached to project");
            }

            //Reentrancy
            if (_preppingServices)
            {
                return;
            }
            _preppingServices = true;
            // Set before binding, so keyword changes made during this pass count as prepped and
            // rebind through UpdateBindingKeywords.
            _didImmediateServicePrep = true;

            IntializePossibleServices();

            // ToArray is needed because AddService removes factories from this list while it is
            // being looped over.
            foreach (var factory in _possibleServiceFactories.ToArray())
            {
                if (!_activeServices.ContainsKey(factory.Metadata) &&
                    factory.Metadata.ImmediateBind)
                {
                    CheckAddService(string.Empty, factory);
                }
            }

            foreach (var service in ExportedProjectServices)
            {
                if (!_activeServices.ContainsKey(service.Metadata) &&
                     service.Metadata.ImmediateBind)
                {
                    CheckAddService(string.Empty, service);
                }
            }

            _preppingServices = false;

            //Had to do immedate prepping - redo
            if (_possibleServiceFactories == null)
            {
                PrepImmediateServices();
            }
        }

        private void CheckAddService(string lookupString, Lazy<IProjectService, IProjectServiceMetadataView> service)
        {
            if (service.Metadata.ProvidedInterface != null)
            {
                foreach (string implementation in service.Metadata.ProvidedInterface)
                {
                    var result = BindToServiceResult.DontBind;
                    // An empty lookup matches every provided interface. The break binds a service
                    // only once, even if it provides several matching interfaces.
                    if (string.IsNullOrEmpty(lookupString) //Empty string is special "GetAll" case
                        || (implementation == lookupString))//Equal string is instance of found
                    {
                        result = ShouldBindService(service.Metadata);
                        if (result != BindToServiceResult.DontBind)
                        {
                            AddService(service, result);
                            break;
                        }
                    }
                }
            }
        }

        private void CheckAddService(string lookupString, Lazy<IProjectServiceInitialization, IProjectServiceMetadataView> serviceType)
        {
            if (serviceType.Metadata.ProvidedInterface != null)
            {
                foreach (string implementation in serviceType.Metadata.ProvidedInterface)
                {
                    var result = BindToServiceResult.DontBind;
                    if (string.IsNullOrEmpty(lookupString) //Empty string is special "GetAll" case
                        || (implementation == lookupString))//Equal string is instance of found
                    {
                        result = ShouldBindService(serviceType.Metadata);
                        if (result != BindToServiceResult.DontBind)
                        {
                            AddService(serviceType, result);
                            break;
                        }
                    }
                }
            }
        }

        private void AddService(Lazy<IProjectService, IProjectServiceMetadataView> service, BindToServiceResult bindResult)
        {
            if (service.Value != null)
            {
                service.Value.Attach(this);
                if (bindResult == BindToServiceResult.BindAsPrimary)
                {
                    // Primary services go to the front, so the first service of a type that
                    // QueryService returns is the most recent primary binding.
                    _orderedServices.Insert(0, service.Value);
                }
                else
                {
                    _orderedServices.Add(service.Value);
                }

                // Keyed by metadata, so the same export is never bound twice to one item.
                _activeServices.Add(service.Metadata, service.Value);
            }
        }

        private void AddService(Lazy<IProjectServiceInitialization, IProjectServiceMetadataView> serviceType, BindToServiceResult bindResult)
        {
            // A factory may delete the item and return null; in that case nothing is recorded.
            var service = serviceType.Value.BindToProjectItem(this);
            if (service != null) //Service could have deleted the project item
            {
                if (bindResult == BindToServiceResult.BindAsPrimary)
                {
                    _orderedServices.Insert(0, service);
                }
                else
                {
                    _orderedServices.Add(service);
                }
                _activeServices.Add(serviceType.Metadata, service);
            }

            //Remove factory regardless - note this was removed in prior iterations
            if (_possibleServiceFactories != null)
            {
                _possibleServiceFactories.Remove(serviceType);
            }
        }

        /// <summary>
        /// Returns the name helper
        /// </summary>
        protected EmbeddedQualifiedObject NameHelper { get { return _nameHelper; } }

        /// <summary>
        /// Rules: the service's definition types must include this item's document type or override
        /// type, or the list must be null. Then at least one bind keyword must be present, unless
        /// none are listed, and no excluding keyword may be present. Example: binds "Envoy,Target",
        /// excludes "Hidden", item keywords {Envoy}: this binds as secondary.
        /// </summary>
        private BindToServiceResult ShouldBindService(IProjectServiceMetadataView metadata)
        {
            //Determines if should bind
            //True if document type matches and any BindsKeyWords match
            //Is above and ExcludingKeywords do not match
            bool shouldBindToDefType = (metadata.BindsToModelDefinitionType == null);
            bool serviceKeyMatches = false;
            if (metadata.BindsToModelDefinitionType != null)
            {
                foreach (string defType in metadata.BindsToModelDefinitionType)
                {
                    // Only a match on the override type gives a primary binding.
                    if (!string.IsNullOrEmpty(OverridingModelDefinitionType) && defType == OverridingModelDefinitionType)
                    {
                        shouldBindToDefType = true;
                        serviceKeyMatches = true;
                        break;
                    }

                    if (defType == DocumentTypeIdentifier)
                    {
                        shouldBindToDefType = true;
                        break;
                    }
                }
            }

            if (shouldBindToDefType)
            {
                List<string> bindKeywords = new List<string>();
                if (metadata.BindsToKeywords != null)
                {
                    //Build up a single list that has all the bind keywords
                    foreach (string keyword in metadata.BindsToKeywords)
                    {
                        string[] tokens = keyword.Split(new []{','});
                        bindKeywords.AddRange(tokens);
                    }

                    //Check to see if any of the keywords are also in the project results of binding
                    if (bindKeywords.Any())
                    {
                        shouldBindToDefType = BindingKeywords.Intersect(bindKeywords).Any();
                    }
                }

                if (shouldBindToDefType && metadata.ExcludingKeywords != null)
                {
                    var excludingKeywords = new List<string>();
                    foreach (var keyword in metadata.ExcludingKeywords)
                    {
                        var tokens = keyword.Split(new[] {','});
                        excludingKeywords.AddRange(tokens);
                    }
                    shouldBindToDefType = !BindingKeywords.Intersect(excludingKeywords).Any();
                }
            }

            if (shouldBindToDefType)
            {
                return serviceKeyMatches ? BindToServiceResult.BindAsPrimary : BindToServiceResult.BindAsSecondary;
            }
            return BindToServiceResult.DontBind;
        }

        /// <summary>
        /// Builds the factory list once per keyword set. Only the item's current type and keywords
        /// are used to filter it.
        /// </summary>
        private void IntializePossibleServices()
        {
            if (_possibleServiceFactories != null)
            {
                return;
            }

            _possibleServiceFactories = new List<Lazy<IProjectServiceInitialization, IProjectServiceMetadataView>>();
            foreach (var factory in Project.ProjectServiceFactories)
            {
                if (ShouldBindService(factory.Metadata) != BindToServiceResult.DontBind)
                {
                    _possibleServiceFactories.Add(factory);
                }
            }
        }

        /// <summary>
        /// Called when this item is to begin loading asynchronously
        /// The file passed is the one representing this project item/envoy
        /// </summary>
        /// <param name="loadComplete">Async operation to call completion delegate</param>
        /// <param name="dispatcher">Dispatcher for execution - null is background</param>
        public virtual void BeginLoad(Action<SourceFile, Exception> loadComplete, System.Windows.Threading.Dispatcher dispatcher)
        {
        }

        /// <summary>
        /// Called when project is about to change storage managers
        /// This allows expansion of the envoy into multiple part envoys after loading
        /// </summary>
        internal virtual void StorageManagerChanging(IStorageManager newStorageManager)
        {
        }

        public QualifiedName Name
        {
            get { return NameHelper.Name; }
            set { NameHelper.Name = value; }
        }

        public IQualifiedScope ParentScope
        {
            get { return NameHelper.ParentScope; }
        }

        public virtual void OnImportsSatisfied()
        {
        }
    }
}
