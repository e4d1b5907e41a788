using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;


namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Handles the javascript function calls raised by the guided help API and
    /// performs the matching action in the editor.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(GuidedHelpJavascriptEngine))]
    public class GuidedHelpJavascriptEngine : IWeakEventListener, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Shared MEF part, so one engine instance handles every javascript call raised by the
        /// guided help API.
        /// </summary>
        [Import]
        public InternalGuidedHelpAPI ActivityAPI { get; set; }

        /// <summary>
        /// importing the PaletteModel object for use in defining the GoToPalette javascript function
        /// </summary>
        [Import]
        public PaletteModel PaletteModel { get; set; }

        [Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        [Import]
        public NationalInstruments.X3.ClientInterfaces.IClient Client { get; set; }

        /// <summary>
        /// Resolved from the host on every access rather than imported; the cast yields null if the
        /// exported document manager is not a DocumentManager.
        /// </summary>
        public NationalInstruments.Shell.DocumentManager DocumentManager { get { return Host.GetExportedValue<NationalInstruments.SourceModel.Shell.IDocumentManager>() as NationalInstruments.Shell.DocumentManager; } }

        /// <summary>
        /// Called when the imports are satisfied; registers this instance as a listener
        /// for the javascript events of the guided help API.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Registration goes through the weak event manager, so the API does not keep this
            // listener alive by itself.
            GuidedHelpJavascriptEventManager.AddListener(ActivityAPI, this);
        }

        /// <summary>
        ///   Raise an exception when incorrect parameter count for the javascript function sent
        /// </summary>
        /// <param name="functionName">The name of the javascript function.</param>
        private void RaiseJavascriptFunctionException(string functionName)
        {
            // Thrown rather than returned, so the caller stops before indexing parameters that are
            // not there.
            throw new System.ArgumentException("ActivityJavascriptFunction(): Incorrect Parameter Count for " + functionName);
        }

        ///<summary>
        ///Receives the weak event raised for a javascript function call. The first parameter is the
        ///function name; "ShowPaletteItem" scrolls the palette to the block group given as second parameter.
        ///</summary>
        ///<param name="managerType">The type of the event manager that raised the event.</param>
        ///<param name="weakSender">The sender of the event.</param>
        ///<param name="weakEvent">The event arguments holding the function name and its parameters.</param>
        public bool ReceiveWeakEvent(System.Type managerType, object weakSender, System.EventArgs weakEvent)
        {
            // Events from any other manager are ignored but still reported as handled, since the
            // method returns true on every path.
            if (managerType == typeof(GuidedHelpJavascriptEventManager))
            {
                var paramList = ((GuidedHelpJavascriptEventArgs)weakEvent).Parameters;
                // Parameter zero is the function name; any further entries are its arguments.
                switch(paramList.Count)
                {
                    case 0:
                        // An empty list carries no function name, so there is nothing to dispatch.
                        throw new System.ArgumentException("No parameters for ActivityJavascriptFunction");
                    default: 
                        var function = paramList[0];
                        switch (function)
                        {
                            case "ShowPaletteItem":
                                // if "ShowPaletteItem" javascript function is called, scroll to the passed in palette block group name and display
                                // it to the user for their acknowledgement of the palette block ability. If a dialog is shown, do not perform the javascript action
                                if ((Application.Current.MainWindow as IHaveGlassSheet).IsGlassShown)
                                {
                                    // While the glass sheet is shown, the palette action is
                                    // skipped and the user sees an error instead; the parameter
                                    // count is not checked in this case.
                                    MessageDialog.ShowError(Localization.MessagesWarningsErrors.ActivityActionPopupOpenError);
                                }
                                else
                                {
                                    // ShowPaletteItem takes exactly one argument, the block group
                                    // name, so the list must hold two entries.
                                    if (paramList.Count != 2)
                                    {
                                        RaiseJavascriptFunctionException(function);
                                    }
                                    // Reached only with exactly two entries, because the exception
                                    // above ends the call otherwise.
                                    PaletteModel.OnGoToPaletteEvent(paramList[1]);   
                                }
                                break;

                            // Unknown function names are ignored without error.
                            default: // no error currently defined
                                break;
                        }
                        break;
                }
            }
            return true;
        }        
    }
}
