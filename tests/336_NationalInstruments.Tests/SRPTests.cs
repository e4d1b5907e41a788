/*
 * Tests the SRP helpers over a fixed group with known salt, user name, password and private
 * values. One test checks each derived value against its expected hex. The others run a full
 * exchange to show that the key and proofs agree only when the password matches. They also check
 * that public values which are multiples of N are refused, and how null arguments behave.
 */
using System;
using System.Linq;
using Mono.Math;
using NationalInstruments.Security.Cryptography;
using Xunit;

namespace NationalInstruments.Security.Cryptography.Tests
{
    public class SRPTests
    {
        // The 1024-bit group of RFC 5054 (appendix A) and the values of its appendix B, for SHA-1.
        private static readonly BigInteger N = FromHex(
            "EEAF0AB9ADB38DD69C33F80AFA8FC5E86072618775FF3C0B9EA2314C9C256576D674DF7496EA81D3383B4813D692C6E0" +
            "E0D5D8E250B98BE48E495C1D6089DAD15DC7D7B46154D6B6CE8EF4AD69B15D4982559B297BCF1885C529F566660E57EC" +
            "68EDBC3C05726CC02FD4CBF4976EAA9AFD5138FE8376435B9FC61D2FC0EB06E3");
        private static readonly BigInteger g = 2;
        /// <summary>
        /// Bytes reads the hex two digits at a time, so this gives the salt's bytes in written
        /// order.
        /// </summary>
        private static readonly byte[] Salt = Bytes("BEB25379D1A8581EB5A727673A2441EE");

        [Fact]
        public void ValuesAreThoseOfRfc5054()
        {
            // x depends on salt, user name and password; v is the verifier the server keeps in
            // place of the password.
            var x = SRP.x(Salt, "alice", "password123");
            var v = SRP.v(N, g, x);
            // Fixed private values for client and server make every later value reproducible.
            var a = FromHex("60975527035CF2AD1989806F0407210BC81EDC04E2762A56AFD529DDDA2D4393");
            var b = FromHex("E487CB59D31AC550471E81F00F6928E01DDA08E974A004F49E61F5D105284D20");
            var A = SRP.A(N, g, a);
            var B = SRP.B(N, g, v, b);
            var u = SRP.u(A, B);

            Assert.Equal("7556AA045AEF2CDD07ABAF0F665C3E818913186F", SRP.k(N, g).ToString(16));
            Assert.Equal("94B7555AABE9127CC58CCF4993DB6CF84D16C124", x.ToString(16));
            Assert.Equal("7E273DE8696FFC4F4E337D05B4B375BEB0DDE1569E8FA00A9886D8129BADA1F1822223CA1A605B530E379BA4729FDC59" +
                "F105B4787E5186F5C671085A1447B52A48CF1970B4FB6F8400BBF4CEBFBB168152E08AB5EA53D15C1AFF87B2B9DA6E04" +
                "E058AD51CC72BFC9033B564E26480D78E955A5E29E7AB245DB2BE315E2099AFB", v.ToString(16));
            Assert.Equal("61D5E490F6F1B79547B0704C436F523DD0E560F0C64115BB72557EC44352E8903211C04692272D8B2D1A5358A2CF1B6E" +
                "0BFCF99F921530EC8E39356179EAE45E42BA92AEACED825171E1E8B9AF6D9C03E1327F44BE087EF06530E69F66615261" +
                "EEF54073CA11CF5858F0EDFDFE15EFEAB349EF5D76988A3672FAC47B0769447B", A.ToString(16));
            Assert.Equal("BD0C61512C692C0CB6D041FA01BB152D4916A1E77AF46AE105393011BAF38964DC46A0670DD125B95A981652236F99D9" +
                "B681CBF87837EC996C6DA04453728610D0C6DDB58B318885D7D82C7F8DEB75CE7BD4FBAA37089E6F9C6059F388838E7A" +
                "00030B331EB76840910440B1B27AAEAEEB4012B7D7665238A8E3FB004B117B58", B.ToString(16));
            Assert.Equal("CE38B9593487DA98554ED47D70A7AE5F462EF019", u.ToString(16));
            var premaster = "B0DC82BABCF30674AE450C0287745E7990A3381F63B387AAF271A10D233861E359B48220F7C4693C9AE12B0A6F67809F" +
                "0876E2D013800D6C41BB59B6D5979B5C00A172B4A2A5903A0BDCAF8A709585EB2AFAFA8F3499B200210DCC1F10EB3394" +
                "3CD67FC88A2F39A4BE5BEC4EC0A3212DC346D7E474B29EDE8A469FFECA686E5A";
            // The client reaches S from B, k, x, a and u, and the server from A, v, u and b; both
            // must give the same premaster.
            Assert.Equal(premaster, SRP.Sc(N, g, B, SRP.k(N, g), x, a, u).ToString(16));
            Assert.Equal(premaster, SRP.Ss(N, A, v, u, b).ToString(16));
        }

