using System;
using System.Reflection;
using NationalInstruments;
using Xunit;

// The help launcher as a browser page drives it: the page's host negotiates the safety options, then the page calls the
// public members. The COM interfaces are internal, so the host's calls go through them by reflection.
public class Help2Tests
{
    private static uint Call(Help2 help, string name, params object[] arguments)
    {
        Type safety = typeof(Help2).GetInterface("IObjectSafety");
        object result = safety.GetMethod(name).Invoke(help, arguments);
        return (uint)result;
    }

    private static int[] Options(Help2 help)
    {
        var arguments = new object[] { Guid.Empty, 0, 0 };
        Assert.Equal(0u, Call(help, "GetInterfaceSafetyOptions", arguments));
        return new[] { (int)arguments[1], (int)arguments[2] };
    }

    [Fact]
    public void SafetyOptionsAreSetOnlyWithinTheSupportedPair()
    {
        var help = new Help2();
        // Safe for scripting (1) and for initialization (2) are supported; none is enabled at first.
        Assert.Equal(new[] { 3, 0 }, Options(help));

        Assert.Equal(0u, Call(help, "SetInterfaceSafetyOptions", Guid.Empty, 1, 1));
        // Bits outside the mask keep their state: enabling 2 leaves 1 on; clearing 1 leaves 2 on.
        Assert.Equal(0u, Call(help, "SetInterfaceSafetyOptions", Guid.Empty, 2, 3));
        Assert.Equal(new[] { 3, 3 }, Options(help));
        Assert.Equal(0u, Call(help, "SetInterfaceSafetyOptions", Guid.Empty, 1, 0));
        Assert.Equal(new[] { 3, 2 }, Options(help));

        // A mask with an unsupported bit (E_FAIL) changes nothing.
        Assert.Equal(0x80004005u, Call(help, "SetInterfaceSafetyOptions", Guid.Empty, 5, 5));
        Assert.Equal(new[] { 3, 2 }, Options(help));
    }

    [Fact]
    public void WithoutABrowserSiteToApproveTheZoneEveryRequestIsRefused()
    {
        var help = new Help2();
        Assert.False(help.IsComponentHelpInstalledForVersion("nidaqmx;MemBase", string.Empty));
        Assert.False(help.IsComponentChmHelpInstalledForVersion("nidaqmx", "2012"));
        Assert.False(help.IsComponentMshcHelpInstalledForVersion("nidaqmx", "vs2012"));
        Assert.False(help.IsMStudioPackageInstalled("{00000000-0000-0000-0000-000000000000}", string.Empty));
        Assert.False(help.LaunchExample("2012", "Graph\\Item", false));
        // The old launch form is always refused.
        Assert.False(help.LaunchExample("2012", "Graph\\Item", true));
    }
}
