using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A tunnel with one terminal outside its structure and one inside, on the structure's nested diagram (a loop's
    /// tunnel, its shift registers' right side, an in-place element's tunnel).
    /// Written new: declared in no part of this generation; the members are the ones the VI model's tunnels (351, 381)
    /// use.
    /// </summary>
    public class SimpleTunnel : Tunnel
    {
        /// <summary>Initializes a new instance with its primary outside and inside terminals ("o0" and "i0").</summary>
        public SimpleTunnel()
        {
            MakePrimaryOuterTerminal(null);
            MakePrimaryInnerTerminal(null);
        }

        /// <summary>Gets the primary terminal inside the structure, or null.</summary>
        public BorderNodeTerminal InnerTerminal => PrimaryInnerTerminals.FirstOrDefault();

        /// <summary>Gets the simple structure that holds the tunnel, or null.</summary>
        public SimpleStructure SimpleStructure => Owner as SimpleStructure;

        /// <summary>Checks that the tunnel has one outside and one inside terminal, each primary.</summary>
        /// <param name="context">The validation context.</param>
        /// <returns>Whether the model is valid.</returns>
        public override bool CheckModel(ValidationContext context)
        {
            bool valid = context.Assert(OuterTerminals.Count() == 1 && InnerTerminals.Any(), "invalid terminal count");
            valid &= context.Assert(PrimaryOuterTerminal != null && PrimaryInnerTerminals.Count() == 1, "invalid primary terminal count");
            return base.CheckModel(context) && valid;
        }
    }
}
