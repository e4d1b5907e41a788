using System.Collections.Generic;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
    /// <summary>
    /// Encapsulates a System.Collections.Generic.Dictionary<object, object> for use as a Hashtable.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class Hashtable : Dictionary<object, object>
    {
    }
}
