/*
 * Unit-tests transliteration and the registration validator, which joins the message for each
 * broken rule with commas and returns an empty string when none is broken.
 */
using ObbeNo.Domain;
using ObbeNo.Models;
using Xunit;

namespace ObbeNo.Tests
{
    public class DomainTests
    {
        [Fact]
        public void TranslitSpellsCyrillicInLatinLetters()
        {
            // Ё maps to e and Щ to Shch, while the comma, space, hyphen and digit pass through
            // unchanged.
            Assert.Equal("Shchukin Petr, Ivan-2", Translate.Translit("Щукин Пётр, Иван-2"));
        }

        [Fact]
        public void ValidatorNamesEveryBrokenRule()
        {
            // A one-letter name, a malformed address and mismatched passwords each break one rule.
            var user = new UserViewModel { Name = "Ж", Email = "bad", Password = "a", ConfirmPassword = "b" };

            Assert.Equal("Введите логин, Введите корректно Email, Пароли не совпадают", new UsrValidator().Validate(user));
        }

        [Fact]
        public void ValidatorPassesValidUser()
        {
            var user = new UserViewModel { Name = "Иван", Email = "ivan@example.com", Password = "p1", ConfirmPassword = "p1" };

            Assert.Equal("", new UsrValidator().Validate(user));
        }
    }
}
