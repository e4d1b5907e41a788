using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Defines the set of dependent properties that will trigger updates in
    /// the information adorner.
    /// </summary>
    public class AdornerDependentProperty
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdornerDependentProperty" /> class.
        /// </summary>
        public AdornerDependentProperty(string name)
        {
            // Both flags start true, so a new dependent property is treated as computable and
            // driven by analysis until code clears either flag.
            Name = name;
            IsValueValid = true;
            IsValueSetByAnalysis = true;
        }

        /// <summary>
        /// Gets the dependent properties name.
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets whether the dependent property can be correctly computed given the state of the diagram.
        /// </summary>
        /// <remarks>
        /// For example, the SourceValue is not valid after dropping a Source on the designer because it can't be
        /// computed correctly without recompiling the VI.
        /// </remarks>
        public bool IsValueValid { get; set; }

        /// <summary>
        /// Gets or sets whether the dependent property is set by the analysis system.
        /// </summary>
        /// <remarks>
        /// Some dependent properties are set by code logic, not via the analysis system. This means that the analysis
        /// changes it values need to be aware of this property and update the property value accordingly.
        /// </remarks>
        public bool IsValueSetByAnalysis { get; set; }

        /// <summary>
        /// Specifies whether the dependent property is equal to the passed in property name.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>True if property name is equal to the name of the dependent property.</returns>
        public virtual bool IsDependentProperty(string propertyName)
        {
            // Exact ordinal string comparison, so names differing only in case do not match.
            return propertyName == Name;
        }
    }

    /// <summary>
    /// Represents dependent properties that are a combination of the owning view model property and
    /// that of a view model that the owning view model wraps.
    /// </summary>
    /// <remarks>
    /// For example, nodes generally use the AnalysisComplete property. However, nodes also expose
    /// public facing properties (like SourceValue) that simply forward to different properties on an underlying
    /// view model like the SourceViewModel.
    /// </remarks>
    public class ForwardedAdornerDependentProperty : AdornerDependentProperty
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ForwardedAdornerDependentProperty"/> class.
        /// </summary>
        /// <param name="name">The public facing property name.</param>
        /// <param name="forwardedProperties">The private forwarded properties.</param>
        public ForwardedAdornerDependentProperty(string name, IReadOnlyCollection<string> forwardedProperties) : base(name)
        {
            // May be null, in which case IsDependentProperty matches on Name alone.
            ForwardedProperties = forwardedProperties;
        }

        /// <summary>
        /// Gets the forwarded properties that are aggregated via this dependent property.
        /// </summary>
        public IReadOnlyCollection<string> ForwardedProperties { get; private set; }

        /// <summary>
        /// Specifies whether the dependent property is equal to the passed in property name.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>True if property name is equal to the name of the dependent property or if it
        /// is contained in the forwarded properties collection.</returns>
        public override bool IsDependentProperty(string propertyName)
        {
            // A change to the public name or to any forwarded name counts. For example, with Name
            // AnalysisComplete and forwarded {ParameterDisplayValue}, a change to either one
            // returns true.
            return (ForwardedProperties != null && ForwardedProperties.Contains(propertyName)) ||
                   base.IsDependentProperty(propertyName);
        }
    }
}
