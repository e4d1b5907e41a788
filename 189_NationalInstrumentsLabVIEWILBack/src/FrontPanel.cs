namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    /// <summary>
    /// FrontPanel is the object that denotes the xaml of a VI.
    /// </summary>
    public class FrontPanel : Element
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="name">The name.</param>
        /// <param name="xaml">The XAML.</param>
        public FrontPanel(Element parent, string name, string xaml)
            : base(parent, name, null)
        {
            // The xaml may be null or empty; only parent and name are checked.
            Verifier.VerifyArgumentIsNotNull(parent, "parent");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");

            Xaml = xaml;
        }

        /// <summary>
        /// The XAML of this front panel.
        /// </summary>
        internal string Xaml
        {
            get;
            private set;
        }

        /// <summary>
        /// The fully qualified name of this front panel.
        /// </summary>
        public string FullName
        {
            get
            {
                VirtualInstrument vi = Parent as VirtualInstrument;
                // Valid only when the panel's parent is a VirtualInstrument; otherwise the
                // assertion fails.
                LogicException.Assert(vi != null);
                // The class "C", VI "V" and panel "P" give "C.V.P".
                return vi.Class.FullName + "." + vi.Name + "." + Name;
            }
        }
    }
}
