using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new: the members the menu editor's view models of part 318 call (their initialization once the designer
    // made them, the property notifications their views bind to, the delete rule and the binding to a view).
    public partial class ElementViewModel : INotifyPropertyChanged
    {
        private bool _initialized;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets the name of the facade the view model was made to show its element under
        /// (<see cref="DesignerEditControlViewModel.CreateViewModelForModel"/>), or null.</summary>
        public string CreatedWithFacade { get; internal set; }

        /// <summary>Gets whether the view model stands for several elements at once: never here, as a view model of this
        /// designer shows one element (<see cref="Element"/>); a multi-selection is a list of view models.</summary>
        public bool IsMultiViewModel => false;

        /// <summary>Gets whether the view model stands for one element (the opposite of <see cref="IsMultiViewModel"/>).</summary>
        public bool IsSingleViewModel => !IsMultiViewModel;

        /// <summary>Gets the elements the view model shows: its one <see cref="Element"/> (none without one), as
        /// <see cref="IsMultiViewModel"/> says (309's docked constant walks them), then the elements it tracks beside it
        /// (<see cref="AddElement"/>).</summary>
        public IEnumerable<NationalInstruments.SourceModel.Element> Elements => (Element == null ? Enumerable.Empty<NationalInstruments.SourceModel.Element>() : new[] { Element }).Concat(_trackedElements);

        /// <summary>Gets whether the view model's element is still live: it has one and it is attached to its model (not
        /// deleted or being detached), the usual guard of a selection command.</summary>
        /// <returns>Whether the element is valid.</returns>
        public bool ModelsAreValid()
        {
            return Element != null && !Element.IsDetachedOrDetaching();
        }

        /// <summary>Gets whether the elements of every one of the view models are valid (<see cref="ModelsAreValid()"/>).</summary>
        /// <param name="viewModels">The view models.</param>
        /// <returns>Whether all are valid.</returns>
        public static bool ModelsAreValid(IEnumerable<ElementViewModel> viewModels)
        {
            return (viewModels ?? Enumerable.Empty<ElementViewModel>()).All(viewModel => viewModel.ModelsAreValid());
        }

        /// <summary>Gets whether the delete command deletes the element: by default, any element.</summary>
        public virtual bool CanDelete => Element != null && Element.CanDelete;

        /// <summary>Called once, after the designer made the view model and gave it its designer and parent (see
        /// <see cref="DesignerEditControlViewModel.FindOrCreateViewModelForModel"/>); nothing by default.</summary>
        protected virtual void OnInitialized()
        {
        }

        /// <summary>Runs <see cref="OnInitialized"/> the first time it is called.</summary>
        internal void EnsureInitialized()
        {
            if (!_initialized)
            {
                _initialized = true;
                ListenToTransactionStates();
                OnInitialized();
            }
        }

        /// <summary>Makes a visual the view of the view model: the visual shows it (its data context).</summary>
        /// <param name="view">The visual.</param>
        public virtual void BindToView(PlatformVisual view)
        {
            View = view;
            view.DataContext = this;
        }

        /// <summary>Raises <see cref="PropertyChanged"/>.</summary>
        /// <param name="name">The property's name.</param>
        protected virtual void NotifyPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>Sets a property's field and raises <see cref="PropertyChanged"/> for it when the value differs (313's C
        /// library view models set their properties so).</summary>
        /// <returns>Whether the value changed.</returns>
        protected bool SetProperty<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            NotifyPropertyChanged(propertyName);
            return true;
        }
    }
}
