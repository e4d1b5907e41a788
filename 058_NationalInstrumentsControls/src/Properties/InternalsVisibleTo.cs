using System.Runtime.CompilerServices;

// The LabVIEW controls (LVDataGrid, LVDataGridColumn, NIListBox; FullName strings name their assembly) build on the data
// grid's internals: a column's parent grid, the default column templates, the render invalidation. The tests read the
// selection manager and the interactions.
[assembly: InternalsVisibleTo("NationalInstruments.Controls.LabVIEW")]
[assembly: InternalsVisibleTo("058_NationalInstrumentsControls.Tests")]
