/*
 * Templated control that binds its data context to the parent view model of the scalar data type
 * popup it is attached to.
 */
using NationalInstruments.Core;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.NativeTarget.Design
{
    internal class CLibraryFunctionParameterNameControl : Control
    {
        static CLibraryFunctionParameterNameControl()
        {
            // Overrides the default style key so the theme style declared for this exact type is
            // applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CLibraryFunctionParameterNameControl), new FrameworkPropertyMetadata(typeof (CLibraryFunctionParameterNameControl)));
        }
        public CLibraryFunctionParameterNameControl()
        {
        }

        /// <summary>
        /// Attaches the control
        /// </summary>
        /// <param name="selection">what is being selected by the control.</param>
        public void Attach(IViewModel selection)
        {
            // The cast throws when the selection is any other view model type.
            var viewModel = (CLibraryScalarDataTypePopupViewModel)selection;
            DataContext = viewModel.ParentViewModel;
        }
    }
}
