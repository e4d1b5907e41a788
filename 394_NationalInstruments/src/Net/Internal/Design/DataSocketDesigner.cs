/*
 * Designer for DataSocket. It adds a "Select URL" verb and clears Url on newly created components.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.Net.Internal.Design
{
    internal class DataSocketDesigner : DataSocketComponentDesigner
    {
        public DataSocketDesigner()
        {
            // The base constructor has already inserted its verb at index 0, so this verb ends up
            // first and "Server Manager ..." second.
            Verbs.Insert(0, new DesignerVerb("Select URL", OnSelectUrl));
        }

        /// <summary>
        /// Uses a temporary DataSocket, disposed by the using block, only to show URL selection. A
        /// null or empty result leaves Url unchanged. The value is set through the property
        /// descriptor rather than directly on the component.
        /// </summary>
        private void OnSelectUrl(object sender, EventArgs e)
        {
            using (DataSocket dataSocket = new DataSocket())
            {
                dataSocket.SelectUrl();
                string selectedUrl = dataSocket.Url;
                if ((selectedUrl != null) && (selectedUrl.Length > 0))
                {
                    PropertyDescriptor property = TypeDescriptor.GetProperties(Component)["Url"];
                    if (property != null)
                    {
                        property.SetValue(Component, selectedUrl);
                    }
                }
            }
        }

        protected override void InitializeNewComponentCore(System.Collections.IDictionary defaultValues)
        {
            base.InitializeNewComponentCore(defaultValues);

            if (Component is DataSocket)
            {
                DataSocket dataSocket = (DataSocket)Component;
                // Runs only for newly created components, so a freshly dropped DataSocket starts
                // with an empty Url.
                dataSocket.Url = string.Empty;
            }
        }
    }
}
