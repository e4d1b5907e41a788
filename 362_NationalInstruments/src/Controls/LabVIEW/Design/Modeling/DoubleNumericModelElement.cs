namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.LabVIEW.VI.Design;
    using NationalInstruments.LabVIEW.VI.SourceModel;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    
    /// <summary>
    /// The source model for double-based numerics.
    /// </summary>
    public class DoubleNumericModelElement : ControlModelElement
    {
        /// <summary>
        /// Yields properties for serialization.
        /// </summary>
        /// <remarks>If the current element is running in a host VI, properties that serialize to XAML may be substituted for equivalent strings that roundtrip better.</remarks>
        /// <param name="hints">The generation hints.</param>
        /// <returns>An enumeration of properties on this element.</returns>
        protected override IEnumerable<XamlElementPropertyInfo> PropertyEnumerator(XamlGeneratingHints hints)
        {
            // Substitutions are collected here and yielded only after every base property, so the
            // attached round-trip entries always follow the originals in the output.
            var substitutedInfos = new List<XamlElementPropertyInfo>();
            // Bindings are only consulted inside a host VI; outside one, no property counts as
            // bound and every preserved property is substituted.
            var boundProperties = VirtualInstrument.GetVirtualInstrument(this) != null
                                      ? this.BoundProperties().Select(tuple => tuple.Property)
                                      : Enumerable.Empty<PropertyIdentifier>();

            foreach (var info in base.PropertyEnumerator(hints))
            {
                // Bound properties and properties holding a binding expression are skipped, since
                // their markup comes from the binding rather than a stored double.
                if (!boundProperties.Contains(info.PropertyIdentifier) &&
                    !(GetPropertyExpression(info.PropertyIdentifier) is BindingExpression) &&
                    DoublePreserver.IsPreservedProperty(info.PropertyIdentifier.Name, out string attachedPropertyName))
                {
                    // The original value is still emitted, forced to attribute form, alongside the
                    // attached round-trip copy.
                    info.PropertyXamlUsage = XamlUsage.Attribute;

                    var substitutionInfo =
                        new XamlElementPropertyInfo
                        {
                            PropertyIdentifier = new PropertyIdentifier(
                                                     attachedPropertyName,
                                                     typeof(DoublePreserver)),
                            PropertyXamlUsage = XamlUsage.AttachedProperty,
                            Value = DoublePreserver.ToRoundtripString((double)info.Value)
                        };

                    substitutedInfos.Add(substitutionInfo);
                }
                
                yield return info;
            }
            
            foreach (var info in substitutedInfos)
            {
                yield return info;
            }
        }
    }
}
