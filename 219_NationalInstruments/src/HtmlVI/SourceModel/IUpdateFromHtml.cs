using System.Collections.Generic;


namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Defines properties that a type may support that are unknown by LabVIEW for updating its attributes with extra Html serialized properties
    /// </summary>
    public interface IUpdateFromHtml
    {
        /// <summary>
        /// Updates the element from an attribute received from the Html.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">The value.</param>
        void UpdateFromHtmlAttribute(string name, string value);

        /// <summary>
        /// Gets or sets the dictionary used to store unknown attributes that come from the Html via a JSON message.
        /// </summary>
        IDictionary<string, string> Extras { get; set; }
    }
}
