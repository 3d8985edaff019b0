/*
 * Checks that GetText returns the German or English text for a known key, and a combined error
 * text naming the key and language when either is unknown.
 */
using TecTool_Setup;
using Xunit;

namespace TecTool_Setup.Tests
{
    public class TexteTests
    {
        [Theory]
        [InlineData("de", "Installieren", "Installieren")]
        [InlineData("en", "Installieren", "Install")]
        [InlineData("de", "Unbekannt", "Übersetzungsfehler / Translation not found for Unbekannt in de")]
        [InlineData("fr", "Installieren", "Übersetzungsfehler / Translation not found for Installieren in fr")]
        public void GetText_gibt_Text_oder_Fehlertext(string sprache, string key, string erwartet)
        {
            Assert.Equal(erwartet, Texte.GetText(sprache, key));
        }
    }
}
