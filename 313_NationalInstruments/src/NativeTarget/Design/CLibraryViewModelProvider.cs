//----------------------------------------------------------------------
//
//  File: CLibraryViewModelProvider.cs
//
//----------------------------------------------------------------------
//
//  Purpose:
//    This file supports the MOC framework by registering which elements are handled
//  by the CLibrary design editor, and also creates viewmodels for all the elements
//  of native library target import.sharedclibrary.
//  To provide element specific view models, specify the element
//  <obj> in the ViewModelProvider class like this:
//  AddSupportedModel<T>(p => new MethodViewModel(p));
//
//---------------------------------------------------------------------
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// Exported through MEF for ComponentDocumentEditControl, so this provider applies to the
    /// NativeTarget.SourceModel namespace in that editor.
    /// </summary>
    [PartMetadata("RootContainer", "")]
    [ExportProvideViewModels(typeof(ComponentDocumentEditControl), "NationalInstruments.NativeTarget.SourceModel")]
    internal class CLibraryViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// This method is called by MOC framework to instantiate specific view models for the source model object.
        /// </summary>
        protected override void AddSupportedModels()
        {
            // Each registration ties one source model type to its view model factory. A model type
            // with no registration here gets no view model from this provider, so
            // GetPossibleOutputParameterViewModels can cast only what line 663 creates.
            AddSupportedModel<CLibraryComponentSubtypeProperties>(componentSubtypeProperties => new CLibraryComponentSubtypePropertiesViewModel(componentSubtypeProperties));
            AddSupportedModel<CLibraryEntryPoint>(entryPoint => new CLibraryEntryPointViewModel(entryPoint));
            AddSupportedModel<CLibraryFunctionParameter>(parameter => new CLibraryFunctionParameterViewModel(parameter));
        }
    }
}
