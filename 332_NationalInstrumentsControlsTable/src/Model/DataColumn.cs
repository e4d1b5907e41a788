using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SCT.Model;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Describes data column behavior for <seealso cref="IDataSource"/>.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplayString,nq}")]
    public class DataColumn : IDataColumn
    {
        #region Implementation of IDataColumn

        private object _headerValue;

        /// <summary>
        /// Creates a new DataColumn with the given name, display name, type, and read-only state.
        /// </summary>
        /// <param name="name">The name of the column.</param>
        /// <param name="displayName">The display name of the column.</param>
        /// <param name="type">The type of the column.</param>
        /// <param name="isReadOnly">Whether the column should be read-only.</param>
        public DataColumn(XName name, string displayName, Type type, bool isReadOnly)
        {
            Name = name;
            DisplayName = displayName;
            Type = type;
            IsReadOnly = isReadOnly;
            // New columns are sortable and batch editable by default; subclasses can override
            // these getters to force them off.
            IsSortable = true;
            IsBatchEditable = true;
            // A weight of 0.5 is the default share used when column sizes are computed.
            Weight = 0.5;
        }

        private string DebuggerDisplayString
        {
            get
            {
                string dataColumnType = this.GetType().GetDisplayName();
                string typeName = Type.GetDisplayName();
                // Falls back to the XName local name when no display name is set, so the debugger
                // view never shows an empty column name.
                string columnName = string.IsNullOrWhiteSpace(DisplayName) ? Name.LocalName : DisplayName;
                string debuggerDisplayString = $"{dataColumnType} \"{columnName}\" : {typeName}";
                return debuggerDisplayString;
            }
        }

        /// <summary>
        /// Gets the name of this column
        /// </summary>
        public virtual XName Name { get; }

        /// <summary>
        /// Gets/sets the DisplayName of this column.
        /// </summary>
        public virtual string DisplayName { get; set; }

        /// <summary>
        /// Gets/sets the ToolTip of this column
        /// </summary>
        public string ToolTip { get; set; }

        /// <summary>
        /// Gets the Type of this column
        /// </summary>
        public virtual Type Type { get; }

        /// <summary>
        /// Gets or sets whether this column is ReadOnly
        /// </summary>
        public virtual bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets or sets whether this column is Sortable
        /// </summary>
        public virtual bool IsSortable { get; set; }

        /// <summary>
        /// Gets or sets whether this column is batch editable
        /// </summary>
        public virtual bool IsBatchEditable { get; set; }

        /// <summary>
        /// Gets the DefaultValue for this column
        /// </summary>
        public virtual object DefaultValue
        {
            get
            {
                // Reference types and typeof(void) have no default instance, so null is returned;
                // void would otherwise make Activator.CreateInstance throw.
                if (!Type.IsValueType || Type == typeof(void))
                {
                    return null;
                }
                else
                {
                    // For value types this yields the zero value, e.g. 0 for int or false for
                    // bool.
                    return Activator.CreateInstance(Type);
                }
            }
        }

        /// <summary>
        /// The value to display in the header - default header value is the same as the Default
        /// </summary>
        public object HeaderValue
        {
            get
            {
                // The default is cached on first read; because null also means "not cached",
                // setting the header to null makes the next read fall back to DefaultValue again.
                return _headerValue ?? (_headerValue = DefaultValue);
            }

            set
            {
                _headerValue = value;
            }
        }

        /// <summary>
        /// Returns the own available values for this column. If no available values are provided, return an empty IEnumerable.
        /// </summary>
        public virtual IEnumerable<string> AvailableValues
        {
            get
            {
                // The base column never offers values and ignores assignments; subclasses override
                // both accessors to supply a list.
                return Enumerable.Empty<string>();
            }

            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets whether this column is for a live data source.
        /// </summary>
        public virtual bool LiveDataColumn { get; set; }

        /// <summary>
        /// The weight that this column has in the dataModel. Used when computing sizes
        /// </summary>
        public virtual double Weight { get; set; }

        /// <see cref="IDataColumn.Comparer"/>
        public IComparer<object> Comparer { get; set; }
        #endregion Implementation of IDataColumn

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            return Name.ToString();
        }

        /// <summary>
        /// Static string containing the SCT namespace.
        /// </summary>
        public static readonly string SctNamespace = "http://www.tables.example/sct";

        /// <summary>
        /// The blank data column. We use it internally for anything that requires a defalt, concrete implementation of an IDataColumn.
        /// </summary>
        /// <remarks>Do not use this column for any other purposes.</remarks>
        public static readonly DataColumn BlankDataColumn = new DataColumn(XName.Get("blank", DataColumn.SctNamespace), string.Empty, typeof(void), isReadOnly: true)
        {
            IsSortable = false,
            Weight = Double.MaxValue
        };

        /// <summary>
        /// The blank data column descriptor. We use it internally for anything that requires a default, concrete implementation of an ColumnDescriptor.
        /// </summary>
        /// <remarks>Do not use this column descriptor for any other purposes.</remarks>
        public static readonly ColumnDescriptor BlankDataColumnDescriptor = new ColumnDescriptor(DataColumn.BlankDataColumn);
    }
}
