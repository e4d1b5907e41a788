using System;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// A visual factory that makes each visual with a delegate and never reuses one: every presentation of its command
    /// gets a new visual (with its own view model). Written new (declared in no part) from its callers in 196 and 334.
    /// </summary>
    public class NonReusableDelegateVisualFactory : VisualFactory
    {
        private readonly Func<PlatformVisual> _createVisual;

        /// <summary>Initializes a new instance of the <see cref="NonReusableDelegateVisualFactory"/> class.</summary>
        /// <param name="createVisual">Makes a new visual.</param>
        public NonReusableDelegateVisualFactory(Func<PlatformVisual> createVisual)
        {
            _createVisual = createVisual ?? throw new ArgumentNullException(nameof(createVisual));
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            return false;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return _createVisual();
        }
    }
}
