/*
 * Printing tests: each seeds results through ResultatRepository or plain SQL, runs one print
 * method through the Pdf helper and checks the text of the PDFs it produced. Single() and Count
 * check how many documents a call creates, and the regular expressions allow for the spacing that
 * text extraction puts between words and numbers.
 */
using System.Linq;
using Wellavik.Data.Repository;
using Xunit;

namespace Schiessen.Tests
{
    public class DruckenTests : TestBasis
    {
        // Hans: Probe 9 9, Einzelfeuer 10 10 10 9 9, Serienfeuer 9 9 9 8 8 = 91 → Kranz (85) and AK (75).
        private const string HansSektion = "Total:91:1:2|SerieId:1:0;1:9;2:9;3:0;4:0;5:0;6:0;7:0;8:0;9:0;10:0|SerieId:2:1;1:10;2:10;3:10;4:9;5:9;6:0;7:0;8:0;9:0;10:0|SerieId:3:1;1:9;2:9;3:9;4:8;5:8;6:0;7:0;8:0;9:0;10:0";

        [Fact]
        public void Standblatt_ZeigtAnlassSchützeSerienTotalUndNurDieErreichteAuszeichnung()
        {
            ResultatRepository.Save(1, 1, 1, 1, HansSektion);
            string text = Pdf(1, () => Wellavik.Drucken.Drucken.SchützeDrucken(1)).Single();
            Assert.Contains("Feldschiessen", text);
            Assert.Contains("Muster Hans", text);
            Assert.Contains("SV Musterdorf", text);
            Assert.Contains("Elite (E)", text);
            // \s+ accepts any spacing the extraction puts between the five shots.
            Assert.Matches(@"Einzelfeuer\s+10\s+10\s+10\s+9\s+9", text);
            Assert.Contains("91", text);
            Assert.Contains("KR", text);
            // Only the first limit reached in GetBy's order is drawn, not AK below it.
            Assert.DoesNotContain("AK", text);
        }

        [Fact]
        public void Statistik_DasPdfEnthältDieZahlen()
        {
            RegelnTests.Resultate();
            // Two more Stiche: their rows go on past the first page.
            Sql("INSERT INTO Stich VALUES (3, 'Dritter', 'Dritt', 2, 0, 0), (4, 'Vierter', 'Viert', 2, 0, 0); INSERT INTO AnlassStich VALUES (3, 1, 3), (4, 1, 4); INSERT INTO StichWaffenTyp VALUES (3, 1), (3, 2), (4, 1), (4, 2)");
            // Each new Stich gets two awards with limits, so the statistics list more award rows
            // than fit on one page.
            Sql("INSERT INTO Auszeichnung VALUES (4, 3, 'Becher', 'B'), (5, 3, 'Karte', 'K'), (6, 4, 'Teller', 'T'), (7, 4, 'Medaille', 'M'); INSERT INTO AuszeichnungLimite VALUES (4, 1, 1, 40), (4, 2, 1, 45), (4, 3, 1, 42), (5, 1, 2, 30), (6, 2, 2, 45), (7, 3, 1, 42)");
            string text = Pdf(1, () => Wellavik.Drucken.Drucken.StatistikDrucken()).Single();
            // '\f' separates pages in the extracted text; three pages are expected.
            string[] seiten = text.Split('\f');
            Assert.Equal(3, seiten.Length);
            Assert.Contains("Auszeichnung Medaille", seiten[1]);
            // \s? around each "|" tolerates the extraction adding a space or not.
            Assert.Matches(@"Anzahl Anlass \(Teilnehmer\s?\|\s?Gruppen\):\s+2\s?\|\s?2", text);
            Assert.Matches(@"Sektionsstich\s+Anzahl Schützen \(Alle\s?\|\s?Nur dieser\s?\|\s?Anz. Gruppen\s?\|\s?Nur dieser\s+2\s?\|\s?1\s?\|\s?2\s?\|\s?1", text);
            Assert.Matches(@"Jugend\s+1\s+Elite\s+1", text);
            Assert.Matches(@"Teilnehmer mit \(Kar\s?\|\s?Anzahl Schuss\)\s+1\s?\|\s?10", text);
            // [.,] accepts either decimal separator, so the check holds in any culture.
            Assert.Matches(@"Auszeichnung Kranz\s+1\s+Auszeichnungsquote in %Kranz\s+50[.,]00%", text);
        }

        [Fact]
        public void GruppeUndVereinDrucken_NachBestätigungEinStandblattJeMitglied()
        {
            Sql("INSERT INTO GruppeSchütze VALUES (1, 1, 1, 1, 1, 1), (2, 1, 1, 1, 2, 0), (3, 1, 1, 1, 1, 0)");
            // Needed before each of the two print calls, as each asks again.
            AntworteJa();
            Assert.Equal(2, Pdf(2, () => Wellavik.Drucken.Drucken.GruppeDrucken(1)).Count);
            AntworteJa();
            Assert.Equal(2, Pdf(2, () => Wellavik.Drucken.Drucken.VereinDrucken(1)).Count);
        }
    }
}
