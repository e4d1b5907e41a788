using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

using NationalInstruments.Net;

namespace NationalInstruments.Design.Net
{
    /// <summary>
    /// Provides a custom creation designer for <see cref="DataSocket"/> components
    /// that let's you prompt the user for a URL through the context menu.
    /// </summary>
    internal class DataSocketDesigner : DataSocketComponentDesigner
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataSocketDesigner"/> class.
        /// </summary>
        public DataSocketDesigner()
        {
            // Inserting at index 0 puts Select URL first in the context menu, ahead of any
            // inherited verbs.
            Verbs.Insert(0, new System.ComponentModel.Design.DesignerVerb("Select URL", new EventHandler(OnSelectUrl)));
        }

        /// <summary>
        /// Called when the select url menuitem is selected.
        /// </summary>
        /// <param name="sender">The object that sent the message.</param>
        /// <param name="e">The parameters of the event.</param>
        private void OnSelectUrl(object sender, EventArgs e)
        {
            // A temporary DataSocket is used only to run the URL picker, so the designed component
            // is not touched until a URL is chosen.
            using (DataSocket dataSocket = new DataSocket())
            {
                dataSocket.SelectUrl();
                string url = dataSocket.Url;
                // A null or empty result, such as when the picker is cancelled, leaves the
                // component's URL as it was.
                if (url != null && url.Length > 0)
                {
                    // Explicitly set the URL property rather than assigning the component 
                    // field to ensure the property system is informed of the change.
                    PropertyDescriptor descriptor = TypeDescriptor.GetProperties(Component)["Url"];
                    // If the component exposes no Url property, the chosen URL is dropped without
                    // any error.
                    if (descriptor != null)
                    {
                        descriptor.SetValue(Component, url);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the specified component with default values. 
        /// </summary>
        /// <param name="defaultValues">An <see cref="IDictionary"/> containing name/value pairs on
        /// which to initialize the component.</param>
        protected override void  InitializeNewComponentCore(IDictionary defaultValues)
        {
            // The base initialization runs first, so the empty URL set below is not overwritten by
            // base defaults.
            base.InitializeNewComponentCore(defaultValues);

            DataSocket dataSocket = Component as DataSocket;

            if (dataSocket != null)
            {
                // For every new instance of DataSocket set the URL property to non-null to prevent the DataSocket Server
                // from raising an event before the DataSocket is initialized by the designer.
                dataSocket.Url = String.Empty;
            }
        }
    }
}
