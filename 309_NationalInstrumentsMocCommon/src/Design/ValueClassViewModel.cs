using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using Resources = NationalInstruments.MocCommon.Resources;
using NationalInstruments.Restricted;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Change this class to alter the default behavior of a 
    /// value class control on the user interface.
    /// </summary>
    public class ValueClassViewModel : PanelControlViewModel
    {
        /// <summary>Initializes a new instance of the ValueClassViewModel class.</summary>
        public ValueClassViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>Instantiates the view for this view model.</summary>
        /// <returns>Returns the view for this view model.</returns>
        public override object CreateView()
        {
            // A new control is built on every call; the view model keeps no reference to it.
            return new ValueClassControl();
        }

        /// <summary>Gets a collection of arbitrary view selectable classes for this ViewModel.</summary>
        /// <value>The view selectable classes collection.</value>
        public override IEnumerable<Type> SkinTypes
        {
            // No alternative skins are offered for this control.
            get { return Enumerable.Empty<Type>(); }
        }

        /// <summary>Gets a value indicating whether this view is resizable.
        /// For example, the Waveform Graph is resizeable, but the Pixmap is not.</summary>
        /// <value>true if this ViewModel is resizable; false if not.</value>
        public override bool Resizable
        {
            get { return false; }
        }

        /// <summary>Sets a named property value.</summary>
        /// <param name="identifier">The name of the property.</param>
        /// <param name="value">The new value for the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // IsReadOnly is also pushed directly onto the proxied control before the base handles
            // it, so the control reflects the change at once.
            if (identifier.Name == "IsReadOnly")
            {
                ((ValueClassControl)ProxiedElement).IsReadOnly = (bool)value;
            }
            base.SetProperty(identifier, value);
        }

        /// <summary>Gets the foreground resource uri.</summary>
        /// <value>The foreground resource uri.</value>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The foreground image is chosen by directionality, so the resource path ends in
                // that directionality's name.
                var directionality = 
                    (Model as IDirectionalControl).GetValueOrDefault<IDirectionalControl, Directionality>(c => c.Directionality);
                return new ResourceUri(typeof(ValueClassViewModel),
                    String.Format(CultureInfo.InvariantCulture, @"Resources/Class{0}", directionality));
            }
        }

        /// <summary>Gets the context palette contents.</summary>
        /// <returns>An enumeration of palette items for when the ViewModel is in the context palette</returns>
        public override IEnumerable<IPaletteItemViewModel> ContextPaletteElements
        {
            get
            {
                // Element is assumed to be a ValueClassModel; any other element type makes this
                // cast throw.
                ValriTor classType = ((ValueClassModel)Element).ClassType;

                var items = base.ContextPaletteElements;
                // Check that base.ContextPaletteElements does not contain any element.
                // If it is the case, ContextPaletteContentProviderHelper.GetContextPaletteElementsIfAlreadyLoaded
                // can be called to get the value from the type descriptor service.
                if (!items.Any())
                {
                    bool hasHandler;
                    items = ContextPaletteContentProviderHelper.GetContextPaletteElementsIfAlreadyLoaded(this, classType, out hasHandler);
                }

                return items;
            }
        }
    }
}
