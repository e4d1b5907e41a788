/*
 * Registers with a web control configuration the runtime assemblies that page compilation needs:
 * the ones holding ComponentBase, IControlBase and the web ControlBase. The private constructor
 * keeps the class from being instantiated, so it is used only through its static method.
 */
using NationalInstruments.Internal.Design.WebForms;
using NationalInstruments.UI.WebForms;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal.Design.WebForms;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    internal sealed class UIWebControlConfiguration
    {
        private UIWebControlConfiguration()
        {
        }

        public static void AddWebFormsCompilationAssemblies(NationalInstruments.Internal.Design.WebForms.WebControlConfiguration controlConfig)
        {
            // A null configuration is ignored, so nothing is registered and no exception is
            // thrown.
            if (controlConfig != null)
            {
                // for reference to core runtime assembly
                controlConfig.AddCompilationAssembly(typeof(NationalInstruments.ComponentBase).Assembly);

                // for reference to UI runtime assembly
                controlConfig.AddCompilationAssembly(typeof(NationalInstruments.UI.IControlBase).Assembly);

                // for reference to UI.WebForms runtime assembly
                controlConfig.AddCompilationAssembly(typeof(NationalInstruments.UI.WebForms.ControlBase).Assembly);
            }
        }

    }
}