        [Fact]
        public void ClientAndServerAgreeOnKeyAndProofs()
        {
            var (clientK, serverK, clientM, serverM, A) = Exchange("password123");

            // K is two SHA-1 blocks of MGF1 over S.
            Assert.Equal(40, clientK.Length);
            Assert.Equal(serverK, clientK);
            Assert.Equal(serverM, clientM);
            // Ms over A, the client proof and the key, computed from each side's values, must also
            // match.
            Assert.Equal(SRP.Ms(A, serverM, serverK), SRP.Ms(A, clientM, clientK));
        }

        [Fact]
        public void WrongPasswordDoesNotAgree()
        {
            // Only the client uses the wrong password, so its x, S, K and M all differ from the
            // server's.
            var (clientK, serverK, clientM, serverM, _) = Exchange("password124");

            Assert.NotEqual(serverK, clientK);
            Assert.NotEqual(serverM, clientM);
        }

        [Fact]
        public void RejectsPublicValuesThatAreMultiplesOfN()
        {
            var x = SRP.x(Salt, "alice", "password123");
            var v = SRP.v(N, g, x);
            // 2N reduces to zero modulo N, as does the zero passed for A below.
            var bad = N * 2;

            // ParamName shows which public value was refused: B on the client side and A on the
            // server side.
            Assert.Equal("B", Assert.Throws<ArgumentException>(() => SRP.Sc(N, g, bad, SRP.k(N, g), x, SRP.a(), 1)).ParamName);
            Assert.Equal("A", Assert.Throws<ArgumentException>(() => SRP.Ss(N, new BigInteger(0), v, 1, SRP.b())).ParamName);
        }

        [Fact]
        public void NullValuesThrowAndNullNamesHashAsEmpty()
        {
            Assert.Throws<ArgumentNullException>(() => SRP.A(N, g, null));
            Assert.Throws<ArgumentNullException>(() => SRP.x(null, "alice", "password123"));

            Assert.Equal(SRP.x(Salt, "", ""), SRP.x(Salt, null, null));
            // Small literal values for S, A and B are enough, since only a null name is compared
            // with an empty one.
            var K = SRP.K(7);
            Assert.Equal(SRP.Mc(N, g, "", Salt, 3, 5, K), SRP.Mc(N, g, null, Salt, 3, 5, K));
        }

        // The server holds v for (alice, password123); the client signs in with the password given.
        private static (byte[] clientK, byte[] serverK, byte[] clientM, byte[] serverM, BigInteger A) Exchange(string password)
        {
            // The verifier always comes from password123; only the client's x uses the password
            // passed in.
            var v = SRP.v(N, g, SRP.x(Salt, "alice", "password123"));

            var a = SRP.a();
            var A = SRP.A(N, g, a);
            var b = SRP.b();
            var B = SRP.B(N, g, v, b);
            var u = SRP.u(A, B);

            var clientK = SRP.K(SRP.Sc(N, g, B, SRP.k(N, g), SRP.x(Salt, "alice", password), a, u));
            var serverK = SRP.K(SRP.Ss(N, A, v, u, b));
            // Both proofs use the same name, salt, A and B, so they differ only when the keys do.
            return (clientK, serverK, SRP.Mc(N, g, "alice", Salt, A, B, clientK), SRP.Mc(N, g, "alice", Salt, A, B, serverK), A);
        }

        private static byte[] Bytes(string hex)
        {
            // An odd-length string loses its last digit, since only Length / 2 pairs are read.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
        }

        private static BigInteger FromHex(string hex)
        {
            return new BigInteger(Bytes(hex));
        }
    }
}
