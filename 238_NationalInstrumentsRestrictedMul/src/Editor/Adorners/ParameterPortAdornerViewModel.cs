using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Defines the information adorner for a parameter port.
    /// </summary>
    public class ParameterPortAdornerViewModel : InformationAdornerViewModel
    {
        private readonly ParameterPort _parameterPort;
        private readonly List<AdornerDependentProperty> _dependentProperties = new List<AdornerDependentProperty>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterPortAdornerViewModel" /> class.
        /// </summary>
        public ParameterPortAdornerViewModel(ParameterPortViewModel parameterPortViewModel)
            : base(parameterPortViewModel.Element.Owner.Definition as DspDiagramModel, parameterPortViewModel.Element.Owner as DisableDiagram)
        {
            // Null when the element is not a ParameterPort. Every member then falls back to no
            // domain values, UnknownValue or index 0.
            _parameterPort = parameterPortViewModel.Element as ParameterPort;
            
            // Use a component to represent the parameter port's domain value
            ParameterPortAdornerComponentViewModel domainValueComponent =
                new ParameterPortAdornerComponentViewModel(() => DisplayValue, this, SharedPropertyNames.ParameterDisplayValuePropertyName,
                    NationalInstruments.Restricted.MultirateDiagram.Resources.LocalizedStrings.ParameterPortAdornerViewModel_ParameterDomain_ToolTip, false);
            // The display value is read through a lambda, so the component shows the current value
            // rather than the value at construction.
            AdornerItems.Add(domainValueComponent);

            _dependentProperties.Add(new AdornerDependentProperty(SharedPropertyNames.ParameterDisplayValuePropertyName));
            // Registered under AnalysisComplete with the display value forwarded, so the adorner
            // refreshes when analysis completes or when the display value changes.
            _dependentProperties.Add(new ForwardedAdornerDependentProperty(SharedPropertyNames.AnalysisCompletePropertyName,
                new List<string>
                {
                    SharedPropertyNames.ParameterDisplayValuePropertyName
                }));
        }

        /// <summary>
        /// Gets the domain values of the port.
        /// </summary>
        public IEnumerable<int> DomainValues
        {
            get
            {
                if (_parameterPort == null)
                {
                    return Enumerable.Empty<int>();
                }

                IEnumerable<int> result = _parameterPort.DomainValues;
                return result;
            }
        }

        /// <summary>
        /// Gets the string representation of the displayed domain value of the port.
        /// </summary>
        public string DisplayValue
        {
            get
            {
                if (_parameterPort == null)
                {
                    return SharedConstants.UnknownValue;
                }

                try
                {
                    // ElementAt throws for a negative index or one past the end, which is shown as
                    // UnknownValue. For example, index 3 with values {1, 2, 4} gives UnknownValue.
                    int value = _parameterPort.DomainValues.ElementAt(_parameterPort.DisplayValueIndex);
                    return value.ToString(CultureInfo.InvariantCulture);
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    return SharedConstants.UnknownValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets the displayed domain value index of the port.
        /// </summary>
        public int DisplayValueIndex
        {
            get { return _parameterPort != null ? _parameterPort.DisplayValueIndex : 0; }
            
            set 
            {
                // When there is no parameter port, the assignment is ignored.
                if (_parameterPort != null)
                {
                    // The change is made inside a user-purpose transaction named "Display Value
                    // Index" and is committed before disposal.
                    using (IActiveTransaction trans = _parameterPort.TransactionManager.BeginTransaction("Display Value Index", TransactionPurpose.User))
                    {
                        _parameterPort.DisplayValueIndex = value;
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the background colors of the adorner.
        /// </summary>
        public override Brush BackgroundColor
        {
            get { return NationalInstruments.Core.PlatformBrushes.NIGrayNeutral68; }
        }

        /// <summary>
        /// Gets the collection of public and private dependent property names whose change triggers an update of this 
        /// information adorner.
        /// </summary>
        protected override IEnumerable<AdornerDependentProperty> DependentProperties
        {
            get { return _dependentProperties; }
        }
    }
}
