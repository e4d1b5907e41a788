/*
 * Designer for the browser dialog component that overrides the obsolete OnSetComponentDefaults
 * with an empty body.
 */
using System;
using System.ComponentModel.Design;

#pragma warning disable 436 /* Type conflicts with imported type */

namespace NationalInstruments.NetworkVariable.Internal.Design.WindowsForms
{
    internal class NetworkVariableBrowserDialogDesigner : ComponentDesigner
    {
        [Obsolete]
        public override void OnSetComponentDefaults()
        { }
    }
}
