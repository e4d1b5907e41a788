using NationalInstruments.CVI;
using Xunit;

public class IdentifierTests
{
    [Fact]
    public void AMemberNamedLikeAnEarlierSuffixedOneGetsANameNoSiblingHas()
    {
        // The members of a type come in as "Add_1", then "Add", then another "Add".
        Identifier type = new Identifier("CviSample_Counter", null, false);
        new Identifier("Add_1", type, true);
        new Identifier("Add", type, true);
        Identifier overload = new Identifier("Add", type, true);

        Assert.Equal("Add_2", overload.GetName());
    }
}
