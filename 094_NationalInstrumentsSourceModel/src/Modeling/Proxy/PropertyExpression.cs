using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Abstract class that represents a value of a XAML property.
    /// </summary>
    public abstract class PropertyExpression
    {
        /// <summary>
        /// Updates a ProxiedElementEntry with the value of this expression.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Property", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
        public abstract void UpdateProxiedEntry(XamlElement owner, ProxiedElementEntry entry, PropertyIdentifier property, bool isNew);

        /// <summary>
        /// Returns an emittable value for this PropertyExpression.
        /// </summary>
        /// <param name="hints">Hints to describe how the result will be used, i.e. to emit inline symbol definitions and such.
        /// Callers are not required to abide by hints.</param>
        public abstract object GetXamlWritableValue(XamlGeneratingHints hints);

        /// <summary>
        /// Returns the "logical" value of this property, for data binding purposes.
        /// </summary>
        public abstract object CurrentValue { get; }

        /// <summary>
        /// Try to replace a value in the current expression with a new value.
        /// </summary>
        /// <param name="newValue">A string representation of the new value.</param>
        /// <returns>True if the replacement succeeds, false if the replacement is not supported.</returns>
        public virtual bool TryReplaceValue(object newValue)
        {
            // The default reports replacement as unsupported.
            return false;
        }
    }

    /// <summary>
    /// A PropertyExpression that contains a literal value.
    /// </summary>
    public class ValueExpression : PropertyExpression
    {
        public object Value { get; set; }
        
        /// <summary>
        /// IsValueUnset compares by reference against this private instance, so no ordinary value,
        /// null included, counts as unset.
        /// </summary>
        static readonly object _unsetValue = new object();

        /// <summary>
        /// ValueExpression constructor.
        /// </summary>
        /// <param name="value"></param>
        public ValueExpression(object value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Determines whether the value is set.
        /// </summary>
        public bool IsValueUnset { get { return object.ReferenceEquals(this.Value, _unsetValue); } }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Suppress this until we have a way of notifying the user.")]
        public override void UpdateProxiedEntry(XamlElement owner, ProxiedElementEntry entry, PropertyIdentifier property, bool isNew)
        {
            try
            {
                // Failures are swallowed, so a value the live object rejects leaves Value
                // unchanged and nothing is reported.
                owner.ProxiedObjectManager.PushPropertyToEntry(entry, new PropertyPushInfo
                {
                    Property = property,
                    FavorDependencyProperty = true,
                    Value = this.Value
                });
            }
            catch (System.Exception) { }
        }

        public override object GetXamlWritableValue(XamlGeneratingHints hints)
        {
            return Value;
        }

        public override object CurrentValue
        {
            get { return this.Value; }
        }
    }

    /// <summary>
    /// A PropertyExpression that contains an expression which references another model.
    /// </summary>
    public class ModelExpression : PropertyExpression
    {
        public XamlElement Model { get; set; }

        /// <summary>
        /// ModelExpression constructor.
        /// </summary>
        /// <param name="model"></param>
        public ModelExpression(XamlElement model)
        {
            this.Model = model;
        }

        public override void UpdateProxiedEntry(XamlElement owner, ProxiedElementEntry entry, PropertyIdentifier property, bool isNew)
        {
            bool setPropertyYet = false;
            // Only on first push: a read-only or collection property may already hold an instance
            // on the live object. That instance is adopted as a proxied object of Model instead of
            // a new value being assigned. It must match Model's type and not already be proxied.
            if (isNew)
            {
                // Special check for forward refernces:
                object cpo = property.GetPropertyObject(this.Model.OwningXamlElement.ReflectedType, false);
                PropertyInfo p = cpo as PropertyInfo;
                if (p != null)
                {
                    if (!p.CanWrite || TypeHelpers.IsCollectionType(p.PropertyType))
                    {
                        object backingValue = XamlElement.ExistingValue(cpo, entry.ProxiedElement);
                        if (backingValue != null)
                        { 
                            if (this.Model.ReflectedType.IsInstanceOfType(backingValue) &&
                          !this.Model.ProxiedObjects.Contains(backingValue))
                            {
                                // Passing entry.Id gives the adopted object the same id as the
                                // owner's entry, which the later GetProxiedEntryById(entry.Id)
                                // lookups depend on.
                                this.Model.AddProxiedObject(backingValue, false, entry.Id);
                                setPropertyYet = true;
                            }
                        }
                    }
                }
            }
            if (!setPropertyYet)
            {
                // Otherwise the property is set to Model's editing element for the same entry id.
                owner.ProxiedObjectManager.PushPropertyToEntry(entry, new PropertyPushInfo
                {
                    Property = property,
                    Value = this.Model.GetProxiedEntryById(entry.Id, true).EditingElement,
                    FavorDependencyProperty = false,
                });
            }
        }

        public override object GetXamlWritableValue(XamlGeneratingHints hints)
        {
            // Both the writable value and CurrentValue are the referenced XamlElement itself, not
            // its live object.
            return Model;
        }

        public override object CurrentValue
        {
            get { return this.Model; }
        }
    }
}
