/*
 * Adds default traits to each buffer passing through this pipeline step, skipping any default the
 * buffer already carries in an equivalent form. It returns the same buffer instance it was given.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Controls.Data;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class DefaultTraitsStep : SimpleStep<IBuffer>
    {
        public DefaultTraitsStep(IReadOnlyCollection<Trait> traits) : base(1)
        {
            _traits = traits;
        }

        protected override object Process(IBuffer input)
        {
            if (_traits.Count > 0)
            {
                var traitQuery = new TraitQueryOptions();
                foreach (var trait in _traits)
                {
                    traitQuery.TraitType = trait.GetType();
                    // Existing traits are queried by the default's runtime type and compared with
                    // HasSameStructure(…, false). A single structural match skips the add, so a
                    // buffer that passes through twice does not collect duplicate defaults.
                    if (input.Traits.GetTraits(traitQuery).All(existing => !trait.HasSameStructure(existing, false)))
                    {
                        input.Traits.Add(trait);
                    }
                }
            }
            return input;
        }

        private readonly IReadOnlyCollection<Trait> _traits;
    }
}
