using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Written new: the slide views import the copyright year and nothing in the tree exported one. The year is the
    /// current one, as the interface's "current post copyright year" says.
    /// </summary>
    [Export(typeof(IGetCopyrightYear))]
    public class CurrentCopyrightYear : IGetCopyrightYear
    {
        public string CopyrightYear
        {
            get { return DateTime.Now.Year.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
