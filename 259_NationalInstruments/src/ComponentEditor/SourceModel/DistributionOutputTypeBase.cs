using System;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Defines the interface and other useful machinery for creating a distribution output type.
    /// </summary>
    public abstract class DistributionOutputTypeBase : IDistributionOutputType
    {
        /// <summary>
        /// Creates an output strategy for building distributions that use this distribution output type.
        /// </summary>
        /// <returns>An output strategy.</returns>
        public abstract NationalInstruments.ComponentEditor.PackageBuilder.IDistributionOutputStrategy CreateOutputStrategy();

        /// <inheritdoc />
        public virtual void Initialize(DistributionOutput distributionOutput)
        {
        }

        /// <inheritdoc />
        public virtual void Uninitialize(DistributionOutput distributionOutput)
        {
        }

        /// <summary>
        /// Exposes an attached property on <see cref="DistributionOutput"/> with enlisting for undo/redo.
        /// </summary>
        /// <param name="propertyName">Xml name of the property in the source model(where the property needs to be serialized)</param>
        /// <param name="serializer">An implementation of <see cref="IElementPropertySerializer"/> that serializes the property value</param>
        /// <param name="changedCallback">The callback method that is called after the value is changed. The method will get the changed value as the parameter</param>
        /// <param name="defaultValue">The property default value</param>
        /// <param name="valueType">The type of property value</param>
        /// <returns>A <see cref="MutablePropertySymbol"/></returns>
        public static PropertySymbol ExposeEnlistedDistributionOutputProperty(
            XName propertyName,
            IElementPropertySerializer serializer,
            PropertyChangedCallback changedCallback,
            object defaultValue,
            Type valueType)
        {
            // The RequiresEnlisting flag is what makes GetAvailableProperties treat the symbol as
            // allowed on DistributionOutput. Dropping the flag breaks IsAttachedPropertyAllowed.
            return Element.ExposeEnlistedAttachedProperty(
                propertyName,
                serializer,
                changedCallback,
                defaultValue,
                valueType,
                PropertySymbolAttributes.RequiresEnlisting);
        }

        /// <summary>
        /// Enlist attached properties on DistributionOutput to be undone if needed.
        /// </summary>
        /// <param name="target">Instance of <see cref="DistributionOutput"/></param>
        /// <param name="e">Arguments holding the old/new value and the exposed propertysymbol</param>
        public static void EnlistAttachedPropertyChanged(object target, PropertySymbolChangedEventArgs e)
        {
            // Changes on unrooted outputs, such as those still being built or parsed, are not
            // enlisted and cannot be undone.
            if (target is DistributionOutput distributionOutput && distributionOutput.Rooted)
            {
                // Undo writes straight to attached storage, so applying the old value does not
                // call this callback again.
                distributionOutput.TransactionRecruiter.EnlistPropertyItem(
                    distributionOutput,
                    e.Property.Name,
                    e.OldValue,
                    e.NewValue,
                    (s, _) => AttachedPropertyStorage.Instance.SetAttachedValue(e.Property, distributionOutput, s),
                    TransactionHints.Semantic);
            }
        }
    }
}
