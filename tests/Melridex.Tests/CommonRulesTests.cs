/*
 * Pins down shared helper rules that other code relies on. These include the password hash format,
 * how feed addresses are normalised or rejected, when an empty e-mail passes, thumbnail sizing and
 * the clamping of Period dates. Each test calls the static helpers or a Period directly with fixed
 * inputs and compares against known outputs, with no shared state.
 */
using System;
using System.Drawing;
using Melridex.Common;
using Melridex.Common.Helpers;
using Xunit;

namespace Melridex.Tests
{
    public class CommonRulesTests
    {
        [Fact]
        public void PasswordHashIsSha1OfUtf16()
        {
            // Encoding.Unicode is UTF-16 little-endian, so "abc" hashes as six bytes. The string
            // form must be the same 20 bytes as 40 uppercase hex digits with no dashes.
            byte[] expected = new System.Security.Cryptography.SHA1Managed().ComputeHash(System.Text.Encoding.Unicode.GetBytes("abc"));
            Assert.Equal(expected, Encryption.GetSHA1ArrayFromString("abc"));
            Assert.Equal(BitConverter.ToString(expected).Replace("-", ""), Encryption.GetSHA1FromString("abc"));
        }

        [Fact]
        public void FeedAddressesAreCorrected()
        {
            Assert.Equal("http://a.example/rss", StringFunctions.GetCorrectFeedUri("http://a.example/rss"));
            Assert.Equal("https://a.example/rss", StringFunctions.GetCorrectFeedUri("feed://https://a.example/rss"));
            Assert.Equal("http://a.example/rss", StringFunctions.GetCorrectFeedUri("feed://a.example/rss"));
            Assert.Equal("http://www.a.example", StringFunctions.GetCorrectFeedUri("www.a.example"));
            Assert.Equal(string.Empty, StringFunctions.GetCorrectFeedUri("ftp://a.example"));
        }

        [Fact]
        public void EmailValidationAllowsEmptyOnlyWhenAsked()
        {
            // With false, an empty address fails like a malformed one. With true, only the empty
            // case changes.
            Assert.True(StringFunctions.IsEmailValid("ann.lee@mail.example.com", false));
            Assert.False(StringFunctions.IsEmailValid("ann.lee@", false));
            Assert.False(StringFunctions.IsEmailValid("", false));
            Assert.True(StringFunctions.IsEmailValid("", true));
        }

        [Fact]
        public void ThumbnailKeepsAspectRatio()
        {
            // 800×400 fitted into 200×200 scales by 200/800 = 0.25 to 200×100, and 400×800 gives
            // 100×200. An image already inside the box comes back as the same object.
            using (Bitmap wide = new Bitmap(800, 400))
            using (Bitmap thumb = ImageFunctions.CreateThumbnail(wide, 200, 200))
            {
                Assert.Equal(new Size(200, 100), thumb.Size);
            }
            using (Bitmap tall = new Bitmap(400, 800))
            using (Bitmap thumb = ImageFunctions.CreateThumbnail(tall, 200, 200))
            {
                Assert.Equal(new Size(100, 200), thumb.Size);
            }
            using (Bitmap small = new Bitmap(50, 50))
            {
                Assert.Same(small, ImageFunctions.CreateThumbnail(small, 200, 200));
            }
        }

        [Fact]
        public void PeriodIsClampedToWholeDaysWithinItsBounds()
        {
            // A 1970 start is raised to 1 Jan 1980, and the end is moved to the last millisecond
            // of its day. Setting the end to 2030 afterwards yields 1 Jan 2020 at 23:59:59.999,
            // though the constructor kept 2030. A start's time of day is cut to midnight.
            Period period = new Period(new DateTime(1970, 5, 5), new DateTime(2030, 1, 1));
            Assert.Equal(new DateTime(1980, 1, 1), period.Start);
            Assert.Equal(new DateTime(2030, 1, 1, 23, 59, 59, 999), period.End);
            period.End = new DateTime(2030, 1, 1);
            Assert.Equal(new DateTime(2020, 1, 1, 23, 59, 59, 999), period.End);
            period.Start = new DateTime(2001, 2, 3, 14, 15, 0);
            Assert.Equal(new DateTime(2001, 2, 3), period.Start);
        }
    }
}
