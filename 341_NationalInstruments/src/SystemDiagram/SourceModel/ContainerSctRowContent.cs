using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// SCT row content that contains one or more sub-rows.
    /// </summary>
    public class ContainerSctRowContent : SystemDocumentSctRowContent
    {
        /// <summary>
        /// Gets the children of this row content.
        /// </summary>
        public Collection<SystemDocumentSctRowContent> Children { get; }

        /// <summary>
        /// Initializes a new instance of the ContainerSctRowContent class.
        /// </summary>
        /// <param name="systemModelContent">Backing system model content of this row content or <see langword="null"/> if there is no backing content (i.e. this row content represents a category).</param>
        /// <param name="dataSource">The data source associated with this row content.  This data source should not include both descendants and ancestors of this row content.</param>
        /// <param name="path">The path of this row content.</param>
        public ContainerSctRowContent(ISystemModelContent systemModelContent, SystemDocumentSctDataSource dataSource, PathData path)
            : base(systemModelContent, dataSource, path)
        {
            Children = new Collection<SystemDocumentSctRowContent>();
        }

        /// <summary>
        /// Called when the <see cref="SystemDocumentSctRowContent.Path"/> property changes.
        /// </summary>
        /// <param name="pathElementIndex">Index of the element within the path that changed.</param>
        /// <param name="pathElement">The new path element that was set at that index.</param>
        internal override void OnPathChanged(int pathElementIndex, string pathElement)
        {
            base.OnPathChanged(pathElementIndex, pathElement);

            // Update the child paths and notify any observers.
            if (Children.Any())
            {
                // Change notifications use the first active row index, or 0 when there is none.
                int row = DataSource.ActiveRowIndices.FirstOrDefault();

                foreach (SystemDocumentSctRowContent child in Children)
                {
                    var oldChildPath = child.Path;

                    // Create a new child path so the setter will be called.
                    child.Path = new PathData(child.Path, null);

                    // Update the child's path element.
                    child.Path.SetElement(pathElementIndex, pathElement);

                    // Call OnPathChanged on the child to recursively update further descendants.
                    child.OnPathChanged(pathElementIndex, pathElement);

                    // Notify any observers of the table that the child's path has changed.
                    DataSource.NotifyRowColumnValueChanged(child, row, SystemDocumentSctColumnManager.PathColumn, oldChildPath, child.Path);
                }
            }
        }

        /// <summary>
        /// Returns the list of child indices to remove from the parent list of this row content's data source. Child indices
        /// are those returned by <see cref="ListHelper.IndexOf{T}"/>, so -1 will be returned for any child that has no corresponding parent.
        /// </summary>
        /// <returns>A list of child indices to remove from this row content's parent list data source.</returns>
        internal IList<int> GetChildIndicesToRemove()
        {
            var indicesToRemove = new List<int>();

            foreach (SystemDocumentSctRowContent child in Children)
            {
                // Children missing from a filtered view are removed from the underlying rows
                // directly; when the view is unfiltered, a missing child is just skipped.
                int childIndex = DataSource.IndexOf(child);
                if (childIndex >= 0)
                {
                    indicesToRemove.Add(childIndex);
                }
                else if (DataSource.IsFiltered)
                {
                    // If the data source is filtered and the child isn't found, then the child
                    // might not be in the underlying rows due to the filter and we need to remove
                    // it directly instead of depending on the filter to remove the child later.
                    DataSource.RemoveFromUnderlyingRows(child);
                }
            }

            // Children are cleared after the index scan, so a second call returns an empty list.
            Children.Clear();

            return indicesToRemove;
        }

        /// <summary>
        /// Removes all children of this row content from the underlying rows of this row content's data source.
        /// </summary>
        internal void RemoveChildren()
        {
            // Unlike GetChildIndicesToRemove, every child is removed from the underlying rows and
            // no indices are returned.
            foreach (SystemDocumentSctRowContent child in Children)
            {
                DataSource.RemoveFromUnderlyingRows(child);
            }

            Children.Clear();
        }
    }
}
