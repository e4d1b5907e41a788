using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new from 267's text-code document view model, which overrides these: the edit control's view model is
    // what the edit control searches when it has no designer, holds the services set on it (the context help) and tells
    // of its property changes.
    public partial class DocumentEditControlViewModel : ISearchablePresentation, INotifyPropertyChanged
    {
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Tells the listeners that a property of the view model changed.</summary>
        /// <param name="propertyName">The property's name.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private readonly List<object> _services = new List<object>();

        /// <summary>Gets whether the editor edits (shows) an element: the element is the editor's model or stands in it.</summary>
        /// <param name="modelElement">The element.</param>
        /// <returns>Whether the editor edits it.</returns>
        public virtual bool EditsModelElement(Element modelElement)
        {
            var root = Model as Element;
            for (var element = modelElement; element != null && root != null; element = element.Owner)
            {
                if (element == root)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Finds the view model of an element in the editor's designer (see
        /// <see cref="NationalInstruments.Design.DesignerEditControlViewModel.FindViewModelForModelElement"/>); an editor with no
        /// designer finds none, silently.</summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="options">Whether the view model is selected; gets the error info.</param>
        /// <param name="findComplete">Gets the view model found, or null; may be null.</param>
        public virtual void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            var designer = Designer;
            if (designer == null)
            {
                options?.AttachService(new FindViewModelErrorInfo(ErrorType.Silent, null));
                findComplete?.Invoke(null);
                return;
            }
            designer.FindViewModelForModelElement(modelElement, options, findComplete);
        }

        /// <summary>Creates the services of the editor's context help; none by default.</summary>
        public virtual void CreateContextHelpServices()
        {
        }

        /// <summary>Sets the view model's service of a type, in place of the one it had; <see cref="QueryService{T}"/> finds it.</summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <param name="service">The service.</param>
        public void SetService<T>(T service) where T : class
        {
            _services.RemoveAll(existing => existing is T);
            _services.Add(service);
        }

        private QueryResult<T>? QuerySetService<T>() where T : class
        {
            var service = _services.OfType<T>().FirstOrDefault();
            return service == null ? (QueryResult<T>?)null : new QueryResult<T>(service);
        }
    }
}
