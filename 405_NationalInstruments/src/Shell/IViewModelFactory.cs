using System.Collections.Generic;
using NationalInstruments.Core;

// Written new (declared in no part): the contract of the view model factories that later parts export
// ([Export(typeof(IViewModelFactory))] with [BindsToKeyword], as 206's, 130's and 342's caches list them under
// NationalInstruments.Shell.IViewModelFactory) and that the ViewModelFactoryManager calls.
namespace NationalInstruments.Shell
{
    /// <summary>
    /// Makes the view model of something named by binding keywords (a palette item of a palette element type, a
    /// project item, a breakpoint condition...). Exported with the keywords it binds to.
    /// </summary>
    public interface IViewModelFactory
    {
        /// <summary>Makes the view model for the keywords; null when the factory makes none for them.</summary>
        /// <param name="bindingKeywords">The keywords asked for.</param>
        /// <returns>The view model, or null.</returns>
        IViewModel CreateViewModel(IEnumerable<BindingKeyword> bindingKeywords);
    }
}
