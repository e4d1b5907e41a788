/*
 * A bindable model for a property editor view. MEF composition fills the four imported properties:
 * a container style provider, a category comparer, an icon registry and the category editor
 * registry. The host assigns the objects being inspected. Every setter stores its value and then
 * raises PropertyChanged, so bound UI re-reads it. PropertyContainerStyle has no field of its own
 * and is read through the style provider.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    public class PropertyEditorModel : INotifyPropertyChanged
    {
        /// <summary>
        /// AllowDefault lets composition leave this null when no provider is exported, which is why
        /// PropertyContainerStyle checks for null before reading through it.
        /// </summary>
        [Import(AllowDefault = true)]
        public PropertyContainerStyleProvider PropertyContainerStyleProvider
        {
            get { return _propertyContainerStyleProvider; }
            set
            {
                _propertyContainerStyleProvider = value;
                NotifyPropertyChanged("PropertyContainerStyleProvider");
                // PropertyContainerStyle has no setter and is computed from the provider, so
                // bindings to it refresh only because this second notification is raised whenever
                // the provider is replaced.
                NotifyPropertyChanged("PropertyContainerStyle");
            }
        }

        /// <summary>
        /// With AllowDefault this may stay null when no comparer is exported, so anything ordering
        /// categories with it must cope with a null comparer.
        /// </summary>
        [Import(typeof(System.Collections.Generic.IComparer<Category>), AllowDefault = true)]
        public System.Collections.Generic.IComparer<Category> CategoryOrder
        {
            get { return _categoryOrder; }
            set
            {
                _categoryOrder = value;
                NotifyPropertyChanged("CategoryOrder");
            }
        }

        [Import(typeof(IPropertyEditorIconRegistry))]
        public IPropertyEditorIconRegistry IconRegistry
        {
            get { return _iconRegistry; }
            set
            {
                _iconRegistry = value;
                NotifyPropertyChanged("IconRegistry");
            }
        }

        /// <summary>
        /// Unlike the other imports this one has no AllowDefault, so in MEF composition fails
        /// unless exactly one CategoryEditorRegistry export is available.
        /// </summary>
        [Import]
        public CategoryEditorRegistry CategoryEditors
        {
            get { return _categoryEditors; }
            set
            {
                _categoryEditors = value;
                NotifyPropertyChanged("CategoryEditors");
            }
        }

        public Style PropertyContainerStyle
        {
            get
            {
                // A missing provider yields a null style rather than an exception, so containers
                // fall back to whatever style they would otherwise use.
                if (PropertyContainerStyleProvider == null)
                {
                    return null;
                }
                return PropertyContainerStyleProvider.PropertyContainerStyle;
            }
        }

        public System.Collections.Generic.IEnumerable<IPropertyEdit> InspectedObjects
        {
            get { return _inspectedObjects; }
            set
            {
                // The setters never compare old and new values, so assigning the same collection
                // again still raises a change notification and makes bound views re-read it.
                _inspectedObjects = value; 
                NotifyPropertyChanged("InspectedObjects"); 
            }
        }

        /// <summary>
        /// Raised when the value of a property changes.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event, letting listeners know which property
        /// has changed.
        /// </summary>
        /// <param name="propertyName">
        /// A string representing the name of the property that has changed.
        /// </param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a listener that unsubscribes between the
            // null check and the call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        private PropertyContainerStyleProvider _propertyContainerStyleProvider;
        private System.Collections.Generic.IComparer<Category> _categoryOrder;
        private IPropertyEditorIconRegistry _iconRegistry;
        private CategoryEditorRegistry _categoryEditors;
        private System.Collections.Generic.IEnumerable<IPropertyEdit> _inspectedObjects;
    }
}
