/*
 * Builds the table rows for the JavaScript library editor. The constructor appends three extra
 * columns to the base columns, and the two override methods create entry-point and parameter rows,
 * fill their cells and place them in the table. Each entry-point row gets a button cell; clicking
 * it casts the row view model to JSLibraryEntryPointViewModel and asks it to add a parameter.
 * Parameter rows are inserted below their entry point, at an offset taken from the parameter's
 * position in the entry point's parameter list.
 */
namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
  using VireoTarget.JSLibrary.SourceModel;
  using Controls.Tables.Model;
  using Controls.Tables.ViewModel;
  using ExternalCode.Design;
  using ExternalCode.SourceModel;
  using System.Linq;
  using System.Windows;
  using System.Xml.Linq;
  using LibraryStrings = VireoTarget.JSLibrary.Resources.JSLibraryStrings;

  internal class JSLibraryDataSource : ExternalLibraryDataSource
  {
    /// <summary>
    /// Column for the entry point's Symbol, the JavaScript global it maps to. It is not sortable,
    /// and its header text comes from the resources.
    /// </summary>
    public static readonly ColumnDescriptor JavaScriptGlobalColumnDescriptor = new ColumnDescriptor(new DataColumn(XName.Get(nameof(JavaScriptGlobalColumnDescriptor), DataColumn.SctNamespace),
      LibraryStrings.JSLibraryDocument_JavaScriptGlobalColumnDescriptor, typeof(string), false)
    { IsSortable = false });

    /// <summary>
    /// The header is empty and the type is object because the cells hold button view models, not
    /// text.
    /// </summary>
    public static readonly ColumnDescriptor AddParameterButtonColumnDescriptor = new ColumnDescriptor(
      new DataColumn(XName.Get(nameof(AddParameterButtonColumnDescriptor), DataColumn.SctNamespace), string.Empty, typeof(object), false)
      { IsSortable = false });

    /// <summary>
    /// Typed as object because the cells hold the parameter's data type object, not a string.
    /// </summary>
    public static readonly ColumnDescriptor DataTypeColumnDescriptor = new ColumnDescriptor(
      new DataColumn(XName.Get(nameof(DataTypeColumnDescriptor), DataColumn.SctNamespace), LibraryStrings.JSLibraryDocument_DataTypeColumnDescriptor, typeof(object), false)
      { IsSortable = false });

    public static double AddParameterButtonColumnMinimumWidth { get; } = 120.0;

    public JSLibraryDataSource(ExternalLibraryDefinition libraryDefinition)
      : base(libraryDefinition)
    {
      // Columns are registered in this order: global, data type, add-parameter button.
      AddColumn(JavaScriptGlobalColumnDescriptor);
      AddColumn(DataTypeColumnDescriptor);
      AddColumn(AddParameterButtonColumnDescriptor);
    }

    public override ExternalLibraryEntryPointRowContent AddEntryPointRowContent(ExternalLibraryEntryPoint entryPoint)
    {
      // All cells are set before Add, so the row enters the source with its values in place.
      var entryPointRow = new JSLibraryEntryPointRowContent(this, entryPoint);

      entryPointRow.SetValue(MemberPathColumnDescriptor.Column, entryPointRow.Path);
      entryPointRow.SetValue(NameTreeColumnDescriptor.Column, entryPoint.UserFacingName);
      entryPointRow.SetValue(JavaScriptGlobalColumnDescriptor.Column, entryPoint.Symbol);
      // Each entry-point row gets its own button view model instance.
      entryPointRow.SetValue(AddParameterButtonColumnDescriptor.Column, new AddParameterCellButtonViewModel());
      Add(entryPointRow);

      return entryPointRow;
    }

    public override ExternalLibraryParameterRowContent AddParameterRowContent(ExternalLibraryParameter parameter, ExternalLibraryEntryPointRowContent entryPointRowContent)
    {
      var parameterRow = new JSLibraryParameterRowContent(this, parameter, entryPointRowContent);
      parameterRow.SetValue(MemberPathColumnDescriptor.Column, parameterRow.Path);
      parameterRow.SetValue(NameTreeColumnDescriptor.Column, parameter.Name);
      parameterRow.SetValue(DataTypeColumnDescriptor.Column, parameter.ParameterDataType);

      // Example: the entry point is at active row 4 and the parameter is third in its list (index
      // 2). 4 + 2 = 6, and the pre-increment inserts at 7. That is just below the entry point and
      // its two earlier parameter rows, if those are already present. If the entry point is not
      // among the active rows, IndexOf gives -1 and the row goes to index parameterIndex.
      var parentIndex = ActiveRows.IndexOf(entryPointRowContent);
      var parameterIndex = entryPointRowContent.EntryPoint.Parameters.ToList().IndexOf(parameter);
      var indexInsertAt = parentIndex + parameterIndex;
      InsertItem(++indexInsertAt, parameterRow);
      // Also records the row on its entry point's list, so the entry-point row keeps track of its
      // parameter rows.
      entryPointRowContent.ParameterRowContents.Add(parameterRow);
      return parameterRow;
    }

    /// <summary>
    /// Text and alignment are fixed in the constructor; MinWidth is never assigned and stays 0.
    /// </summary>
    private class AddParameterCellButtonViewModel : ICellButtonViewModel
    {
      /// <summary>
      /// Assumes the clicked row's view model is a JSLibraryEntryPointViewModel; any other row type
      /// makes the cast throw InvalidCastException.
      /// </summary>
      public void Clicked(SctRowViewModel row, IDataColumn column)
      {
        ((JSLibraryEntryPointViewModel)row).AddParameter();
      }

      public string Text { get; }

      public HorizontalAlignment HorizontalAlignment { get; }

      public double MinWidth { get; }

      public AddParameterCellButtonViewModel()
      {
        Text = LibraryStrings.JSLibraryDocument_AddParameterButtonContent;
        HorizontalAlignment = HorizontalAlignment.Right;
      }
    }
  }
}
