using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Service that indicates weather a document is locked.
    /// </summary>
    internal class ComponentLockService : EnvoyService, ILockDocument, INotifyPropertyChanged, IModelObserver
    {
        /// <summary>
        /// IsLocked is true while at least one member's lock service reports locked. The tooltip
        /// lists at most this many names and adds an ellipsis line for the rest.
        /// </summary>
        private const int MaxReservedMembersDisplayed = 10;
        private const string Ellipses = "...";

        private bool _isLocked;
        private readonly object _lockObjectForLockCount = new object();
        /// <summary>
        /// Invariant: IsLocked equals this set being non-empty. The set changes only under
        /// _lockObjectForLockCount.
        /// </summary>
        private HashSet<string> _lockedEnvoyNames = new HashSet<string>();

        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Indicates whether the document is locked.
        /// </summary>
        public bool IsLocked
        {
            get { return _isLocked; } 
            private set
            {
                if (_isLocked != value)
                {
                    _isLocked = value;
                    // Raised only on an actual change. It fires from HandleMemberLocked/Unlocked
                    // while the lock is held, so handlers run holding it.
                    OnPropertyChanged("IsLocked");
                }
            }
        }

        /// <summary>
        /// Indicates whether deleting the locked document is allowed.
        /// </summary>
        public bool CanDeleteLockedDocument { get { return !IsLocked; } }

        /// <summary>
        /// Indicates whether renaming the locked document is allowed.
        /// </summary>
        public bool CanRenameLockedDocument { get { return !IsLocked; } }

        /// <summary>
        /// Indicates whether moving the locked document is allowed.
        /// </summary>
        public bool CanMoveLockedDocument { get { return !IsLocked; } }

        internal IEnumerable<string> LockedEnvoyNames { get { return _lockedEnvoyNames; } }

        internal static string CreateLockedDocumentMessage(IEnumerable<string> reservedMemberEnvoys)
        {
            if (reservedMemberEnvoys.Any())
            {
                return string.Format(
                         CultureInfo.CurrentCulture,
                         Resources.LocalizedStrings.Tooltip_ComponentDocumentLocked_ReservedMembers,
                         FormatReservedMemberNames(reservedMemberEnvoys));
            }
            return Resources.LocalizedStrings.Tooltip_ComponentDocumentLocked;
        }

        private static string FormatReservedMemberNames(IEnumerable<string> reservedMemberNames)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var member in reservedMemberNames.Take(MaxReservedMembersDisplayed))
            {
                // Each name goes on its own line, so the result starts with a newline. Example: 12
                // names give ten name lines followed by a "..." line.
                builder.Append(Environment.NewLine);
                builder.Append(member);
            }

            if (reservedMemberNames.Count() > MaxReservedMembersDisplayed)
            {
                builder.Append(Environment.NewLine);
                builder.Append(Ellipses);
            }

            return builder.ToString();
        }

        #region Overrides of EnvoyService

        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);
            
            // Gather up all source file envoys such and add listen to their lock document services.
            var componentDefinition = associatedEnvoy.GetAssociatedComponentDefinition();
            var allSourceFiles = componentDefinition.GetDescendantSourceFileEnvoys();
            
            foreach (var sourceFile in allSourceFiles)
            {
                ObserveLockDocumentService(sourceFile);
            }

            foreach (var namespaceEnvoy in componentDefinition.GetDescendantComponentNamespaces())
            {
                // Namespaces are observed so that source files added later reach ComponentAdded
                // and are observed too.
                namespaceEnvoy.AddObserver(this);
            }
        }
        
        #endregion

        private void HandleMemberLocked(string memberName)
        {
            lock (_lockObjectForLockCount)
            {
                // Added before IsLocked is set, so handlers see the name. The setter raises only on
                // an actual change. Adding a name that is already present changes nothing.
                _lockedEnvoyNames.Add(memberName);
                IsLocked = true;
            }
        }

        private void HandleMemberUnlocked(string memberName)
        {
            lock (_lockObjectForLockCount)
            {
                _lockedEnvoyNames.Remove(memberName);
                // Removing a name that is not present is harmless. IsLocked clears only when the
                // last name leaves.
                if (!LockedEnvoyNames.Any())
                {
                    IsLocked = false;
                }
            }
        }

        private void ObserveLockDocumentService(Envoy envoy)
        {
            var lockDocumentService = envoy.QueryService<IExecutionService>().FirstOrDefault();
            if (lockDocumentService != null)
            {
                // If the lock service is already locked.
                if (((ILockDocument)lockDocumentService).IsLocked)
                {
                    string name = ((EnvoyService)(object)lockDocumentService).AssociatedEnvoy.MakeRelativeDependencyName().ToUserVisibleString();
                    HandleMemberLocked(name);
                }
                
                // Listen to changes.
                ((INotifyPropertyChanged)lockDocumentService).PropertyChanged += LockService_PropertyChanged;
            }
        }

        private void LockService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsLocked")
            {
                // Monitor locks are reentrant, so the nested lock in HandleMemberLocked/Unlocked
                // does not block on this thread.
                lock (_lockObjectForLockCount)
                {
                    var lockService = (ILockDocument) sender;
                    string name = ((EnvoyService)(object)lockService).AssociatedEnvoy.MakeRelativeDependencyName().ToUserVisibleString();

                    if (lockService.IsLocked)
                    {
                        HandleMemberLocked(name);
                    }
                    else
                    {
                        HandleMemberUnlocked(name);
                    }
                }
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copied first so an unsubscribe between the null check and the call cannot leave it
            // null.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Implementation of IModelObserver
        
        /// <summary>
        /// Called when a model property changes.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }
        
        /// <summary>
        /// Called after a model component is added to root.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            var envoy = newComponent as Envoy;
            if (envoy == null)
                return;

            // If it is a source file, start observing Lock Document service.
            if (envoy.IsSourceFileReference())
            {
                // Source files added after load are observed here.
                ObserveLockDocumentService(envoy);
            }
            else if (envoy.IsTargetScopingEnvoy())
            {
                // if it is a targetscoping envoy, watch for model changes to it (for example it might have a new
                // source file added to it which would need to register for that new source file's LockDocumentService).
                envoy.AddObserver(this);
            }
        }

        /// <summary>
        /// Called after a model component is removed from the owner root.
        /// </summary>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Called when the envoy's model has been detached.
        /// </summary>
        /// <param name="modelElement">Model that was detached.</param>
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        #endregion
    }
}
