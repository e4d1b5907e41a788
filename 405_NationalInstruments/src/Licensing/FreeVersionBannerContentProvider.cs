using System;
using NationalInstruments.Composition;

namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Banner content provider for the free version, which is also shown when unlicensed.
    /// </summary>
    public class FreeVersionBannerContentProvider : EvaluationBannerContentProvider
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host">Composition Host.</param>
        /// <param name="purchaseInformationLink">Link to the purchase information.</param>
        public FreeVersionBannerContentProvider(ICompositionHost host, Uri purchaseInformationLink)
            : base(host, purchaseInformationLink)
        {
        }

        /// <summary>
        /// Always shows the banner when unlicensed.
        /// </summary>
        protected override bool ShowWhenUnlicensed
        {
            // Forces the banner when no license is present, unlike the evaluation base.
            get { return true; }
        }
    }
}
