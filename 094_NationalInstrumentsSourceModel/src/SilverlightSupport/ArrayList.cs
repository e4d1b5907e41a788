using System.Collections.Generic;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
    /// <summary>
    /// Encapsulates a System.Collections.Generic.List<object> for use as an ArrayList.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class ArrayList : List<object>
    {
    }
}
