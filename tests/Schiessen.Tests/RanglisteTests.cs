/*
 * Checks the CSV rankings that constructing CreateCSVRangliste writes into the working directory.
 * The tests cover the single ranking in each sort mode of the stich, the group ranking with ranks
 * and shot-value counts, and the timestamped file name. The constructor adds three shooters of the
 * same age and saves stich 1 results for four of the five shooters, leaving Nina without one.
 * NeueListe picks the single file that is new since the last call, and Spalte reads a column by
 * its header.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Wellavik.Data.Repository;
using Wellavik.Drucken;
using Xunit;

namespace Schiessen.Tests
{
    public class RanglisteTests : TestBasis
    {
        public RanglisteTests()
        {
            Sql("INSERT INTO Schütze (SchützeId, Vorname, Name, VereinId, Jahrgang) VALUES (3, 'Max', 'Aebi', 1, @p0), (4, 'Nina', 'Zaugg', 1, @p0), (5, 'Otto', 'Weber', 1, @p0)", Jahr - 40);
            ResultatRepository.Save(1, 1, 2, 1, Text(90, 0, 10, 10, 10, 10, 10, 10, 10, 10, 5, 5));
            ResultatRepository.Save(1, 1, 1, 1, Text(90, 1, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9));
            ResultatRepository.Save(1, 1, 3, 1, Text(80, 0, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8));
            ResultatRepository.Save(1, 1, 5, 1, Text(85, 0, 9, 9, 9, 9, 9, 8, 8, 8, 8, 8));
        }

        /// <summary>
        /// ResultatText des Sektionsstichs: Probe ohne Werte, dann zweimal fünf gezählte Schüsse.
        /// </summary>
        internal static string Text(int total, int auszeichnung, params int[] schüsse)
        {
            // Numbers the values from 1, so Serie(2, {9,8}) gives "|SerieId:2:1;1:9;2:8".
            string Serie(int id, IEnumerable<int> werte) => "|SerieId:" + id + ":1;" + string.Join(";", werte.Select((w, i) => (i + 1) + ":" + w));
            // A probe series 1 with flag 0 and two zeros comes first; the first five shots go to
            // series 2 and the rest to series 3.
            return "Total:" + total + ":" + auszeichnung + ":2|SerieId:1:0;1:0;2:0" + Serie(2, schüsse.Take(5)) + Serie(3, schüsse.Skip(5));
        }

        private List<string[]> NeueListe(string art, HashSet<string> vorher)
        {
            // Add returns true only for paths not seen before, and every path is recorded, so
            // exactly one new matching file must exist since the previous call or Single throws.
            string datei = Directory.GetFiles(Ordner, "Sektion_" + art + "_*.csv").Single(f => vorher.Add(f));
            // Splits on ';' and strips quotes from each field, so a quoted semicolon inside a
            // field would split that field.
            return File.ReadAllLines(datei).Select(l => l.Split(';').Select(z => z.Trim('"')).ToArray()).ToList();
        }

        private static string[] Spalte(List<string[]> liste, string name)
        {
            // Row 1 holds the column headers and data starts at row 2; a missing header gives
            // index -1 and throws when a row is read.
            int index = System.Array.IndexOf(liste[1], name);
            return liste.Skip(2).Select(z => z[index]).ToArray();
        }

        [Fact]
        public void Einzel_RangInDerSortierungDesStichs()
        {
            var vorher = new HashSet<string>();
            List<string[]> liste = null;
            // Mode 0 orders by name; modes 1 and 2 rank Eva and Hans, both on 90, in opposite
            // orders ahead of Weber (85) and Aebi (80). Ranks run 1 to 4 even for the tie.
            foreach (var (sortierArt, namen) in new[] { (0, new[] { "Aebi", "Beispiel", "Muster", "Weber" }), (1, new[] { "Beispiel", "Muster", "Weber", "Aebi" }), (2, new[] { "Muster", "Beispiel", "Weber", "Aebi" }) })
            {
                Sql("UPDATE Stich SET SortierArtEinzel = @p0 WHERE StichId = 1", sortierArt);
                new CreateCSVRangliste();
                liste = NeueListe("Einzel", vorher);
                Assert.Equal(namen, Spalte(liste, "Name"));
                Assert.Equal(new[] { "1", "2", "3", "4" }, Spalte(liste, "Rang"));
            }
            // After the loop the list is from mode 2, where Hans comes first with the Kranz saved
            // for him.
            Assert.Equal("Kranz", Spalte(liste, "Auszeichnung")[0]);
        }

        [Fact]
        public void Gruppe_RangNurFürVolleGruppenUndSchussZahlenAllerMitglieder()
        {
            Sql("INSERT INTO Gruppe VALUES (2, 'Musterdorf 2', 1, 0, 1, 1), (3, 'Musterdorf 3', 1, 0, 1, 1)");
            // Group 1 holds Hans and Eva, group 2 holds Aebi and Nina, and group 3 holds only
            // Weber.
            Sql("INSERT INTO GruppeSchütze VALUES (1, 1, 1, 1, 1, 1), (2, 1, 1, 1, 2, 0), (3, 2, 1, 1, 3, 0), (4, 2, 1, 1, 4, 0), (5, 3, 1, 1, 5, 0)");
            new CreateCSVRangliste();
            var liste = NeueListe("Gruppe", new HashSet<string>());
            Assert.Equal(new[] { "Musterdorf 1", "Musterdorf 3", "Musterdorf 2" }, Spalte(liste, "Gruppenname"));
            // Group 3 has a single member and gets no rank; group 2 has two members and is ranked
            // even though Nina has no result. The list sorts by total: 90+90 = 180, then 85, then
            // 80.
            Assert.Equal(new[] { "1", "", "2" }, Spalte(liste, "Rang"));
            Assert.Equal(new[] { "180", "85", "80" }, Spalte(liste, "Total"));
            // Nina has no result: she adds nothing to Max's ten eights.
            Assert.Equal(new[] { "0", "5", "10" }, Spalte(liste, "8"));
            // All eight tens in group 1 come from Eva.
            Assert.Equal(new[] { "8", "0", "0" }, Spalte(liste, "10"));
        }

        [Fact]
        public void DateiName_JederTeilAufgefüllt()
        {
            // CreateCSVDateiName is private static and is reached through reflection.
            MethodInfo name = typeof(CreateCSVRangliste).GetMethod("CreateCSVDateiName", BindingFlags.Static | BindingFlags.NonPublic);
            string Name(System.DateTime jetzt) => (string)name.Invoke(null, new object[] { "K", "Einzel", jetzt, ".csv" });
            Assert.Equal("K_Einzel_20240111020304005.csv", Name(new System.DateTime(2024, 1, 11, 2, 3, 4, 5)));
            // Without padding, 11 January and 1 November would both give "2024111…"; the padded
            // names differ.
            Assert.NotEqual(Name(new System.DateTime(2024, 11, 1, 2, 3, 4, 5)), Name(new System.DateTime(2024, 1, 11, 2, 3, 4, 5)));
        }
    }
}
