/*
 * Checks the IP module's specific requests, arguments and results against their generic JSON
 * forms. A result is wrapped as a FunctionResult and read back with GetSpecificResult, and a
 * request's arguments are read back with GetSpecificFunctionArgs. The checks pin how null values
 * and combined modes are written and read, and that JSON of the wrong shape raises
 * FormatException.
 */
using System;
using System.Linq;
using Xunit;

namespace NationalInstruments.SystemsManagement.Ip.Tests
{
    /// <summary>The IP module's requests, arguments and results through their JSON forms, and the rules they read by.</summary>
    public class IpJsonFormTests
    {
        [Fact]
        public void InterfacesDetailsRoundTripThroughTheirJsonForm()
        {
            var eth0 = new InterfaceDetails("eth0", "c-eth0", "00:80:2F:00:00:01", false, true,
                new Ipv4Configuration("192.0.2.20", "255.255.255.0", "192.0.2.1", new[] { "192.0.2.53" }, RequestModes.DhcpOnly, RequestModes.Static | RequestModes.DhcpOnly),
                new Ipv6Configuration(new[] { "2001:db8::20" }, new[] { "64" }, null, null));
            // A combined mode has no single wire name: it goes as "" and comes back as None.
            var wlan0 = new InterfaceDetails("wlan0", null, "00:80:2F:00:00:02", true, false,
                new Ipv4Configuration(null, null, null, null, RequestModes.Static | RequestModes.DhcpOnly, RequestModes.None), null);
            // The arguments are the status, success flag, return code and interface list, in the
            // same order that the generic FunctionResult takes after its JSON.
            var sent = new GetInterfacesDetailsFunctionResult(ErrorCode.Success, true, 0, new[] { eth0, wlan0 });

            // new FunctionResult(sent) produces the generic JSON form, and GetSpecificResult
            // parses it back into typed interfaces.
            var read = GetInterfacesDetailsFunctionResult.GetSpecificResult(new FunctionResult(sent)).InterfacesDetails.ToArray();
            Assert.Equal(("eth0", "c-eth0", "00:80:2F:00:00:01", false, true), (read[0].Label, read[0].ConnectionId, read[0].MacAddress, read[0].IsWireless, read[0].IsEnabled));
            var ipv4 = read[0].Ipv4Configuration;
            Assert.Equal(("192.0.2.20", "255.255.255.0", "192.0.2.1"), (ipv4.Address, ipv4.SubnetMask, ipv4.Gateway));
            Assert.Equal(new[] { "192.0.2.53" }, ipv4.DnsServers);
            Assert.Equal((RequestModes.DhcpOnly, RequestModes.Static | RequestModes.DhcpOnly), (ipv4.RequestMode, ipv4.SupportedRequestModes));
            Assert.Equal(new[] { "2001:db8::20" }, read[0].Ipv6Configuration.Addresses);
            Assert.Equal(new[] { "64" }, read[0].Ipv6Configuration.SubnetMasks);
            // Null gateways come back as an empty list, not null.
            Assert.Empty(read[0].Ipv6Configuration.Gateways);

            Assert.Equal(("wlan0", true, false), (read[1].Label, read[1].IsWireless, read[1].IsEnabled));
            Assert.Equal((RequestModes.None, RequestModes.None), (read[1].Ipv4Configuration.RequestMode, read[1].Ipv4Configuration.SupportedRequestModes));
            // Null DNS servers also come back empty.
            Assert.Empty(read[1].Ipv4Configuration.DnsServers);
            // A null IPv6 configuration, unlike a null list, stays null.
            Assert.Null(read[1].Ipv6Configuration);

            // A null interface list comes back as an empty one.
            Assert.Empty(GetInterfacesDetailsFunctionResult.GetSpecificResult(new GetInterfacesDetailsFunctionResult(ErrorCode.Success, true, 0, null)).InterfacesDetails);
        }

        [Fact]
        public void AMissingInterfaceIsAFormatError()
        {
            // The arguments are the JSON, status, success flag and return code; a null entry in
            // interfaces is what makes the read fail.
            var generic = new FunctionResult("{\"interfaces\":[null]}", ErrorCode.Success, true, 0);
            var error = Assert.Throws<FormatException>(() => GetInterfacesDetailsFunctionResult.GetSpecificResult(generic));
            // The FormatException wraps a SystemsManagementException that carries ResponseNull.
            Assert.Equal(ErrorCode.ResponseNull, ((SystemsManagementException)error.InnerException).ErrorCode);
        }

        [Fact]
        public void FunctionArgumentsRoundTripThroughTheirJsonForm()
        {
            var request = new SetStaticAllFunctionRequest("eth0", "192.0.2.99", null, "192.0.2.1", new[] { "192.0.2.53", "192.0.2.54" });
            Assert.Equal("ip.set_static_all", request.Name);
            // A null subnet mask is written as "", and the DNS servers are joined by one space
            // into a single string.
            Assert.Equal("[\"eth0\",\"192.0.2.99\",\"\",\"192.0.2.1\",\"192.0.2.53 192.0.2.54\"]", request.Arguments.SerializedArgs);
            var staticArgs = SetStaticAllFunctionArgs.GetSpecificFunctionArgs(request.Arguments);
            // The empty subnet mask is read back as "", not null.
            Assert.Equal(("eth0", "192.0.2.99", "", "192.0.2.1"), (staticArgs.InterfaceToModify, staticArgs.IpAddress, staticArgs.SubnetMask, staticArgs.Gateway));
            Assert.Equal(new[] { "192.0.2.53", "192.0.2.54" }, staticArgs.DnsServers);

            var enable = new EnableInterfaceFunctionRequest(null);
            // A null interface name is also written as "".
            Assert.Equal("[\"\"]", enable.Arguments.SerializedArgs);
            Assert.Equal("wlan0", InterfaceFunctionArgs.GetSpecificFunctionArgs(new DisableInterfaceFunctionRequest("wlan0").Arguments).InterfaceToModify);
            // A function without arguments still sends an empty JSON array.
            Assert.Equal("[]", new GetInterfacesDetailsFunctionRequest().Arguments.SerializedArgs);
        }

        [Fact]
        public void ArgumentsOfAnotherLayoutAreAFormatError()
        {
            // Each read expects a fixed layout: a five-element array is not the one-element
            // interface layout, a one-element array is not the five-element one, and a bare JSON
            // string is not an array.
            Assert.Throws<FormatException>(() => InterfaceFunctionArgs.GetSpecificFunctionArgs(new SetStaticAllFunctionRequest("eth0", null, null, null, null).Arguments));
            Assert.Throws<FormatException>(() => SetStaticAllFunctionArgs.GetSpecificFunctionArgs(new SetLinkLocalOnlyAllFunctionRequest("eth0").Arguments));
            Assert.Throws<FormatException>(() => InterfaceFunctionArgs.GetSpecificFunctionArgs(new Arguments("\"eth0\"")));
        }

        private sealed class Arguments : IFunctionArgs
        {
            /// <summary>
            /// Arguments holding arbitrary serialized text, used to feed the readers JSON that no
            /// request type produces.
            /// </summary>
            public Arguments(string serializedArgs) => SerializedArgs = serializedArgs;

            public string SerializedArgs { get; }
        }
    }
}
