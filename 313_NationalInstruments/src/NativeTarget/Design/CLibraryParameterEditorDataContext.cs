//----------------------------------------------------------------------
//
//  File: CLibraryParameterEditorDataContext.cs
//
//----------------------------------------------------------------------
//
//  Purpose:
//    The data context for the control that allows editing a parameter list in the config page for c library.
//
//---------------------------------------------------------------------

using System.Collections.ObjectModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.NativeTarget.SourceModel;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// Holds everything one parameter grid binds to: the rows, the owning entry point view model
    /// and a read-only flag for the name text box. The private constructor means instances come
    /// only from the two factory methods.
    /// </summary>
    internal class CLibraryParameterEditorDataContext : ViewModelBase
    {
        private CLibraryParameterEditorDataContext()
        {
        }

        /// <summary>
        /// Builds the context for the return value grid. It binds the entry point's return
        /// parameter collection and makes the name box read-only, so the return name cannot be
        /// typed in.
        /// </summary>
        internal static CLibraryParameterEditorDataContext CreateDataContextForReturn(
            CLibraryEntryPointViewModel entryPointViewModel)
        {
            return new CLibraryParameterEditorDataContext
                       {
                           Items = entryPointViewModel.ReturnParameterViewModel,
                           ViewModel = entryPointViewModel,
                           ParameterTextBoxIsReadOnly = true,
                       };
        }

        /// <summary>
        /// Builds the context for the argument grid. ParameterTextBoxIsReadOnly keeps its default
        /// of false here, so parameter names stay editable.
        /// </summary>
        internal static CLibraryParameterEditorDataContext CreateDataContextForParameters(
            CLibraryEntryPointViewModel entryPointViewModel)
        {
            return new CLibraryParameterEditorDataContext
            {
                Items = entryPointViewModel.ParameterViewModels,
                ViewModel = entryPointViewModel,
            };
        }

        public bool ParameterTextBoxIsReadOnly { get; private set; }

        public bool ParameterTextBoxIsEnabled { get; private set; }

        /// <summary>
        /// Holds a reference to the entry point view model's own collection, so rows that are added
        /// to or removed from it show up in the grid.
        /// </summary>
        public ObservableCollection<CLibraryFunctionParameterViewModel> Items { get; private set; }

        public ElementViewModel ViewModel { get; private set; }
    }
}
