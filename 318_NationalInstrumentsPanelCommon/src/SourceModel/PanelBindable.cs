using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A panel control as the diagram binds to it (<see cref="IPanelBindable"/>): its bindable properties (as the
    /// panel's <see cref="IPropertyBindingInfoService"/> gives them), its bindings (the <see cref="BindingExpression"/>s
    /// set on its properties) and its name and direction. The plain bindable keeps its data on the control itself; the
    /// bindables of panels that keep it in data items derive from it.
    /// </summary>
    [StableApi]
    public class PanelBindable : IPanelBindable
    {
        /// <summary>The indentation of each named control a control stands in.</summary>
        private const string Indentation = "    ";

        /// <summary>
        /// Initializes a new instance for a control.
        /// </summary>
        /// <param name="control">The control.</param>
        public PanelBindable(UIModel control)
        {
            Element = control;
        }

        /// <inheritdoc />
        public Element Element { get; set; }

        /// <inheritdoc />
        public UIModel Control => Element as UIModel;

        /// <summary>
        /// Gets whether another bindable stands for the same element: the panel's binding info service makes a new
        /// bindable each time a control is asked for one, and the binding managers find a control's bindings by this.
        /// </summary>
        /// <param name="obj">The other bindable.</param>
        /// <returns>Whether both stand for the same element.</returns>
        public override bool Equals(object obj) => obj is IPanelBindable other && ReferenceEquals(other.Element, Element);

        /// <inheritdoc />
        public override int GetHashCode() => Element?.GetHashCode() ?? 0;

        /// <inheritdoc />
        public string Name
        {
            get => (Control as IPanelControlModel)?.Name ?? Control?.ImmediateValueOrDefault<string>(UIModel.BaseNameSymbol);
            set
            {
                if (Control is IPanelControlModel panelControl)
                {
                    panelControl.Name = value;
                }
            }
        }

        /// <inheritdoc />
        public string IndentedControlName
        {
            get
            {
                // One indentation for each named control from this one up to its panel.
                var builder = new StringBuilder();
                for (var owner = Control; owner is IPanelControlModel panelControl; owner = owner.Owner as UIModel)
                {
                    if (!string.IsNullOrWhiteSpace(panelControl.Name))
                    {
                        builder.Append(Indentation);
                    }
                }
                return builder.Append(Name).ToString();
            }
        }

        /// <inheritdoc />
        public PropertySymbol DefaultBindableProperty => SafeQueryPropertyBindingInfoService(Control)?.DefaultBindableProperty(Control);

        /// <inheritdoc />
        public IEnumerable<PropertySymbol> BindablePropertyList =>
            SafeQueryPropertyBindingInfoService(Control)?.BindableProperties(Control) ?? Enumerable.Empty<PropertySymbol>();

        /// <inheritdoc />
        public virtual Directionality Directionality
        {
            get => (Control as IDirectionalControl)?.Directionality ?? Directionality.Unknown;
            set
            {
                if (Control is IDirectionalControl directionalControl)
                {
                    directionalControl.Directionality = value;
                }
            }
        }

        /// <summary>
        /// Gets the panel's binding information service for a control: none for a control of no panel with services.
        /// </summary>
        /// <param name="model">The control.</param>
        /// <returns>The service, or null.</returns>
        public static IPropertyBindingInfoService SafeQueryPropertyBindingInfoService(UIModel model)
        {
            return model?.QueryService<IPropertyBindingInfoService>().FirstOrDefault();
        }

        /// <inheritdoc />
        public void RemoveElement()
        {
            Element.Owner?.RemoveComponent(Element);
        }

        /// <inheritdoc />
        public object GetPropertyValue(PropertySymbol propertySymbol)
        {
            return Control.TryGetValue(propertySymbol, out var value) ? value : Control.DefaultValue(propertySymbol);
        }

        /// <inheritdoc />
        public Type GetPropertyType(PropertySymbol propertySymbol)
        {
            return Control.GetPropertyType(propertySymbol);
        }

        /// <inheritdoc />
        public ValriTor GetPropertyDataType(PropertySymbol propertySymbol)
        {
            // The control's moderator may bind the property with another type than its own.
            var moderator = (Control as IProvidePropertyBindingBehavior)?.CreateModerator();
            var preferredBehavior = moderator?.GetPreferredBehavior(propertySymbol.Name);
            return preferredBehavior != null ? preferredBehavior.DataType : GetPropertyType(propertySymbol).TypeToValriTor();
        }

        /// <inheritdoc />
        public PropertySymbol GetPropertyIdentifierFromString(string propertyName)
        {
            return Element.AllProperties.FirstOrDefault(symbol => symbol.Name == propertyName);
        }

        /// <inheritdoc />
        public void SetBinding(PropertySymbol identifier, BindingExpression bindingExpression)
        {
            Control.SetPropertyExpression(identifier, bindingExpression);
        }

        /// <inheritdoc />
        public void RemoveBinding(PropertySymbol identifier)
        {
            if (Control.GetPropertyExpression(identifier) is BindingExpression)
            {
                Control.ClearProperty(identifier);
            }
        }

        /// <inheritdoc />
        public virtual void RemoveBindings()
        {
            foreach (var symbol in BoundProperties().ToList())
            {
                Control.ClearProperty(symbol);
            }
        }

        /// <inheritdoc />
        public virtual void RemoveBindings(Element mergeLocation)
        {
            // The plain bindable's bindings stand on the control itself, wherever it is merged.
            RemoveBindings();
        }

        /// <inheritdoc />
        public virtual void TransferBinding(UIModel newElement)
        {
            // Each binding goes to the same property of the new control, where it has it.
            foreach (var symbol in BoundProperties().ToList())
            {
                if (newElement.AllProperties.Contains(symbol))
                {
                    newElement.SetPropertyExpression(symbol, Control.GetPropertyExpression(symbol));
                }
            }
        }

        /// <inheritdoc />
        public virtual bool HasNonDefaultValue(PropertySymbol propertySymbol)
        {
            return Control.IsSet(propertySymbol) && !Equals(GetPropertyValue(propertySymbol), Control.DefaultValue(propertySymbol));
        }

        /// <inheritdoc />
        public virtual void Replace(Element newElement)
        {
            TransferBinding((UIModel)newElement);
        }

        /// <inheritdoc />
        public virtual IDefaultValueProvider GetDefaultValueProvider()
        {
            // The plain control keeps no default value apart from its value.
            return null;
        }

        /// <inheritdoc />
        public virtual IBufferSizeProvider GetBufferSizeProvider()
        {
            return null;
        }

        /// <inheritdoc />
        public virtual IBooleanMechanicalActionProvider GetBooleanMechanicalActionProvider()
        {
            return Control is IBooleanModel booleanModel ? new BooleanMechanicalActionProvider(booleanModel) : null;
        }

        /// <inheritdoc />
        public virtual void RegisterForChanges(PropertySymbol propertySymbol, IModelObserver observer)
        {
            Control.TransactionManager?.NotificationManager.AddObserver(Control, observer);
        }

        /// <inheritdoc />
        public virtual void UpdateSelectorType(PropertySymbol propertySymbol, ValriTor type)
        {
            // The plain control holds its selector's type itself: nothing bound to change.
        }

        /// <inheritdoc />
        public virtual void UpdateEnumSelectorType(PropertySymbol propertySymbol, ValriTor oldType, ValriTor newType)
        {
            // The plain control holds its enum's type itself: nothing bound to change.
        }

        /// <inheritdoc />
        public virtual bool TryGetDefaultName(out string defaultName)
        {
            defaultName = null;
            return false;
        }

        /// <inheritdoc />
        public virtual void TrySetDefaultName(string defaultName)
        {
            // No default name is kept apart from the control's name.
        }

        /// <inheritdoc />
        public virtual void UpdateDataTypeOfProperty(PropertySymbol propertySymbol, ValriTor type)
        {
            // No data is bound apart from the control: its type is the control's.
        }

        /// <inheritdoc />
        public virtual void SetOwnedDataType(PropertySymbol propertySymbol, ValriTor type)
        {
            // No data is bound apart from the control: its type is the control's.
        }

        /// <inheritdoc />
        public virtual bool GetAdaptToDiagramType(PropertySymbol propertySymbol)
        {
            return false;
        }

        /// <inheritdoc />
        public virtual void SetAdaptToDiagramTypeOnRoot(bool shouldAdapt)
        {
            // No data is bound apart from the control to adapt.
        }

        /// <inheritdoc />
        public virtual bool HasDefaultPropertyBinding()
        {
            var defaultProperty = DefaultBindableProperty;
            return defaultProperty != null && Control.GetPropertyExpression(defaultProperty) is BindingExpression;
        }

        private IEnumerable<PropertySymbol> BoundProperties()
        {
            return Control.AllPropertyExpressions.Where(pair => pair.Value is BindingExpression).Select(pair => pair.Key);
        }
    }
}
