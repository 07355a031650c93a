/*
 * Checks repository rules on the sample data and the results from Resultate. The tests count
 * statistics per event, stich, category, weapon type and award, read a shooter's total info with
 * per-value shot counts, ask for new keys, and check whether shooters, clubs and weapon types are
 * in use. Resultate is internal static so other test classes can reuse the same setup.
 */
using System.Collections.Generic;
using Wellavik.Data.Entity;
using Wellavik.Data.Repository;
using Xunit;

namespace Schiessen.Tests
{
    public class RegelnTests : TestBasis
    {
        /// <summary>
        /// Hans: Sektionsstich mit Stgw90 und Kranz, Kranzstich; Eva: nur Sektionsstich mit dem
        /// Karabiner ohne Auszeichnung. Gruppe "Musterdorf 1" auch im Kranzstich, "Musterdorf 2"
        /// nur im Sektionsstich.
        /// </summary>
        internal static void Resultate()
        {
            ResultatRepository.Save(1, 1, 1, 1, RanglisteTests.Text(91, 1, 10, 10, 10, 9, 9, 9, 9, 9, 8, 8));
            // The fourth argument 2 is Eva's weapon type, which
            // AnzahlAnlassStichWaffenTypeTeilnehmer counts below, and the trailing header field is
            // changed from 2 to 1.
            ResultatRepository.Save(1, 1, 2, 2, RanglisteTests.Text(70, 0, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7).Replace("Total:70:0:2", "Total:70:0:1"));
            // Hans in stich 2 gets a single series of six shots, 10 + 5×9 = 55.
            ResultatRepository.Save(1, 2, 1, 1, "Total:55:3:2|SerieId:4:1;1:10;2:9;3:9;4:9;5:9;6:9;7:0;8:0;9:0;10:0");
            Sql("INSERT INTO Gruppe VALUES (2, 'Musterdorf 1', 1, 0, 1, 2), (3, 'Musterdorf 2', 1, 1, 1, 1)");
        }

        [Fact]
        public void Statistik_ZählenJeAnlassStichKategorieWaffenTypUndAuszeichnung()
        {
            Resultate();
            Assert.Equal(2, StatistikRepository.AnzahlAnlassTeilnehmer(1));
            Assert.Equal(2, StatistikRepository.AnzahlAnlassGruppen(1));
            Assert.Equal(2, StatistikRepository.AnzahlAnlassStichTeilnehmer(1, 1));
            // Only Eva shot stich 1 alone, because Hans also has a stich 2 result; for stich 2
            // that leaves nobody.
            Assert.Equal(1, StatistikRepository.AnzahlAnlassStichTeilnehmerNurDieserStich(1, 1));
            Assert.Equal(0, StatistikRepository.AnzahlAnlassStichTeilnehmerNurDieserStich(1, 2));
            Assert.Equal(2, StatistikRepository.AnzahlAnlassStichGruppen(1, 1));
            Assert.Equal(1, StatistikRepository.AnzahlGruppenNurInDemStich(1, 1));
            Assert.Equal(1, StatistikRepository.AnzahlAnlassStichKategorie(1, 1, 1));
            Assert.Equal(10, StatistikRepository.AnzahlStichSchuss(1));
            Assert.Equal(1, StatistikRepository.AnzahlAnlassStichWaffenTypeTeilnehmer(1, 1, 2));
            Assert.Equal(1, StatistikRepository.AnzahlAuszeichnungen(1, 1, -1, 1));
            Assert.Equal(0, StatistikRepository.AnzahlAuszeichnungen(1, 1, 2, 1));
        }

        [Fact]
        public void TotalInfo_TiefschussNurAusGezähltenSerienUndNullOhneResultat()
        {
            Resultate();
            Stich stich = StichRepository.GetByKey(1);
            var hans = ResultatRepository.GetTotalInfoResultat(1, stich, SchützeRepository.GetByKey(1));
            Assert.Equal(91, hans.total);
            Assert.Equal("Kranz", hans.hatAuszeichnung.AuszeichnungName);
            // Only the counted series enter the counts: 10,10,10,9,9,9,9,9,8,8 gives three 10s,
            // five 9s and two 8s, and the probe zeros are left out.
            Assert.Equal(new Dictionary<string, int> { ["10"] = 3, ["9"] = 5, ["8"] = 2 }, hans.tiefschuss);
            Sql("INSERT INTO Schütze (SchützeId, Name, VereinId, Jahrgang) VALUES (3, 'Ohne', 0, 1990)");
            var ohne = ResultatRepository.GetTotalInfoResultat(1, stich, SchützeRepository.GetByKey(3));
            // A shooter with no result gives a null count table and a total of 0.
            Assert.Null(ohne.tiefschuss);
            Assert.Equal(0, ohne.total);
        }

        [Fact]
        public void NeuerSchlüsselUndVerwendungsprüfung()
        {
            // The empty GruppeSchütze table yields 1, and Schütze, which holds keys 1 and 2,
            // yields 3.
            Assert.Equal(1, DBGeneralRepository.GetNewKey("GruppeSchützeId", "GruppeSchütze"));
            Assert.Equal(3, DBGeneralRepository.GetNewKey("SchützeId", "Schütze"));
            Sql("INSERT INTO Schütze (SchützeId, Name, VereinId) VALUES (3, 'Ohne', 0); INSERT INTO Verein (VereinId, VereinName) VALUES (2, 'Leer'), (3, 'Nur Gruppe'); INSERT INTO WaffenTyp VALUES (3, 'Frei', 'F'), (4, 'Nur Resultat', 'R')");
            Sql("INSERT INTO Gruppe VALUES (2, 'G', 3, 0, 1, 1); INSERT INTO GruppeSchütze VALUES (1, 1, 1, 1, 2, 0)");
            ResultatRepository.Save(1, 2, 1, 4, "Total:0:0:0");
            // Shooter 2 is in use only through the group row, and shooter 3 is not used anywhere.
            Assert.Equal(new[] { true, true, false }, new[] { SchützeRepository.UsedCheck(1), SchützeRepository.UsedCheck(2), SchützeRepository.UsedCheck(3) });
            // Club 3 is used only as the club of group 2, and club 2 is not used.
            Assert.Equal(new[] { true, false, true }, new[] { VereinRepository.UsedCheck(1), VereinRepository.UsedCheck(2), VereinRepository.UsedCheck(3) });
            // Weapon type 4 is used only by the result saved just above, whose fourth argument is
            // 4.
            Assert.Equal(new[] { true, false, true }, new[] { WaffenTypRepository.UsedCheck(1), WaffenTypRepository.UsedCheck(3), WaffenTypRepository.UsedCheck(4) });
        }
    }
}
