using System;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Factory class that creates refnum controls such as the IO Name control.
    /// </summary>
    public abstract class RefnumControlFactory : ControlFactory
    {
        /// <summary>
        /// Minimum and initial height of the IO Name control when its type row is shown; twice the
        /// height used when the type is hidden.
        /// </summary>
        protected const float IONameControlMinHeightWhenTypeShown = 48;
        protected const float IONameControlMinHeightWhenTypeHidden = 24;

        /// <summary>
        /// Add a refnum type to the factory.
        /// </summary>
        /// <param name="namespaceName">The name of the namespace for the refnum type.</param>
        /// <param name="className">The name of the class for the refnum type.</param>
        /// <param name="baseName">The base name to use for the control.</param>
        /// <param name="controlCreator">The control creator.</param>
        /// <param name="controlConfigurator">The control configurator.</param>
        protected void AddRefnum(string namespaceName, string className, string baseName, ControlCreator controlCreator, ControlConfigurator controlConfigurator)
        {
            // The predicate matches only types whose refnum namespace and class both equal the
            // given names, so each call maps one specific refnum type.
            var refnumUdrTypePredicate = new Predicate<ICreateControlContext>(context => RefnumAttributes.IsOfUdrNamespaceAndUdrClass(context.Type, namespaceName, className));
            AddPredicateMapping(refnumUdrTypePredicate, baseName, controlCreator, controlConfigurator);
        }

        /// <summary>
        /// Add all refnum types within a particular namespace.
        /// </summary>
        /// <param name="namespaceName">The namespace of the refnum  to add.</param>
        /// <param name="baseName">The base name to use for the control.</param>
        /// <param name="controlCreator">The control creator.</param>
        /// <param name="controlConfigurator">The control configurator.</param>
        protected void AddRefnum(string namespaceName, string baseName, ControlCreator controlCreator, ControlConfigurator controlConfigurator)
        {
            // Matches any type in the namespace whatever its class, so it covers more types than
            // the namespace-and-class overload; mappings for specific classes should be kept
            // distinct from this catch-all.
            var refnumUdrTypePredicate = new Predicate<ICreateControlContext>(context => RefnumAttributes.IsOfUdrNamespace(context.Type, namespaceName));
            AddPredicateMapping(refnumUdrTypePredicate, baseName, controlCreator, controlConfigurator);
        }

        /// <summary>
        /// Configure the refnum IO Name control.
        /// </summary>
        /// <param name="context">createControlContext</param>
        /// <param name="controlModel">refnum IO Name control</param>
        protected virtual void ConfigureGenericNameControl(ICreateControlContext context, UIModel controlModel)
        {
            // Configuration runs only for an IO Name control whose type carries both the namespace
            // and the class attribute; any other model or type is left untouched.
            if (controlModel is IONameControlModel ioNameControlModel && context.Type.HasRefnumUdrNamespaceAttribute() && context.Type.HasRefnumUdrClassAttribute())
            {
                // Fixed starting width; only the height below depends on whether the type is
                // shown.
                ioNameControlModel.Width = 136;
                ioNameControlModel.DataType = context.Type;
                ioNameControlModel.UdrNamespace = context.Type.GetRefnumUdrNamespace();
                ioNameControlModel.UdrClass = context.Type.GetRefnumUdrClass();

                // When an existing control model with a name element is available, its
                // undefined-value, selection and show-type settings are copied so the new control
                // matches it; otherwise the new control's own defaults stay.
                if (context.QueryService<IControlModel>().FirstOrDefault() is INameElement controlModelNameElement)
                {
                    ioNameControlModel.AllowUndefinedValues = controlModelNameElement.AllowUndefinedValues;
                    ioNameControlModel.MultipleSelectionMode = controlModelNameElement.MultipleSelectionMode;
                    ioNameControlModel.ShowType = controlModelNameElement.ShowType;
                }

                // Height and MinHeight must be set after ShowType is copied, because the copied
                // value decides which height applies: 48 with the type shown, 24 without.
                if (ioNameControlModel.ShowType)
                {
                    ioNameControlModel.Height = IONameControlMinHeightWhenTypeShown;
                    ioNameControlModel.MinHeight = IONameControlMinHeightWhenTypeShown;
                }
                else
                {
                    ioNameControlModel.Height = IONameControlMinHeightWhenTypeHidden;
                    ioNameControlModel.MinHeight = IONameControlMinHeightWhenTypeHidden;
                }
            }
        }
    }
}
