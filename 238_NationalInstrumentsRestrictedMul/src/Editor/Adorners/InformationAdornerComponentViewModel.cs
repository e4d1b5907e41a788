using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using ViewModelBase = NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel.ViewModelBase;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
    /// <summary>
    /// A component representing a small piece of information (ie, a single function describing an attribute of a signal).
    /// </summary>
    public class InformationAdornerComponentViewModel : ViewModelBase
    {
        private readonly string _toolTipPrefix;
        private readonly Func<string> _descriptionGetter;

        /// <summary>
        /// Initializes a new instance of the <see cref="InformationAdornerComponentViewModel"/> class.
        /// </summary>
        /// <param name="descriptionGetter">A function that will populate the Description property.</param>
        /// <param name="owningViewModel">The ViewModel that owns the information supplied by this component.</param>
        /// <param name="owningViewModelProperty">The property of the owning ViewModel to which this component is bound.</param>
        /// <param name="toolTipPrefix">The text preceding the value of the describing function (ie, the attribute described by this function).</param>
        /// <param name="separatorVisible">A value indicating whether this component should draw a separator.</param>
        public InformationAdornerComponentViewModel(Func<string> descriptionGetter, INotifyPropertyChanged owningViewModel, string owningViewModelProperty, string toolTipPrefix, bool separatorVisible)
        {
            _descriptionGetter = descriptionGetter;
            _toolTipPrefix = toolTipPrefix;
            OwningViewModelProperty = owningViewModelProperty;
            SeparatorVisible = separatorVisible;

            // The weak event manager does not make the owner's event keep this component alive. An
            // empty property name subscribes to every change the owner raises.
            PropertyChangedEventManager.AddHandler(owningViewModel, OnForwardPropertyChanged, string.Empty);
        }

        /// <summary>
        /// Gets a value indicating whether the component should be drawn.
        /// </summary>
        public virtual bool Visible
        {
            // By default a component is always visible. ConcatenateToolTips skips components that
            // override this to false.
            get { return true; }
        }

        /// <summary>
        /// Gets the name of the property on the owning ViewModels for which this adorner is being configured.
        /// </summary>
        internal string OwningViewModelProperty
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this component should draw a separator to its right.
        /// </summary>
        public bool SeparatorVisible
        {
            get;
        }

        /// <summary>
        /// Gets the description of this component.
        /// </summary>
        public string Description
        {
            // The getter runs on every read, so the text always reflects current model state.
            // Nothing is cached.
            get { return _descriptionGetter(); }
        }

        /// <summary>
        /// Gets the trailing portion of the tool tip.
        /// </summary>
        public virtual string ToolTipEpilog
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the color that should be applied to the text in this component.
        /// </summary>
        public virtual Brush TextColor
        {
            get { return PlatformBrushes.NIBlackBrush.Brush; }
        }

        /// <summary>
        /// Gets the tooltip that should be applied to this component.
        /// </summary>
        public virtual string ToolTip
        {
            get
            {
                // For example, prefix "Executions" and description "4" give "Executions = 4". A
                // non-empty epilog is appended after one space.
                string tip = _toolTipPrefix + " = " + Description;
                if (!string.IsNullOrEmpty(ToolTipEpilog))
                {
                    tip += " " + ToolTipEpilog;
                }

                return tip;
            }
        }

        /// <summary>
        /// Determine the overall tooltip of a list of adorners.
        /// </summary>
        /// <param name="adorners">A list of adorners describing a point on a cable.</param>
        /// <returns>The overall tooltip of a list of adorners.</returns>
        public static string ConcatenateToolTips(ObservableCollection<InformationAdornerComponentViewModel> adorners)
        {
            // A null collection gives an empty tooltip. Hidden components are skipped, and visible
            // ones are joined by newlines with no trailing newline, for example "A = 1\nB = 2".
            if (adorners == null)
            {
                return string.Empty;
            }

            bool first = true;
            string tip = string.Empty;
            foreach (var adorner in adorners.Where(adorner => adorner.Visible))
            {
                if (!first)
                {
                    tip += "\n";
                }
                else
                {
                    first = false;
                }

                tip += adorner.ToolTip;
            }

            return tip;
        }

        /// <summary>
        /// Handles a notification that an optional property has changed.
        /// </summary>
        /// <param name="sender">The originator of the event.</param>
        /// <param name="e">Additional event parameters.</param>
        private void OnForwardPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the bound property, or to all properties, raises Description and
            // TextColor. All other owner changes are ignored.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName.Equals(OwningViewModelProperty))
            {
                OnPropertyChanged(nameof(Description));
                OnPropertyChanged(nameof(TextColor));
            }
        }
    }
}
