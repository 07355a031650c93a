/*
 * Stores and reads a Schütze's result of one Stich in one Anlass, kept as the text format
 * described on the class plus three numbers copied from its header. Save splits the header so
 * Total, AuszeichnungId and KategorieId land in their own columns, which StatistikRepository then
 * filters on without parsing text. GetTotalInfoResultat gathers Verein, WaffenTyp, Gruppe and
 * Auszeichnung through the other repositories and counts shot values from the text.
 * StatistikRepository counts Resultat and Gruppe rows for one Anlass, mostly built on the shared
 * query ResultateImStich.
 */
using System.Collections.Generic;
using System.Linq;
using Wellavik.Data.Entity;
using static Wellavik.Data.Repository.DBGeneralRepository;

namespace Wellavik.Data.Repository
{
    /// <summary>
    /// ResultatText ist, was MyStichResultat.StichString baut:
    /// "Total:&lt;total&gt;:&lt;auszeichnungId&gt;:&lt;kategorieId&gt;" und je Serie
    /// "|SerieId:&lt;id&gt;:&lt;1 gezählt, 0 Probe&gt;;1:&lt;v&gt;;…;10:&lt;v&gt;".
    /// </summary>
    public static class ResultatRepository
    {
        /// <summary>
        /// Filled by GetTotalInfoResultat; without a Resultat, total stays 0 and hatAuszeichnung
        /// and tiefschuss stay null.
        /// </summary>
        public class SchützenResultat
        {
            public Schütze schütze;
            public Verein verein;
            public WaffenTyp waffenTyp;
            public Gruppe gruppe;
            public Auszeichnung hatAuszeichnung;
            public int total;
            /// <summary>
            /// Schusswert als Text → Anzahl solcher Schüsse in den gezählten Serien; null ohne
            /// Resultat.
            /// </summary>
            public Dictionary<string, int> tiefschuss;
        }

        /// <summary>
        /// null when there is none; the object carries only WaffenTypId and ResultatText.
        /// </summary>
        public static Resultat GetResultat(int anlassId, int stichId, int schützeId) => First<Resultat>("SELECT * FROM Resultat WHERE AnlassId = @p0 AND StichId = @p1 AND SchützeId = @p2", anlassId, stichId, schützeId);

        public static void Save(int anlassId, int stichId, int schützeId, int waffenTypId, string resultatText)
        {
            // kopf is ["Total", total, auszeichnungId, kategorieId]; e.g. "Total:95:3:2|SerieId:…"
            // yields 95, 3 and 2. A header with fewer than four parts or a non-number throws
            // before anything is inserted.
            string[] kopf = resultatText.Split('|')[0].Split(':');
            // Only inserts; no existing row is updated here.
            Execute("INSERT INTO Resultat (AnlassId, StichId, SchützeId, WaffenTypId, ResultatText, Total, AuszeichnungId, KategorieId) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", anlassId, stichId, schützeId, waffenTypId, resultatText, int.Parse(kopf[1]), int.Parse(kopf[2]), int.Parse(kopf[3]));
        }

        public static void Delete(int anlassId, int stichId, int schützeId) => Execute("DELETE FROM Resultat WHERE AnlassId = @p0 AND StichId = @p1 AND SchützeId = @p2", anlassId, stichId, schützeId);

        public static SchützenResultat GetTotalInfoResultat(int anlassId, Stich stich, Schütze schütze)
        {
            Resultat resultat = GetResultat(anlassId, stich.StichId, schütze.SchützeId);
            GruppeSchütze gruppeSchütze = GruppeSchützeRepository.GetGruppeSchützeBy(anlassId, stich.StichId, schütze.SchützeId);
            var info = new SchützenResultat
            {
                schütze = schütze,
                verein = VereinRepository.GetByKey(schütze.VereinId),
                waffenTyp = WaffenTypRepository.GetByKey(resultat?.WaffenTypId ?? 0),
                gruppe = gruppeSchütze == null ? null : GruppeRepository.GetByKey(gruppeSchütze.GruppeId),
            };
            if (resultat == null)
            {
                return info;
            }
            // Segment 0 is the header, each later one a series.
            string[] serien = resultat.ResultatText.Split('|');
            string[] kopf = serien[0].Split(':');
            info.total = int.Parse(kopf[1]);
            // null if no Auszeichnung has the header's id, e.g. 0.
            info.hatAuszeichnung = First<Auszeichnung>("SELECT * FROM Auszeichnung WHERE AuszeichnungId = @p0", int.Parse(kopf[2]));
            info.tiefschuss = new Dictionary<string, int>();
            // Each series splits at ';' into "SerieId:<id>:<flag>" and its shots; only series
            // whose third part is "1" are counted, so Probe series are skipped.
            foreach (string[] schüsse in serien.Skip(1).Select(s => s.Split(';')).Where(s => s[0].Split(':')[2] == "1"))
            {
                // Each shot "n:v" yields v, and "0" entries are skipped. Example:
                // "SerieId:5:1;1:10;2:9;3:10;4:0" adds 2 to "10" and 1 to "9".
                foreach (string wert in schüsse.Skip(1).Select(s => s.Split(':')[1]).Where(w => w != "0"))
                {
                    // A value seen for the first time starts at 0 before the increment.
                    info.tiefschuss[wert] = (info.tiefschuss.TryGetValue(wert, out int anzahl) ? anzahl : 0) + 1;
                }
            }
            return info;
        }
    }

