/*
 * Serves cell templates for the ancestor members table from its own resource dictionary, whose
 * content is loaded by InitializeComponent. Four column types are matched to template keys, and
 * any other column, along with every header, is handed to a wrapped ShellSctCellTemplateProvider.
 * The icon setting is forwarded to that wrapped provider, so both share a single value.
 */
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;

namespace NationalInstruments.MocCommon.Design
{
    internal partial class AncestorTableCellTemplateProvider : ResourceDictionary, ISctCellTemplateProvider
    {
        /// <summary>
        /// Falls back to this provider for columns without a custom template and for all headers.
        /// </summary>
        private readonly ShellSctCellTemplateProvider _defaultCellTemplateProvider;
        
        internal AncestorTableCellTemplateProvider()
        {
            InitializeComponent();
            _defaultCellTemplateProvider = new ShellSctCellTemplateProvider();
        }

        public bool UseIconsInTreeView
        {
            get { return _defaultCellTemplateProvider.UseIconsInTreeView; }
            set { _defaultCellTemplateProvider.UseIconsInTreeView = value; }
        }

        /// <summary>
        /// GetCellTemplate looks these keys up in this dictionary, so they must match the keys of
        /// the loaded resources.
        /// </summary>
        public static readonly string AncestorAccessScopeTextBlockTemplateKey = "AncestorAccessScopeTextBlock";
        public static readonly string AncestorCreateOverrideTemplateKey = "AncestorCreateOverride";
        public static readonly string InheritedFromColumnTemplateKey = "InheritedFromTextBlock";
        public static readonly string AncestorPathTemplateKey = "AncestorPathTextBlockWithIcon";

        public DataTemplate GetCellTemplate(IDataColumn column)
        {
            // The checks compare exact types, so a subclass of any of these column types falls
            // through to the default provider.
            if (column.GetType() == typeof(TypeDefinitionMemberListAccessScopeColumn))
                return (DataTemplate)this[AncestorAccessScopeTextBlockTemplateKey];
            if (column.GetType() == typeof(TypeDefinitionAncestorMembersTableInheritedFromColumn))
                return (DataTemplate)this[InheritedFromColumnTemplateKey];
            if (column.GetType() == typeof(TypeDefinitionAncestorMembersTableOverrideCreationColumn))
                return (DataTemplate)this[AncestorCreateOverrideTemplateKey];
            if (column.GetType() == typeof(TypeDefinitionMemberPathColumn))
                return (DataTemplate)this[AncestorPathTemplateKey];

            return _defaultCellTemplateProvider.GetCellTemplate(column);
        }

        public DataTemplate GetHeaderTemplate(IDataColumn column)
        {
            return _defaultCellTemplateProvider.GetHeaderTemplate(column);
        }
    }
}
