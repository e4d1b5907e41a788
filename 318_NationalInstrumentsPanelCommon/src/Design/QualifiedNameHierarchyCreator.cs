using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.Design
{
    #region QualifiedNameHierarchyResult

    /// <summary>
    /// Keeps the root items and a lookup from each qualified name to its tree item; a name may be
    /// added only once, as Dictionary.Add throws on duplicates.
    /// </summary>
    internal sealed class QualifiedNameHierarchyResult
    {
        private readonly Dictionary<QualifiedName, QualifiedNameTreeViewDataItem> _qualifiedNameToHierarchyItem = new Dictionary<QualifiedName, QualifiedNameTreeViewDataItem>();
        private readonly HashSet<QualifiedNameTreeViewDataItem> _rootItems = new HashSet<QualifiedNameTreeViewDataItem>();

        /// <summary>
        /// The tree's hierarchy object.
        /// </summary>
        public IEnumerable<QualifiedNameTreeViewDataItem> Hierarchy
        {
            get
            {
                return _rootItems;
            }
        }

        /// <summary>
        /// Gets the hierarchy tree item associated with the given qualified name.  This is based on the qualified
        /// name of the given node.  For example: ::Substitutions.SRQ::Lib1::CLFN is the fully qualified name of CLFN
        /// and associated with it is Substitutions.SRQ::Lib1 for the library name.
        /// </summary>
        /// <param name="qualifiedName">The qualified name for this item</param>
        /// <returns>The tree node associated with the given qualified name, or null if one was not found</returns>
        public QualifiedNameTreeViewDataItem GetHierarchyItem(QualifiedName qualifiedName)
        {
            QualifiedNameTreeViewDataItem result;
            if (_qualifiedNameToHierarchyItem.TryGetValue(qualifiedName, out result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a root node into the hierarchy
        /// </summary>
        /// <param name="qualifiedName">the qualified name associated with the item</param>
        /// <param name="rootItem">the root tree node</param>
        internal void AddRootItem(QualifiedName qualifiedName, QualifiedNameTreeViewDataItem rootItem)
        {
            _rootItems.Add(rootItem);
            AddItem(qualifiedName, rootItem);
        }

        /// <summary>
        /// Adds a node into the hierarchy
        /// </summary>
        /// <param name="qualifiedName">the qualified name associated with the item</param>
        /// <param name="nonRootItem">the tree node</param>
        internal void AddNonRootItem(QualifiedName qualifiedName, QualifiedNameTreeViewDataItem nonRootItem)
        {
            AddItem(qualifiedName, nonRootItem);
        }

        #region Private methods

        private void AddItem(QualifiedName qualifiedName, QualifiedNameTreeViewDataItem item)
        {
            _qualifiedNameToHierarchyItem.Add(qualifiedName, item);
        }

        #endregion
    }

    #endregion

    #region QualifiedNameHierarchyCreator

    /// <summary>
    /// Builds a tree structure of <see cref="QualifiedNameTreeViewDataItem"/>s, where each loads the next path 
    /// element after the parent tree item on demand.
    /// </summary>
    internal static class RelativeDependencyQualifiedNameHierarchyCreator
    {
        #region Public methods

        /// <summary>
        /// Creates a hierarchy using the given qualified names as a guide.  The names are used to determine the top-most
        /// name element in the tree and to add a hint to the action provider in case the qualified name specifies the 
        /// exact name path.
        /// </summary>
        /// <param name="qualifiedNames">A list of qualified names whose top-most names are displayed.</param>
        /// <param name="scope">
        /// A scope to resolve the qualified name.  If null, then the dependency's target scope does not get displayed in the tree.
        /// </param>
        /// <returns>The Project Explorer hierarchy and the list of root tree nodes</returns>
        public static QualifiedNameHierarchyResult CreateHierarchy(IEnumerable<QualifiedName> qualifiedNames, IQualifiedScope scope)
        {
            QualifiedNameHierarchyResult newTreeInfo = new QualifiedNameHierarchyResult();

            // order the qualified names by user-visible format
            foreach (QualifiedName name in qualifiedNames.OrderBy(name => name.ToUserVisibleString()))
            {
                // walk the path segments from the end to the beginning adding segments until the complete path is
                // created
                for (int i = 0; i < name.NumberOfIdentifiers; ++i)
                {
                    // QualifiedName immutability relies on instance equality
                    QualifiedName pathToIndex = GetNameAtIndex(name, i);

                    // Prefixes shared by several names are created only once and reused as
                    // parents.
                    if (newTreeInfo.GetHierarchyItem(pathToIndex) == null)
                    {
                        QualifiedNameTreeViewDataItem newTreeItem;
                        if (i == 0)
                        {
                            newTreeItem = CreateRootTreeItem(pathToIndex, scope);
                            newTreeInfo.AddRootItem(pathToIndex, newTreeItem);
                        }
                        else
                        {
                            QualifiedName parentPath = pathToIndex.BeginningSegment;
                            // The parent always exists here, because the shorter prefix was
                            // handled at the previous index of the same name.
                            QualifiedNameTreeViewDataItem parentItem = newTreeInfo.GetHierarchyItem(parentPath);

                            newTreeItem = CreateTreeItem(pathToIndex, parentItem, i == name.NumberOfIdentifiers - 1);
                            parentItem.ChildItems.Add(newTreeItem);
                            newTreeInfo.AddNonRootItem(pathToIndex, newTreeItem);
                        }
                    }
                }
            }

            return newTreeInfo;
        }

        #endregion

        #region Private methods

        private static QualifiedNameTreeViewDataItem CreateRootTreeItem(QualifiedName itemName, IQualifiedScope scope)
        {
            string displayName = GetTreeItemDisplayName(itemName, scope);
            // The info tip of a root starts with "::" and each child adds "::" and its own last
            // segment, giving a full path such as ::A::B.
            string infoTip = "::" + displayName;

            return new QualifiedNameTreeViewDataItem(
                itemName,
                displayName,
                infoTip,
                isLeafDataItem : false);
        }

        private static QualifiedNameTreeViewDataItem CreateTreeItem(QualifiedName itemName, QualifiedNameTreeViewDataItem parentItem, bool isLeafDataItem)
        {
            string displayName = itemName.Last;
            string infoTip = parentItem.InfoTip + "::" + itemName.Last;

            return new QualifiedNameTreeViewDataItem(
                itemName,
                displayName,
                infoTip,
                isLeafDataItem);
        }

        private static QualifiedName GetNameAtIndex(QualifiedName name, int index)
        {
            // Keeps the first index+1 identifiers; for A::B::C and index 1 this removes one
            // identifier, giving A::B.
            int indexIntoNumberOfIdentifiers = index + 1;
            if (indexIntoNumberOfIdentifiers >= name.NumberOfIdentifiers)
            {
                return name;
            }
            else
            {
                return name.RemoveIdentifiers(
                    indexIntoNumberOfIdentifiers,
                    (name.NumberOfIdentifiers - indexIntoNumberOfIdentifiers));
            }
        }

        private static ITargetScopeService GetTargetScope(QualifiedName qualifiedName, IQualifiedScope scope)
        {
            if (scope == null)
            {
                return null;
            }

            // tree item should only use immediate resolved elements.
            return scope.Resolve(qualifiedName, new ResolveOptions(AutoResolveModes.Immediate)).OfType<ITargetScopeService>().FirstOrDefault();
        }

        private static string GetTreeItemDisplayName(QualifiedName qualifiedName, IQualifiedScope scope)
        {
            string displayName = GetTargetScope(qualifiedName, scope)?.GetScopeDisplayName();
            if (displayName == null)
            {
                // Falls back to the last segment when there is no scope or the name does not
                // resolve to a target scope.
                displayName = qualifiedName.Last;
            }

            return displayName;
        }

        #endregion
    }

    #endregion

    #region QualifiedNameTreeViewDataItem

    internal sealed class QualifiedNameTreeViewDataItem : FilteredTreeViewDataItem<QualifiedName>
    {
        public QualifiedNameTreeViewDataItem(QualifiedName qualifiedName, string displayName, string infoTip, bool isLeafDataItem) :
            base(displayName, null, qualifiedName, isLeafDataItem)
        {
            InfoTip = infoTip;
            InfoTipProvider = new InfoTipProvider(infoTip, null, InfoTipBehavior.AllAtOnce);
        }

        public string InfoTip { get; }
    }

    #endregion
}
