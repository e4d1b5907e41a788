using System.Windows;
using System.Windows.Controls;

using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    internal partial class MembersTableCellTemplateProvider : ResourceDictionary, ISctCellTemplateProvider
    {
        /// <summary>
        /// Keys into this resource dictionary; they must match the x:Key values in the companion
        /// XAML or the indexer lookups in GetCellTemplate find nothing.
        /// </summary>
        public static readonly string OverridesColumnTemplateKey = @"OverridesColumn";
        public static readonly string MemberPathTemplateKey = @"MemberPathTextBlockWithIcon";

        private readonly ShellSctCellTemplateProvider _defaultCellTemplateProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="MembersTableCellTemplateProvider"/> class.
        /// </summary>
        internal MembersTableCellTemplateProvider()
        {
            // Must run before any indexer lookup, since it loads the XAML resources that hold the
            // two column templates.
            InitializeComponent();

            // Every column without a custom template, and every header, is handed to this
            // provider.
            _defaultCellTemplateProvider = new ShellSctCellTemplateProvider();
        }

        /// <summary>
        /// Gets or sets a value indicating whether icons are used in the tree view.
        /// </summary>
        /// <value><see langword="true" /> if icons are used in the tree view; otherwise, <see langword="false" />.</value>
        public bool UseIconsInTreeView
        {
            get
            {
                // Pass-through so the icon setting lives in one place, the default provider.
                return _defaultCellTemplateProvider.UseIconsInTreeView;
            }
            set
            {
                _defaultCellTemplateProvider.UseIconsInTreeView = value;
            }
        }

        /// <summary>
        /// Gets the cell template for the column.
        /// </summary>
        /// <param name="column">The column associated with the cell.</param>
        /// <returns>
        /// The data template.
        /// </returns>
        public DataTemplate GetCellTemplate(IDataColumn column)
        {
            // Exact type comparison, not "is": a subclass of either column type falls through to
            // the default provider.
            if (column.GetType() == typeof(TypeDefinitionMembersTableOverridesColumn))
                return (DataTemplate)this[OverridesColumnTemplateKey];
            else if (column.GetType() == typeof(TypeDefinitionMemberPathColumn))
                return (DataTemplate)this[MemberPathTemplateKey];

            // Reached for any column other than the two custom ones.
            return _defaultCellTemplateProvider.GetCellTemplate(column);
        }

        /// <summary>
        /// Gets the header template for the column.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns>The header template.</returns>
        public DataTemplate GetHeaderTemplate(IDataColumn column)
        {
            return _defaultCellTemplateProvider.GetHeaderTemplate(column);
        }
    }
}
