using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents a service used to define all of the columns
    /// and row corresponding to the given Kind.
    /// </summary>
    public class SystemDocumentSctContentService : ISystemDocumentSctContentService
    {
        /// <summary>
        /// Constructs an instance of SystemDocumentSctContentService.
        /// </summary>
        /// <param name="kind">KindInfo which this content service applies to.</param>
        public SystemDocumentSctContentService(KindInfo kind)
            : this(kind,
                   Enumerable.Empty<KeyValuePair<NationalInstruments.SourceModel.DynamicPropertySymbol, SystemDocumentSctColumnProperties>>(),
                   Enumerable.Empty<NationalInstruments.SourceModel.DynamicPropertySymbol>())
        {
        }

        /// <summary>
        /// Constructs an instance of SystemDocumentSctContentService.
        /// </summary>
        /// <param name="kind">KindInfo which this content service applies to.</param>
        /// <param name="includedSymbols">
        /// DynamicPropertySymbols which are "allowed".
        ///
        /// This collection is a combination of values from the two AllowSymbol overloads. There are two
        /// requirements for a symbol to be included in this collection:
        /// 1) The symbol is extended (has symbol.IsExtended == true).
        /// 2) The display name is not null or empty.
        /// </param>
        public SystemDocumentSctContentService(KindInfo kind,
                                               IEnumerable<KeyValuePair<NationalInstruments.SourceModel.DynamicPropertySymbol, SystemDocumentSctColumnProperties>> includedSymbols)
            : this(kind, includedSymbols, Enumerable.Empty<NationalInstruments.SourceModel.DynamicPropertySymbol>())
        {
        }

        /// <summary>
        /// Keyed by symbol, so each symbol has a single set of column properties.
        /// </summary>
        private readonly Dictionary<NationalInstruments.SourceModel.DynamicPropertySymbol, SystemDocumentSctColumnProperties> _includedSymbols = new Dictionary<NationalInstruments.SourceModel.DynamicPropertySymbol, SystemDocumentSctColumnProperties>();
        /// <summary>
        /// A set, so listing a symbol twice has no effect.
        /// </summary>
        private readonly HashSet<NationalInstruments.SourceModel.DynamicPropertySymbol> _excludedSymbols = new HashSet<NationalInstruments.SourceModel.DynamicPropertySymbol>();

        /// <summary>
        /// Constructs an instance of SystemDocumentSctContentService.
        /// </summary>
        /// <param name="kind">KindInfo which this content service applies to.</param>
        /// <param name="includedSymbols">
        /// DynamicPropertySymbols which are "allowed".
        ///
        /// This collection is a combination of values from the two AllowSymbol overloads. There are two
        /// requirements for a symbol to be included in this collection:
        /// 1) The symbol is extended (has symbol.IsExtended == true).
        /// 2) The display name is not null or empty.
        /// </param>
        /// <param name="excludedSymbols">
        /// DynamicPropertySymbols which are "not allowed".
        /// </param>
        public SystemDocumentSctContentService(KindInfo kind,
                                               IEnumerable<KeyValuePair<NationalInstruments.SourceModel.DynamicPropertySymbol, SystemDocumentSctColumnProperties>> includedSymbols,
                                               IEnumerable<NationalInstruments.SourceModel.DynamicPropertySymbol> excludedSymbols)
        {
            // Null collections are rejected; callers with no symbols use the shorter constructors,
            // which pass empty sequences.
            Verifier.VerifyArgumentIsNotNull(includedSymbols, nameof(includedSymbols));
            Verifier.VerifyArgumentIsNotNull(excludedSymbols, nameof(excludedSymbols));

            Kind = kind;

            // Adding to the dictionary throws on a duplicate symbol in the included sequence.
            _includedSymbols.AddRange(includedSymbols);
            _excludedSymbols.AddRange(excludedSymbols);
        }

        #region ISystemDocumentSctContentService
        #region Properties

        /// <summary>
        /// Gets the kind.
        /// </summary>
        public KindInfo Kind { get; }

        /// <summary>
        /// Gets a value indicating that an <see cref="IRowContent"/> should be created. This property is useful
        /// for cases when user wants to defer the <see cref="EnvironmentKind"/> a custom symbol lives in. In cases when
        /// it's too tedious to create <see cref="IRowContent"/>s at the time when the <see cref="SystemDocumentSctContentService"/>
        /// is constructed, we can set this property to return 'false'. This way, the <see cref="SystemDocumentSct"/> will never know
        /// about any 'empty' rows and will rely on the later created Rows to build the platform environments. When this happens, the user will most
        /// likely override the <see cref="CreateRowContents"/> method to create the <see cref="IRowContent"/>s later.
        /// </summary>
        public virtual bool HasRowContent => true;

        /// <summary>
        /// Gets a read only dictionary of <see cref="NationalInstruments.SourceModel.DynamicPropertySymbol"/>s that are allowed. Each
        /// <see cref="NationalInstruments.SourceModel.DynamicPropertySymbol"/> must be an extended symbol (<see cref="NationalInstruments.SourceModel.DynamicPropertySymbol.IsExtended"/>),
        /// and must have a non-null or empty string display name.
        /// </summary>
        public IReadOnlyDictionary<NationalInstruments.SourceModel.DynamicPropertySymbol, SystemDocumentSctColumnProperties> IncludedSymbols => _includedSymbols;

        /// <summary>
        /// Gets a read only collection of <see cref="NationalInstruments.SourceModel.DynamicPropertySymbol"/>s that are not allowed.
        /// </summary>
        public IEnumerable<NationalInstruments.SourceModel.DynamicPropertySymbol> ExcludedSymbols => _excludedSymbols;

        #endregion

        #region Methods

        /// <summary>
        /// Gets the colum separated path.
        /// </summary>
        /// <param name="content">The content whose parent's path is given.</param>
        /// <returns>The presenter path data.</returns>
        public virtual PathData GetPathData(NationalInstruments.SourceModel.ISystemModelContent content)
        {
            // Subclasses can override this to give a custom breadcrumb path.
            return content.GetDefaultPathData();
        }

        /// <summary>
        /// Creates zero or more <see cref="IRowContent"/>s for insertion to the <see cref="RowContentsHierarchy{T}"/>.
        /// </summary>
        /// <param name="content">The <see cref="NationalInstruments.SourceModel.ISystemModelContent"/> to create rows for</param>
        /// <param name="dataSource">The <see cref="SystemDocumentSctDataSource"/> requesting this information.</param>
        /// <returns>A list of <see cref="IRowContent"/>. Can be empty, but cannot be null.</returns>
        public virtual IList<IRowContent> CreateRowContents(NationalInstruments.SourceModel.ISystemModelContent content, SystemDocumentSctDataSource dataSource)
        {
            List<IRowContent> rowContents = new List<IRowContent>();

            // When row content is deferred, an empty list is returned, never null.
            if (HasRowContent)
            {
                // The path comes from the data source rather than from this service directly.
                var rowContent = new SystemDocumentSctRowContent(content, dataSource, dataSource.GetPathData(content));
                rowContents.Add(rowContent);
            }
            return rowContents;
        }

        /// <summary>
        /// Determines whether or not we should show the <see cref="IDataColumn"/> for the given <see cref="NationalInstruments.SourceModel.ISystemModelContent"/>.
        /// </summary>
        /// <param name="column">The <see cref="IDataColumn"/> being determined if it should be displayed or not.</param>
        /// <param name="facade">The <see cref="NationalInstruments.SourceModel.IFacade"/> which owns <see cref="IDataColumn"/>.</param>
        /// <returns>
        /// True if we should show the column, false if not.
        /// </returns>
        public virtual bool ShouldShowColumn(IDataColumn column, NationalInstruments.SourceModel.IFacade facade)
        {
            // Only symbol columns whose symbol is in the included set are shown; the excluded set
            // is not consulted here, and tree, path and other columns are never shown by this
            // check.
            return column is SystemDocumentSctDataColumn symbolColumn &&
                   _includedSymbols.ContainsKey(symbolColumn.DynamicPropertySymbol);
        }

        #endregion
        #endregion
    }
}
