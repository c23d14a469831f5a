/*
 * Checks the client's text lookups after the English resources are loaded: Translate for each
 * ResourceTextType, the country table and its reverse lookup, filling error texts from their
 * codes, and caching of keys that have no text. xUnit builds a new class instance for each test,
 * so the constructor reruns Init before every test.
 */
using System.Collections.Generic;
using System.Reflection;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common.Errors;
using Xunit;

namespace Melridex.Tests
{
    public class TranslationTests
    {
        public TranslationTests()
        {
            Client.Instance.Init("en");
        }

        [Fact]
        public void EachResourceAndAliasFamilyGivesItsText()
        {
            Client c = Client.Instance;
            Assert.Equal("Ready", c.Translate("READY"));
            // Each ResourceTextType is paired with a key from the resource it should read, so a
            // type routed to the wrong table returns null and fails here.
            Assert.Equal("Share history", c.Translate("tpShareHistory", ResourceTextType.Common));
            Assert.Equal("Empty query is not accepted.", c.Translate("FILTER_EMPTY_QUERYSTRING", ResourceTextType.Information));
            Assert.Equal("The passwords do not match.", c.Translate("PASSWORDS_NOT_EQUAL", ResourceTextType.Error));
            Assert.Equal("The address is not valid.", c.Translate("URI_NOT_VALID", ResourceTextType.ErrorMessage));
            Assert.Equal("switch title view / subtitle view", c.Translate("TOOLTIP_VIEW_MODE", ResourceTextType.System));
            Assert.Equal("&File", c.Translate("miFile", ResourceTextType.Title));
            Assert.Equal("OK", c.Translate("BTN_OK", ResourceTextType.Caption));
            Assert.Equal("Melridex - Options", c.Translate("FORM_OPTIONS", ResourceTextType.UIFormTitle));
            Assert.Equal("Melridex - Feed Properties", c.Translate("FORM_FEED_PROPERTIES", ResourceTextType.WindowTitle));
        }

        [Fact]
        public void CountriesAreKeyedByName()
        {
            // The dictionary maps display name to code, while GetCountryFromCode goes the other
            // way and takes the code.
            SortedDictionary<string, string> countries = Client.Instance.GetCountries();
            Assert.Equal("DE", countries["Germany"]);
            Assert.Equal("Germany", Client.Instance.GetCountryFromCode("DE"));
        }

        [Fact]
        public void ErrorsGetTheTextOfTheirCode()
        {
            List<Error> errors = new List<Error> {
                new Error(ErrorString.USER_LOGIN_FAILED, ErrorLevel.User),
                new Error(ErrorString.FEED_NOT_ADDED, ErrorLevel.System)
            };
            // TranslateErrors fills Text on the given Error objects in place, for both the User
            // and the System level.
            Client.Instance.TranslateErrors(errors);
            Assert.Equal("Sign in failed. Please check your name and password.", errors[0].Text);
            Assert.Equal("The feed could not be added.", errors[1].Text);
        }

        [Fact]
        public void MissingKeyGivesNullAndIsCached()
        {
            Assert.Null(Client.Instance.Translate("NO_SUCH_KEY", ResourceTextType.Label));
            // The private cache is read by reflection: after the Label lookup the missing key is
            // stored there, and the UI lookup that follows must again give null for it.
            var cache = (Dictionary<string, string>)typeof(Client).GetField("translationsUI", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Client.Instance);
            Assert.True(cache.ContainsKey("NO_SUCH_KEY"));
            Assert.Null(Client.Instance.Translate("NO_SUCH_KEY", ResourceTextType.UI));
        }
    }
}
