/*
 * Turns the settings held by the inherited error-data descriptor into an XY error-data mode
 * object. CreateDescriptor yields a fresh XY descriptor for a requested mode type. CreateMode
 * picks an XYErrorDataMode factory from ModeType and IsSymmetric. It passes either the single
 * symmetric offset or the separate high and low offsets. A mode type other than None, Constant or
 * Percent yields null.
 */
using System;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Represents the XY error data mode descriptor.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    #pragma warning disable 1591 // whitelist:public and transitively visible members with no single tag on class at transitive level
    [System.Security.Permissions.StrongNameIdentityPermissionAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [Serializable]
    public class XYErrorDataModeDescriptor : ErrorDataModeDescriptor
    {
        /// <summary>
        /// Initializes a new instance of the XYErrorDataModeDescriptor class.
        /// </summary>
        /// <param name="modeType">Specifies the mode type of the XYErrorDataModeDescriptor.</param>
        public XYErrorDataModeDescriptor(ErrorDataModeType modeType)
            :base(modeType)
        {
        }

        /// <summary>
        /// As an override, this lets code holding only the base type obtain an XY descriptor for
        /// any mode type; the new instance is built from the type alone.
        /// </summary>
        public override ErrorDataModeDescriptor CreateDescriptor(ErrorDataModeType modeType)
        {
            return new XYErrorDataModeDescriptor(modeType);
        }

        /// <summary>
        /// The offsets and the symmetry flag are read from the inherited properties at call time,
        /// so set them before calling.
        /// </summary>
        public override IServiceProvider CreateMode()
        {   
            // Stays null when ModeType matches none of the cases below.
            XYErrorDataMode xyerrorDataMode=null;
            switch(ModeType)
            {
                case ErrorDataModeType.None:
                    xyerrorDataMode = XYErrorDataMode.CreateNoneMode();
                    break;
                case ErrorDataModeType.Constant:
                    // When symmetric, only SymmetricOffset is passed; otherwise HighOffset and
                    // LowOffset are passed in that order.
                    if(IsSymmetric)
                    {
                        xyerrorDataMode = XYErrorDataMode.CreateConstantErrorMode(SymmetricOffset);
                    }
                    else
                    {
                        xyerrorDataMode = XYErrorDataMode.CreateConstantErrorMode(HighOffset,LowOffset);
                    }
                    break;
                // Same symmetric-versus-split choice as Constant, but the offsets go to the
                // percent factory.
                case ErrorDataModeType.Percent:
                    if(IsSymmetric)
                    {
                        xyerrorDataMode = XYErrorDataMode.CreatePercentErrorMode(SymmetricOffset);
                    }
                    else
                    {
                        xyerrorDataMode = XYErrorDataMode.CreatePercentErrorMode(HighOffset,LowOffset);
                    }
                    break;
                // Any other mode type falls through, so null is returned.
                default:
                    break;
            }
            return xyerrorDataMode;                
        }           
    }
    #pragma warning restore 1591 // whitelist:public and transitively visible members with no single tag on class at transitive level
}