    /// <summary>
    /// Die Zahlen, die ZeichneStatistik druckt.
    /// </summary>
    public static class StatistikRepository
    {
        private const string ResultateImStich = "SELECT COUNT(*) FROM Resultat r WHERE r.AnlassId = @p0 AND r.StichId = @p1";

        /// <summary>
        /// DISTINCT makes a Schütze with results in three Stiche count once.
        /// </summary>
        public static int AnzahlAnlassTeilnehmer(int anlassId) => Count("SELECT COUNT(DISTINCT SchützeId) FROM Resultat WHERE AnlassId = @p0", anlassId);

        /// <summary>
        /// Counts names, so a GruppeName used in two Stiche counts once.
        /// </summary>
        public static int AnzahlAnlassGruppen(int anlassId) => Count("SELECT COUNT(DISTINCT GruppeName) FROM Gruppe WHERE AnlassId = @p0", anlassId);

        /// <summary>
        /// Counts Resultat rows of the Stich.
        /// </summary>
        public static int AnzahlAnlassStichTeilnehmer(int anlassId, int stichId) => Count(ResultateImStich, anlassId, stichId);

        /// <summary>
        /// Die Schützen mit einem Resultat in diesem Stich und in keinem anderen des Anlasses.
        /// </summary>
        public static int AnzahlAnlassStichTeilnehmerNurDieserStich(int anlassId, int stichId) => Count(ResultateImStich + " AND NOT EXISTS (SELECT 1 FROM Resultat o WHERE o.AnlassId = @p0 AND o.SchützeId = r.SchützeId AND o.StichId <> @p1)", anlassId, stichId);

        /// <summary>
        /// Counts every Gruppe row of the Stich, unlike the name count in AnzahlAnlassGruppen.
        /// </summary>
        public static int AnzahlAnlassStichGruppen(int anlassId, int stichId) => Count("SELECT COUNT(*) FROM Gruppe WHERE AnlassId = @p0 AND StichId = @p1", anlassId, stichId);

        /// <summary>
        /// Die Gruppen des Stichs, deren Name in keinem anderen Stich des Anlasses steht.
        /// </summary>
        public static int AnzahlGruppenNurInDemStich(int anlassId, int stichId) => Count("SELECT COUNT(*) FROM Gruppe g WHERE g.AnlassId = @p0 AND g.StichId = @p1 AND NOT EXISTS (SELECT 1 FROM Gruppe o WHERE o.AnlassId = @p0 AND o.GruppeName = g.GruppeName AND o.StichId <> @p1)", anlassId, stichId);

        /// <summary>
        /// Uses the KategorieId column that ResultatRepository.Save copied from the header.
        /// </summary>
        public static int AnzahlAnlassStichKategorie(int anlassId, int stichId, int kategorieId) => Count(ResultateImStich + " AND r.KategorieId = @p2", anlassId, stichId, kategorieId);

        /// <summary>
        /// Die Schüsse eines Teilnehmers: AnzahlSchuss der gezählten Serien.
        /// </summary>
        public static int AnzahlStichSchuss(int stichId) => Count("SELECT SUM(AnzahlSchuss) FROM Serie WHERE StichId = @p0 AND IstProbe = 0", stichId);

        /// <summary>
        /// Uses the WaffenTypId column stored with each Resultat.
        /// </summary>
        public static int AnzahlAnlassStichWaffenTypeTeilnehmer(int anlassId, int stichId, int waffenTypId) => Count(ResultateImStich + " AND r.WaffenTypId = @p2", anlassId, stichId, waffenTypId);

        /// <summary>
        /// waffenTypId -1 zählt jeden Waffentyp.
        /// </summary>
        public static int AnzahlAuszeichnungen(int anlassId, int stichId, int waffenTypId, int auszeichnungId) => Count(ResultateImStich + " AND r.AuszeichnungId = @p3 AND (@p2 = -1 OR r.WaffenTypId = @p2)", anlassId, stichId, waffenTypId, auszeichnungId);
    }
}
