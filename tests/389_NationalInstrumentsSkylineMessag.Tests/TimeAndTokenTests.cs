/*
 * Tests the bus's time helpers, trace-point time windows, JSON web tokens and retry delays. Unix
 * timestamps are whole seconds in UTC. A trace point keeps a start and end minute of the day and
 * checks the current local time against them. Tokens are signed with a key and checked for
 * signature and expiry on decode, and the delay generator yields doubling delays with jitter until
 * their sum reaches a total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Skyline.MessageBus.Errors;
using Xunit;

namespace NationalInstruments.Skyline.MessageBus.Tests
{
    public class TimeAndTokenTests
    {
        [Fact]
        public void UnixTimestampsAreUtcSeconds()
        {
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), 86400L.FromUnixTimestamp());
            Assert.Equal(DateTimeKind.Utc, 86400L.FromUnixTimestamp().Kind);
            Assert.Equal(86400L, new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc).ToUnixTimestamp());

            var unspecified = new DateTime(2020, 5, 1, 12, 0, 0, DateTimeKind.Unspecified);
            // An unspecified time is taken as UTC as it stands, so 12:00 stays 12:00 rather than
            // shifting by a zone offset.
            Assert.Equal(12, unspecified.EnsureUniversalTime().Hour);
            var message = new PingRequest("Pinger", "x", PingFlags.Fast) { Timestamp = unspecified };
            // The message's Timestamp setter applies the same rule.
            Assert.Equal(DateTimeKind.Utc, message.Timestamp.Kind);
        }

        [Fact]
        public void TracePointTimesAreAMinuteOfDayWindow()
        {
            Assert.True(TracePoint.ParseTimes("08:30-17:00", out var start, out var end));
            // 08:30 is 8 × 60 + 30 = 510 minutes; 17:00 is 17 × 60 = 1020.
            Assert.Equal(510, start);
            Assert.Equal(1020, end);
            Assert.False(TracePoint.ParseTimes("08:30", out start, out end));
            // A lone time without an end fails, and start is left at zero.
            Assert.Equal(0, start);

            var point = new TracePoint(true, "p", "a.p", "A", "00:00-23:59");
            Assert.True(point.ValidTime());
            var now = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
            // Adds a day before the modulo so offsets past midnight wrap: 1439 + 2 gives 00:01.
            Func<int, string> clock = minutes => TimeSpan.FromMinutes((minutes + 1440) % 1440).ToString(@"hh\:mm");
            Assert.True(point.SetTimes(clock(now + 2) + "-" + clock(now + 3)));
            // A window that starts two minutes ahead does not contain now.
            Assert.False(point.ValidTime());
            // A start after the end wraps past midnight, so this window includes now.
            Assert.True(point.SetTimes(clock(now + 3) + "-" + clock(now + 2)));
            Assert.True(point.ValidTime());
            // An unparsable window returns true the first time and leaves the point valid at any
            // time; the same text again returns false, so the result depends on the earlier
            // setting.
            Assert.True(point.SetTimes("nonsense"));
            Assert.True(point.ValidTime());
            Assert.False(point.SetTimes("nonsense"));
        }

        [Fact]
        public void WebTokensRoundTripAndRejectTamperingAndExpiry()
        {
            var key = Encoding.UTF8.GetBytes("secret");
            var token = JsonWebToken.Encode(new Dictionary<string, object> { ["sub"] = "ann", ["exp"] = DateTime.UtcNow.AddHours(1).ToUnixTimestamp() }, key);
            Assert.Equal("ann", JsonWebToken.Decode(token, key)["sub"]);

            // A different key fails signature verification.
            Assert.Throws<SignatureVerificationException>(() => JsonWebToken.Decode(token, Encoding.UTF8.GetBytes("other")));
            var expired = JsonWebToken.Encode(new Dictionary<string, object> { ["exp"] = 1 }, key);
            // An exp of 1, one second after the epoch, is long past, and expiry is reported with
            // the same exception type as a bad signature.
            Assert.Throws<SignatureVerificationException>(() => JsonWebToken.Decode(expired, key));
            // Fewer than three dot-separated parts is an argument error; three parts that cannot
            // be decoded fail parsing with a bus error code instead.
            Assert.Throws<ArgumentException>(() => JsonWebToken.Decode("a.b", key));
            var badLength = Assert.Throws<SkylineException>(() => JsonWebToken.Decode("a.b.c", key));
            Assert.Same(SkylineErrorCodes.FailedToParse, badLength.Error.Code);
        }

        [Fact]
        public void RetryDurationsDoubleWithJitterUntilTheTotalIsReached()
        {
            var durations = new DurationGenerator().GetProgressiveIncreasingDurationsWithJitter(TimeSpan.FromSeconds(1)).ToList();
            // At the minimums, 100 + 200 + 400 = 700 ms is still short of 1 s, so reaching the
            // total can take a fourth delay.
            Assert.True(durations.Aggregate(TimeSpan.Zero, (sum, d) => sum + d) >= TimeSpan.FromSeconds(1));
            for (var i = 0; i < durations.Count; i++)
            {
                // Delay i is based on 100 ms shifted left i times, giving 100, 200, 400 and 800
                // ms, and jitter adds up to base − 1 ms.
                var baseMs = 100 << i;
                Assert.InRange(durations[i].TotalMilliseconds, baseMs, 2 * baseMs - 1);
            }

            // A zero total yields no delays at all.
            Assert.Empty(new DurationGenerator().GetProgressiveIncreasingDurationsWithJitter(TimeSpan.Zero));
        }
    }
}
