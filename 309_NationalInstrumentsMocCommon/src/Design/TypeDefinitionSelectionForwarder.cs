/*
 * Finds the nearest ancestor view model whose Element is connected to any type definition, strict
 * or not, and hands out a forwarder that points selection at that ancestor. The forwarder stores
 * only that ancestor and exposes it as the selection target.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Forwards selection from an IViewModel of a constrained object within a TypeDefinition to its TypeDefinition
    /// </summary>
    public class TypeDefinitionSelectionForwarder : IForwardSelection
    {
        [CLSCompliant(false)]
        public static TypeDefinitionSelectionForwarder CreateIfNeeded(IElementViewModel viewModel)
        {
            // Starts at the parent, so an element connected to a type definition never forwards
            // selection to itself.
            for (IViewModel currVM = viewModel.ParentViewModel; currVM != null; currVM = currVM.ParentViewModel)
            {
                if (currVM.Model is Element element && element.IsConnectedToTypeDefinition())
                    return new TypeDefinitionSelectionForwarder(currVM);
            }
            return null;
        }

        private TypeDefinitionSelectionForwarder(IViewModel typeDefinitionViewModel)
        {
            _typeDefinitionViewModel = typeDefinitionViewModel;
        }

        public double GetWeight<T>()
        {
            return 0.1;
        }

        public bool GetHandled<T>()
        {
            return true;
        }

        public IViewElementViewModel SelectionTargetViewModel
        {
            // Null when the matched ancestor does not implement IViewElementViewModel.
            get { return _typeDefinitionViewModel as IViewElementViewModel; }
        }

        private readonly IViewModel _typeDefinitionViewModel;
    }
}
