using System;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The base class for refnum literal factories.
    /// </summary>
    public abstract class RefnumLiteralFactory : LiteralFactory
    {
        /// <summary>
        /// Adds a literal creator for the specified enum class and with the specified namespace.
        /// </summary>
        protected void AddRefnum(string namespaceName, string className, LiteralCreator literalCreator)
        {
            // The namespace and class name are captured in the predicate, so a literal is offered
            // only for a UDR refnum type of that namespace and class.
            var predicate = new Predicate<ICreateLiteralContext>(context =>
                RefnumAttributes.IsOfUdrNamespaceAndUdrClass(context.Type, namespaceName, className));

            AddPredicate(predicate, literalCreator);
        }

        /// <summary>
        /// Adds a literal creator for the specified namespace.
        /// </summary>
        protected void AddRefnum(string namespaceName, LiteralCreator literalCreator)
        {
            // This form matches any class in the namespace, so it covers more types than the
            // namespace-and-class form above.
            var predicate = new Predicate<ICreateLiteralContext>(context =>
                RefnumAttributes.IsOfUdrNamespace(context.Type, namespaceName));

            AddPredicate(predicate, literalCreator);
        }

        /// <summary>
        /// Creates a native <see cref="IONameConstant"/> with the <see cref="IONameConstantBehavior"/>.
        /// </summary>
        protected static IONameConstant CreateIONameConstant(ICreateLiteralContext context)
        {
            var literal = IONameConstant.Create(ElementCreateInfo.ForNew);

            var behavior = IONameConstantBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(behavior);

            // Copy all IO InstanceDataEntryModel
            if (context.QueryService<NationalInstruments.PanelCommon.SourceModel.IControlModel>().FirstOrDefault() is Element controlReference)
            {
                foreach (var instanceDataEntryModel in controlReference.Components.OfType<InstanceDataEntryModel>())
                {
                    literal.AddInstanceDataEntryModel(instanceDataEntryModel.Key, instanceDataEntryModel.Value);
                }

                // Copy entry properties of InstanceDataEntryModel
                var nameProperty = context.QueryService<INameElement>().FirstOrDefault();
                if (nameProperty != null)
                {
                    literal.AllowUndefinedValues = nameProperty.AllowUndefinedValues;
                    literal.MultipleSelectionMode = nameProperty.MultipleSelectionMode;
                    literal.ShowType = nameProperty.ShowType;
                }
            }

            // Specify the default size
            literal.Width = 120f;
            // Height is set after ShowType has been copied, because a literal that shows its type
            // needs double height (30 instead of 15).
            literal.Height = (literal.ShowType) ? 30f : 15f;

            return literal;
        }
    }
}
