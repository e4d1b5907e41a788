/*
 * Base factory for ISimpleControl types: subclasses set the descriptive properties, and
 * CreateControl builds a T through the imported composition host, passing an init object first
 * when both sides support it.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;

namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    public class SimpleControlType<T> : ISimpleControlType where T : class, ISimpleControl, new()
    {
        protected SimpleControlType() { }

        [Import]
        public ICompositionHost Host { get; set; }

        public string Name { get; set; }

        public string ContextHelpKey { get; set; }

        public string SelectorImagePath { get; set; }

        public double Weight { get; set; }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public ISimpleControl CreateControl()
        {
            T control = Host.CreateInstance<T>();
            // Runs only if the subclass implements IProvideInitObject and the new control
            // implements IAcceptInitObject; otherwise the control is returned without that call.
            if(this is IProvideInitObject && control is IAcceptInitObject)
            {
                ((IAcceptInitObject)control).Initialize(((IProvideInitObject)this).InitObject);
            }
            return control as ISimpleControl;
        }
    }
}
