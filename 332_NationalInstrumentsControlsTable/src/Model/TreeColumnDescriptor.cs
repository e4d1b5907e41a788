using NationalInstruments.Controls.Tables.ViewModel;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    using NationalInstruments.SCT.Resources;

    /// <summary>
    /// Descriptor for a tree column, containing metadata about that column.
    /// </summary>
    public sealed class TreeColumnDescriptor : ColumnDescriptor
    {
        /// <summary>
        /// Gets the underlying <see cref="TreeColumn"/>
        /// </summary>
        public TreeColumn TreeColumn { get; private set; }

        /// <summary>
        /// Internal, so outside code builds descriptors through the CreateNewDescriptor factories.
        /// </summary>
        internal TreeColumnDescriptor(TreeColumn column) : base(column)
        {
            TreeColumn = column;
        }

        /// <summary>
        /// Factory method to create a new <see cref="TreeColumnDescriptor"/>.
        /// </summary>
        /// <returns></returns>
        public static TreeColumnDescriptor CreateNewDescriptor() => CreateNewDescriptor(LocalizedStrings.TreeColumnDescriptor_Tree);

        /// <summary>
        /// Factory method to create a new <see cref="TreeColumnDescriptor"/> using the given name.
        /// </summary>
        /// <param name="name">The name that will be used for the <see cref="TreeColumn"/> created.</param>
        public static TreeColumnDescriptor CreateNewDescriptor(string name)
            => new TreeColumnDescriptor(
                new TreeColumn(XName.Get(name, DataColumn.SctNamespace), name, true));

        /// <summary>
        /// Factory method to create a new <see cref="TreeColumnDescriptor"/> using the given <see cref="TreeColumn"/>.
        /// </summary>
        /// <param name="treeColumn"></param>
        /// <returns></returns>
        public static TreeColumnDescriptor CreateNewDescriptor(TreeColumn treeColumn) => new TreeColumnDescriptor(treeColumn);

        /// <inheritdoc />
        public override object GetValue(object component)
        {
            // Stays null unless the tree column has an associated path descriptor and the
            // component is an SctRowViewModel.
            object value = null;
            if (TreeColumn is TreeColumn
                && TreeColumn.AssociatedPathColumnDescriptor is PathColumnDescriptor pathDescriptor)
            {
                if (component is SctRowViewModel rowViewModel)
                {
                    value = TreeColumn.AssociatedPathColumnDescriptor.GetValue(component);
                    // A value that is not PathData is returned unchanged, not wrapped.
                    if (value is PathData path)
                    {
                        // Severities are reduced to a set, so repeated severities do not affect
                        // TreeData equality.
                        var messageSeverities = rowViewModel.Messages.Select(m => m.Severity).ToHashSet();
                        // Children count and collapse state are read on each call, so each call
                        // builds a new TreeData.
                        value = new TreeData((PathData)value, rowViewModel.Children.Count, rowViewModel.AreChildrenCollapsed, messageSeverities);
                    }
                }
            }
            return value;
        }
    }
}
