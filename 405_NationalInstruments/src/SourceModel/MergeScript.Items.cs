using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new (351's clipboard converters look at each item of a pasted script): the script's items read back as
    // their XML text, the form MergeScriptBuilder takes them in (MergeItemInfo).
    public partial class MergeScript
    {
        /// <summary>Gets the items of the script (the elements its root holds), each as its XML text.</summary>
        public IEnumerable<MergeItemInfo> MergeItems => Root.Elements().Select(element => new MergeItemInfo(element.ToString()));
    }
}
