using System;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.VI.SourceModel;
using Xunit;

namespace NationalInstruments.NativeTarget.VI.Tests
{
    /// <summary>
    /// The native VI literal factory: a constant made for an ActiveX refnum keeps the refnum's type and shows as an
    /// automation refnum constant (the behavior 351 declares); a numeric with no terminal to ask is not offered.
    /// </summary>
    public class NativeVILiteralFactoryTests
    {
        [Fact]
        public void AnActiveXRefnumMakesAnAutomationRefnumConstant()
        {
            var refnum = ActiveXNITypeHelper.CreatePlaceholderActiveXType(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
            var factory = new NativeVILiteralFactory();
            var context = new CreateLiteralContext(refnum);

            Assert.True(factory.CanCreateLiteral(context));
            var literal = factory.CreateLiteral(context);
            Assert.Equal(refnum, literal.DataType);
            Assert.Equal("AutomationRefnum", literal.Facade);

            Assert.False(factory.CanCreateLiteral(new CreateLiteralContext(PFTypes.Int32)));
        }
    }
}
