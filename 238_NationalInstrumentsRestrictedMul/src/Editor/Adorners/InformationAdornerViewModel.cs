/*
 * Base view model for information adorners on a multirate diagram. It watches the owning disable
 * diagram and the diagram model, tracks whether each dependent property holds a valid value, and
 * raises property-changed notifications so bound adorner visuals refresh. Model changes arrive
 * through the IModelObserver callback or through a weak PropertyChangedEventManager handler, and
 * both lead to OnDspDiagramModelChanged. That method marks a matching dependent property valid,
 * or, when compile results are cleared, marks analysis-set properties invalid. Subclasses supply
 * DependentProperties and call FormatPropertyValue, which shows the unknown-value text until a
 * dependent property for that name is valid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
    using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;
    public abstract class InformationAdornerViewModel : INotifyPropertyChanged, IModelObserver 
    {
        /// <summary>
        /// May be null. In that case Visibility falls back to visible and no IsActive changes are
        /// observed.
        /// </summary>
        private readonly DisableDiagram _owningDisableDiagram;
        /// <summary>
        /// Component items whose tooltips are joined into AdornerToolTip, so a change to any item's
        /// text calls for a refresh of AdornerToolTip.
        /// </summary>
        public ObservableCollection<InformationAdornerComponentViewModel> AdornerItems { get; } = new ObservableCollection<InformationAdornerComponentViewModel>();
        /// <summary>
        /// The list the validity lookup and the change handling search by name. Subclasses decide
        /// which names count and which are forwarded.
        /// </summary>
        protected abstract IEnumerable<AdornerDependentProperty> DependentProperties { get; }

        protected InformationAdornerViewModel(DspDiagramModel model, DisableDiagram owningDisableDiagram)
        {
            _owningDisableDiagram = owningDisableDiagram;
            _owningDisableDiagram?.AddObserver(this);
            // Stays false when no model is given, because the null test short-circuits before
            // Definition is read.
            IsFpgaTarget = model != null && model.Definition.IsFpgaTarget();
            if (model != null)
            {
                model.AddObserver(this);
                // An empty property name subscribes to every property change on the model. The
                // weak event manager keeps the model from holding this view model alive through
                // the handler.
                PropertyChangedEventManager.AddHandler(model, OnDspDiagramModelChanged, string.Empty);
            }
        }

        public string AdornerToolTip => InformationAdornerComponentViewModel.ConcatenateToolTips(AdornerItems);

        public FrameworkElement AdornerVisual { get; set; }

        public virtual Brush BackgroundColor => (Brush)PlatformBrushes.NIBlueMediumAccentBrush;

        public virtual double Opacity => 0.7;

        /// <summary>
        /// Without an owning disable diagram the adorner is visible. With one, it is visible only
        /// while that diagram's IsActive is true.
        /// </summary>
        public virtual Visibility Visibility => GeneralUtilities.ToVisibility(_owningDisableDiagram?.IsActive ?? true);

        protected bool IsFpgaTarget { get; }

        /// <summary>
        /// A forwarded property raises its listed names instead of its own. For example,
        /// analysis-complete is forwarded to Visibility, so listeners re-read Visibility. The
        /// tooltip is raised after every call because it aggregates item text.
        /// </summary>
        private void NotifyPropertyChanged(AdornerDependentProperty dependentProperty)
        {
            if (dependentProperty is ForwardedAdornerDependentProperty forwardedProperty)
            {
                var forwardedProperties = forwardedProperty.ForwardedProperties;
                if (forwardedProperties != null)
                {
                    // The method group binds to the string overload, so each forwarded name is
                    // raised as a plain property name.
                    forwardedProperties.SafeForEach(NotifyPropertyChanged);
                }
            }
            else
            {
                NotifyPropertyChanged(dependentProperty.Name);
            }
            NotifyPropertyChanged(nameof(AdornerToolTip));
        }

        protected string FormatPropertyValue(string propertyName, int propertyValue)
        {
            return !this.IsPropertyValueValid(propertyName) ?
                SharedConstants.UnknownValue :
                propertyValue.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// When overrideValid is true the number is always shown, even if the named dependent
        /// property has not been validated yet.
        /// </summary>
        protected string FormatPropertyValue(string propertyName, int propertyValue, bool overrideValid)
        {
            return !overrideValid && !IsPropertyValueValid(propertyName) ?
                SharedConstants.UnknownValue :
                propertyValue.ToString(CultureInfo.CurrentCulture);
        }

        protected string FormatPropertyValue(string propertyName, uint propertyValue)
        {
            return !this.IsPropertyValueValid(propertyName) ?
                SharedConstants.UnknownValue :
                propertyValue.ToString(CultureInfo.CurrentCulture);
        }

        protected string FormatPropertyValue(string propertyName, double propertyValue, string format)
        {
            return !this.IsPropertyValueValid(propertyName) ?
                SharedConstants.UnknownValue :
                propertyValue.ToString(format, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Returns false when no dependent property reports this name, as well as when a matching
        /// one is still invalid.
        /// </summary>
        private bool IsPropertyValueValid(string propertyName)
        {
            return DependentProperties.Any(property => IsPropertyValueValid(property, propertyName));
        }

        private static bool IsPropertyValueValid(AdornerDependentProperty dependentProperty, string propertyName)
        {
            return dependentProperty.IsDependentProperty(propertyName) && dependentProperty.IsValueValid;
        }

        #region INotifyPropertyChanged implementation

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        #region IModelOberver implementation

        /// <summary>
        /// Only IsActive on a DisableDiagram maps to Visibility. Every other property from any
        /// observed element, including other disable-diagram properties, is routed as a model
        /// change.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            if (modelElement is DisableDiagram && propertyName == "IsActive")
            {
                NotifyPropertyChanged(SharedPropertyNames.VisibilityPropertyName);
            }
            else
            {
                OnDspDiagramModelChanged(propertyName);
            }
        }

        protected void OnDspDiagramModelChanged(object sender, PropertyChangedEventArgs e)
        {
            OnDspDiagramModelChanged(e.PropertyName);
        }

        /// <summary>
        /// A cleared-compile-results notice invalidates only analysis-set properties, so their text
        /// turns back to the unknown value, and then returns. Any other name validates the first
        /// dependent property with that exact name; unmatched names are ignored.
        /// </summary>
        private void OnDspDiagramModelChanged(string propertyName)
        {
            if (propertyName == SharedPropertyNames.CompileResultsClearedPropertyName)
            {
                DependentProperties
                    .Where(property => property.IsValueSetByAnalysis)
                    .SafeForEach(property =>
                    {
                        property.IsValueValid = false;
                        NotifyPropertyChanged(property);
                    });
                return;
            }

            var dependentProperty = DependentProperties.FirstOrDefault(property => property.Name == propertyName);
            if (dependentProperty != null)
            {
                dependentProperty.IsValueValid = true;
                NotifyPropertyChanged(dependentProperty);
            }
        }

        #endregion

        /// <summary>
        /// Structural changes need no reaction, and ModelDetached always reports true.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem) { }
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem) { }
        public bool ModelDetached(Element modelElement) { return true; }
    }
}
