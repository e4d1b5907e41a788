using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using System.Windows;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Interaction logic for ShellCellTemplateProvider.xaml
    /// </summary>
    public partial class ShellCellTemplateProvider : ITableCellTemplateProvider
    {
        /// <summary>
        /// All non-shell templates come from this single wrapped instance, so its settings apply to
        /// every column that is not handled here.
        /// </summary>
        private readonly DefaultCellTemplateProvider _defaultCellTemplateProvider;

        public ShellCellTemplateProvider()
        {
            InitializeComponent();
            _defaultCellTemplateProvider = new DefaultCellTemplateProvider();
        }

        /// <summary>
        /// Shadowing this so we don't accidentally have two instances of this class and one
        /// of them has UseIconsInTreeView enabled.
        /// </summary>
        public bool UseIconsInTreeView
        {
            // The property forwards to the wrapped provider, so a setting made here cannot diverge
            // from the one that is actually used.
            get => _defaultCellTemplateProvider.UseIconsInTreeView;
            set => _defaultCellTemplateProvider.UseIconsInTreeView = value;
        }

        /// <summary>
        /// The named key for the ShellCheckBox DataTemplate. Should be used instead of a string literal!
        /// </summary>
        public static readonly string ShellCheckBoxTemplateKey = "ShellCheckBox";

        /// <summary>
        /// The named key for the ShellPolymorphic DataTemplate. Should be used instead of a string literal!
        /// </summary>
        public static readonly string ShellPolymorphicTemplateKey = "ShellPolymorphic";

        /// <summary>
        /// Gets a cell template for a column.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns>The data template.</returns>
        public DataTemplate GetCellTemplate(IDataColumn column)
        {
            // Boolean columns always get the shell check box template, before any polymorphic
            // check. A polymorphic boolean column therefore still shows a check box.
            if (column.Type == typeof(bool))
                return (DataTemplate)this[ShellCheckBoxTemplateKey];

            // The polymorphic template comes from this dictionary's resources. All other columns
            // fall back to the default provider.
            if (column.IsPolymorphic())
                return (DataTemplate)this[ShellPolymorphicTemplateKey];

            return _defaultCellTemplateProvider.GetCellTemplate(column);
        }

        /// <summary>
        /// Gets a template for numeric data.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns>The data template.</returns>
        public DataTemplate GetNumericDataTemplate(IDataColumn column)
        {
            return _defaultCellTemplateProvider.GetNumericDataTemplate(column);
        }

        /// <summary>
        /// Gets a header template for a column.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns>The data template.</returns>
        public DataTemplate GetHeaderTemplate(IDataColumn column)
        {
            return _defaultCellTemplateProvider.GetHeaderTemplate(column);
        }
    }
}
