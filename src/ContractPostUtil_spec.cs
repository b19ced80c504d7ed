/*
 * Tests ContractPostUtil.GetTitleFromDescription, which takes the first line of a post description
 * as the post's title. The description can be plain text or RTF. For plain text, leading blank
 * lines and indentation must not end up in the title. For RTF, control words and font or colour
 * groups must be dropped, Unicode escapes must become characters, and paragraph or line breaks
 * must end the title. A null description must give null, and a description that holds a graphic
 * must still yield its text line.
 */
using TerProAdmModule.Utils;
using Xunit;

namespace TerProAdmModule.Tests
{
    public class ContractPostUtil_spec
    {
        /// <summary>
        /// Verbatim string that starts with a line break and indented lines, so the method has to
        /// skip the empty first line and trim the spaces before the title.
        /// </summary>
        private const string postDescriptionPlainText =
            @"
              B2 Krav til anbyder

              For å komme i betraktning i konkurransen skal anbyder legge ved følgende dokumentasjon:

              Attester fra myndigheter:
              - skatte- og mva-attest(nyere enn 6 mnd)
              Organisatorisk og juridisk stilling:
              - firmaattest
              - organisasjonskart for foretaket
              - HMS-erklæring
              Økonomisk og finansiell kapasitet
              - regnskap og årsberetning siste 2 år
              Teknisk kompetanse:
              - firmaets totale kapasitet samt bemanning for dette oppdraget
              - sentral godkjenning klasse 2
            ";

        /// <summary>
        /// RTF with a font table, a colour table, a stylesheet and an empty first paragraph before
        /// the bold heading, so the title is the first paragraph that holds text.
        /// </summary>
        private const string postDescriptionRtf =
            @"{\rtf1\deff0{\fonttbl{\f0 Times New Roman;}{\f1 Arial;}}{\colortbl\red0\green0\blue0 ;\red0\green0\blue255 ;\red255\green0\blue0 ;}{\*\listoverridetable}{\stylesheet {\ql Normal;}{\*\cs1 Default Paragraph Font;}{\*\cs2\sbasedon1 Line Number;}{\*\cs3\ul\cf1 Hyperlink;}{\*\ts4\tsrowd\ql\trautofit1\tscellpaddfl3\tscellpaddl108\tscellpaddfr3\tscellpaddr108\tsvertalt\cltxlrtb Normal Table;}{\*\ts5\tsrowd\sbasedon4\ql\trbrdrt\brdrs\brdrw10\trbrdrl\brdrs\brdrw10\trbrdrb\brdrs\brdrw10\trbrdrr\brdrs\brdrw10\trautofit1\tscellpaddfl3\tscellpaddl108\tscellpaddfr3\tscellpaddr108\tsvertalt\cltxlrtb Table Simple 1;}}\nouicompat\splytwnine\htmautsp\sectd\pard\plain\ql\f1\fs20\par\pard\plain\ql\li284\lin284{\b\f1\cf0 B2\tab Krav til anbyder}\b\f1\par\pard\plain\ql\li284\lin284\f1\fs20\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 For \u229\'e5 komme i betraktning i konkurransen skal anbyder legge ved f\u248\'f8lgende dokumentasjon:}\f1\fs20\par\pard\plain\ql\li284\lin284\f1\fs20\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 Attester fra myndigheter:}\f1\fs20\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 \tab - skatte- og mva-attest (nyere enn 6 mnd)}\f1\fs20\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 Organisatorisk og juridisk stilling:}\f1\fs20\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 \tab - firmaattest}\f1\fs20\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 \tab - organisasjonskart for foretaket}\f1\fs20\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 \tab }{\b\f1\fs20\cf2 - }{\f1\fs20\cf0 HMS-erkl\u230\'e6ring}\f1\fs20\cf0\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 \u216\'d8konomisk og finansiell kapasitet}\f1\fs20\cf0\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 \tab - regnskap og \u229\'e5rsberetning siste 2 \u229\'e5r}\f1\fs20\cf0\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 Teknisk kompetanse:}\f1\fs20\cf0\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 \tab - firmaets totale kapasitet samt bemanning for dette oppdraget}\f1\fs20\cf0\par\pard\plain\ql\li284\lin284{\f1\fs20\cf0 \tab - sentral godkjenning klasse 2}\f1\fs20\cf0\par\pard\plain\ql\par}";


        [Fact]
        public void CanGetTitleFromPlainTextDescription()
        {
            var title = ContractPostUtil.GetTitleFromDescription(postDescriptionPlainText);
            // Only the first text line is returned, trimmed, and the list lines below it are
            // ignored.
            Assert.Equal("B2 Krav til anbyder", title);
        }

        [Fact]
        public void CanGetTitleFromRtfDescription()
        {
            var title = ContractPostUtil.GetTitleFromDescription(postDescriptionRtf);
            // In the RTF version the heading uses \tab between B2 and the text, and the test
            // expects that tab character to be kept in the title.
            Assert.Equal("B2\tKrav til anbyder", title);
        }

        [Fact]
        public void CanGetTitleFromRtfCharactersAndNull()
        {
            // The \'d8 after \u216 is the fallback for readers without Unicode and is skipped; a
            // lone \'e5 is that character, and \line ends the title.
            var title = ContractPostUtil.GetTitleFromDescription(@"{\rtf1\ansi \u216\'d8konomisk for \'e5r\line neste}");
            Assert.Equal("Økonomisk for år", title);
            // A null description gives null rather than an empty string.
            Assert.Null(ContractPostUtil.GetTitleFromDescription(null));
        }

        [Fact]
        public void CanGetTitleFromRtfGraphic()
        {
            // The resource holds an embedded graphic, so the picture data must not count as the
            // first text line.
            var description = TestUtil.ReadEmbeddedTextResource("ContractPostDescriptionWithGraphics.rtf");
            var title = ContractPostUtil.GetTitleFromDescription(description);
            Assert.Equal("Holmestrand kommune", title);
        }
    }
}
