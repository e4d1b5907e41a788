#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace NationalInstruments.Design.UI.WebForms
{
    // Wrapper for ASP.NET's UrlEditor.
    internal class UrlPropertyEditor : System.Web.UI.Design.UrlEditor
    {}
}
#pragma warning restore 1591
