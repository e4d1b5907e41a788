using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Extensions related to the data pane.
    /// </summary>
    public static class DataPaneEnvoyExtensions
    {
        #region Private

        /// <summary>
        /// Copy element to string.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <param name="cookies">Cookies.</param>
        /// <returns>String.</returns>
        private static string CopyElementToString(Element element, out List<object> cookies)
        {
            return CopyElementsToString(new List<Element> { element }, out cookies);
        }

        /// <summary>
        /// Copies a collection of elements.
        /// </summary>
        /// <param name="elements">Elements.</param>
        /// <param name="cookies">Cookies.</param>
        /// <returns>String.</returns>
        private static string CopyElementsToString(IEnumerable<Element> elements, out List<object> cookies)
        {
            var copy = new ElementSelection();
            copy.SelectedElements.AddRange(elements);
            // This takes the host from the first element, so it needs at least one element;
            // callers here always pass exactly one.
            var mergeScript = copy.CopyMergeScript(elements.FirstOrDefault().Host, false);
            // The cast assumes the selection keeps its cookies as a List of object.
            cookies = (List<object>)copy.Cookies;
            return mergeScript;
        }

        #endregion

        #region Internal

        /// <summary>
        /// This method creates an element used to create a data pane item.
        /// </summary>
        /// <param name="dataItem">Data item.</param>
        /// <param name="purpose">Purpose.</param>
        /// <param name="cookies">Cookies.</param>
        /// <returns>String.</returns>
        internal static string GetMergeScriptForDataItem(this Envoy dataItem, MergeScriptPurpose purpose, out List<object> cookies)
        {
            // Cookies are set to null first so the out parameter has a value on every return path.
            cookies = null;
            var dataItemAccessor = dataItem.QueryService<IDataPaneItemAccessor>().FirstOrDefault();
            if (dataItemAccessor != null)
            {
                var dataElement = dataItemAccessor.DataElement;

                // create a scratch vi and a constant or control
                var vi = ScratchVIHelper.CreateScratchVI(dataItem.Host);

                Element element;
                switch (purpose)
                {
                    case MergeScriptPurpose.Constant:
                        element = vi.CreateConstant(dataElement);
                        break;
                    case MergeScriptPurpose.Control:
                        var pane = dataItem.Host.GetSharedExportedValueOrDefault<IDataPaneProvider>();
                        // If no data pane provider is exported, the name is null and the control
                        // keeps its default name.
                        var displayName = pane?.GetDisplayName(dataItem);
                        element = vi.CreateControl(dataElement, displayName);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(purpose));
                }

                // serialize the element to a mergeScript
                var mergeScript = string.Empty;
                List<object> cookiesInternal = null;
                if (element != null)
                {
                    mergeScript = CopyElementToString(element, out cookiesInternal);
                }

                cookies = cookiesInternal;
                return mergeScript;
            }

            return null;
        }

        #endregion
    }
}
