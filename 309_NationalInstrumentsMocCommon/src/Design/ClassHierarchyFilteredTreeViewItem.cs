using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// This is used as the items in a classhierarchy treeview.
    /// </summary>
    internal sealed class ClassHierarchyFilteredTreeViewItem : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClassHierarchyFilteredTreeViewItem"/> class.
        /// </summary>
        public ClassHierarchyFilteredTreeViewItem(QualifiedName className)
            : this(className, ClassSite.Project)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassHierarchyFilteredTreeViewItem" /> class.
        /// </summary>
        /// <param name="className">The name of the class.</param>
        /// <param name="classSite">The class site.</param>
        public ClassHierarchyFilteredTreeViewItem(QualifiedName className, ClassSite classSite)
        {
            // Starts with no children; callers fill ChildItems to build the tree.
            ChildItems = new List<ClassHierarchyFilteredTreeViewItem>();
            IsSelectionStateUnchangeable = false;
            ClassName = className;
            ClassSite = classSite;
        }

        /// <summary>
        /// Gets the name of the class.
        /// </summary>
        public QualifiedName ClassName { get; }

        public ClassSite ClassSite { get; }

        public string NamespaceName
        {
            get
            {
                // A single-identifier name has no namespace, so null is returned; for a three-part
                // name the first two parts form the namespace.
                if (ClassName.NumberOfIdentifiers > 1)
                {
                    // Drops the last identifier, keeping everything before the class name.
                    var name = ClassName.RemoveIdentifiers(ClassName.NumberOfIdentifiers - 1, 1);

                    return name.ToUserVisibleString();
                }

                return null;
            }
        }

        /// <summary>
        /// Yields this item first, then each level of children in order; null children are skipped
        /// along with anything under them.
        /// </summary>
        public IEnumerable<ClassHierarchyFilteredTreeViewItem> GetSelfAndDescendantItemsBreadthFirst()
        {
            var itemQueue = new Queue<ClassHierarchyFilteredTreeViewItem>();
            itemQueue.Enqueue(this);

            // Children are queued, not recursed into, so deep hierarchies do not grow the call
            // stack.
            while (itemQueue.Count > 0)
            {
                var current = itemQueue.Dequeue();
                if (current != null)
                {
                    yield return current;

                    foreach (ClassHierarchyFilteredTreeViewItem classHierarchyFilteredTreeViewItem in current.ChildItems)
                    {
                        itemQueue.Enqueue(classHierarchyFilteredTreeViewItem);
                    }
                }
            }
        }

        #region IFilteredTreeViewDataItem Members

        /// <summary>
        /// Gets the content string for display in the data tree.
        /// </summary>
        public string? DisplayContent
        {
            get
            {
                // The root object class shows a localized name instead of its identifier.
                if (ClassName == TargetCommonTypes.GObjectQualifiedName)
                {
                    return LocalizedStrings.GObjectControlBaseName;
                }

                // The last identifier may carry a file extension, which is stripped for display.
                return LongPath.GetFileNameWithoutExtension(ClassName.Last)!;
            }
        }

        /// <summary>
        /// Gets the strings that will match this item for a search.
        /// </summary>
        public IEnumerable<string?> SearchContent => new List<string?>
        {
            DisplayContent,
            NamespaceName,
        };

        #endregion

        #region IFilteredTreeViewItem Members

        /// <summary>
        /// Typed as a non-generic IList for the interface, but only
        /// ClassHierarchyFilteredTreeViewItem entries are expected, since the breadth-first walk
        /// casts each child to that type.
        /// </summary>
        public IList ChildItems { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether [prevent selection changed].
        /// </summary>
        /// <value>
        /// <c>true</c> if [prevent selection changed]; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelectionStateUnchangeable { get; set; }

        /// <summary>
        /// These tree items are not grouped, have no info tip and have no icon, so these members
        /// return null.
        /// </summary>
        public string GroupName => null!;

        #endregion IFilteredTreeViewDataItem Members

        #region IFilteredTreeViewInfoTip Members

        public InfoTipProvider InfoTipProvider => null!;

        public Style InfoTipStyle => null!;

        #endregion IFilteredTreeViewInfoTip Members

        public PlatformImage Icon => (ImageSource)null!;
    }
}
