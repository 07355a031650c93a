/*
 * Table-specific access classes that pass SQL strings and positional values to DBGeneralRepository
 * (Query, First, Count, Execute, Save) and return its results unchanged. Filter methods wrap the
 * text as "%filter%" for LIKE, so an empty filter matches every row whose compared columns are not
 * NULL. UsedCheck methods add up references from other tables, and list methods join through link
 * tables such as AnlassStich, GruppeSchütze and StichWaffenTyp. Queries returning
 * VereinSchützeView share the column list VereinSchützeRepository.Spalten.
 */
using System.Collections.Generic;
using Wellavik.Data.Entity;
using Wellavik.Data.Entity.GridView;
using static Wellavik.Data.Repository.DBGeneralRepository;

namespace Wellavik.Data.Repository
{
    public static class SchützeRepository
    {
        /// <summary>
        /// null when no row has this key.
        /// </summary>
        public static Schütze GetByKey(int schützeId) => First<Schütze>("SELECT * FROM Schütze WHERE SchützeId = @p0", schützeId);

        /// <summary>
        /// Insert, update or delete is chosen by schütze.State.
        /// </summary>
        public static void Save(Schütze schütze) => DBGeneralRepository.Save(schütze, "Schütze");

        /// <summary>
        /// true, wenn der Schütze ein Resultat oder einen Platz in einer Gruppe hat.
        /// </summary>
        public static bool UsedCheck(int schützeId) => Count("SELECT (SELECT COUNT(*) FROM Resultat WHERE SchützeId = @p0) + (SELECT COUNT(*) FROM GruppeSchütze WHERE SchützeId = @p0)", schützeId) > 0;

        /// <summary>
        /// Sorted by Name, then Vorname.
        /// </summary>
        public static List<Schütze> GetByVereinId(int vereinId) => Query<Schütze>("SELECT * FROM Schütze WHERE VereinId = @p0 ORDER BY Name, Vorname", vereinId);

        /// <summary>
        /// Die Schützen des Vereins zum Filter, die in keiner Gruppe dieses Stichs im Anlass sind.
        /// </summary>
        public static List<VereinSchützeView> GetAllByVereinId(string filter, int vereinId, int stichId, int anlassId)
        {
            // @p0 is the filter, matched against Name or Vorname, @p1 the Verein, and @p2 and @p3
            // the Stich and Anlass of the exclusion subquery. The inner JOIN drops Schützen whose
            // VereinId has no Verein row, unlike VereinSchützeRepository.GetAll.
            return Query<VereinSchützeView>(VereinSchützeRepository.Spalten + "FROM Schütze s JOIN Verein v ON v.VereinId = s.VereinId WHERE s.VereinId = @p1 AND (s.Name LIKE @p0 OR s.Vorname LIKE @p0) AND s.SchützeId NOT IN (SELECT SchützeId FROM GruppeSchütze WHERE StichId = @p2 AND AnlassId = @p3) ORDER BY s.Name, s.Vorname", "%" + filter + "%", vereinId, stichId, anlassId);
        }

        /// <summary>
        /// Die Schützen mit einem Resultat im Stich des Anlasses.
        /// </summary>
        public static List<Schütze> GetSchützen(int anlassId, int stichId) => Query<Schütze>("SELECT * FROM Schütze WHERE SchützeId IN (SELECT SchützeId FROM Resultat WHERE AnlassId = @p0 AND StichId = @p1)", anlassId, stichId);

        /// <summary>
        /// Die Mitglieder der Gruppe im Stich des Anlasses.
        /// </summary>
        public static List<Schütze> GetSchützen(int anlassId, int stichId, int gruppeId) => Query<Schütze>("SELECT * FROM Schütze WHERE SchützeId IN (SELECT SchützeId FROM GruppeSchütze WHERE AnlassId = @p0 AND StichId = @p1 AND GruppeId = @p2)", anlassId, stichId, gruppeId);
    }

    /// <summary>
    /// The result column names SchützeId, Name, Vorname and VereinName are what Query matches
    /// against VereinSchützeView's properties. Spalten ends with a space so callers append "FROM …"
    /// directly, and it uses the aliases s and v, which every appended FROM clause must define.
    /// </summary>
    public static class VereinSchützeRepository
    {
        /// <summary>
        /// Die Spalten der Zeile VereinSchützeView aus Schütze s und Verein v.
        /// </summary>
        internal const string Spalten = "SELECT s.SchützeId, s.Name, s.Vorname, v.VereinName ";

        /// <summary>
        /// The LEFT JOIN keeps Schützen without a matching Verein; their VereinName is NULL, so
        /// Query leaves it at its default and only Name or Vorname can match the filter.
        /// </summary>
        public static List<VereinSchützeView> GetAll(string filter) => Query<VereinSchützeView>(VereinSchützeRepository.Spalten + "FROM Schütze s LEFT JOIN Verein v ON v.VereinId = s.VereinId WHERE s.Name LIKE @p0 OR s.Vorname LIKE @p0 OR v.VereinName LIKE @p0 ORDER BY s.Name, s.Vorname", "%" + filter + "%");
    }

    public static class VereinRepository
    {
        /// <summary>
        /// A Verein with NULL Ort still matches through VereinName; rows are ordered by key.
        /// </summary>
        public static List<Verein> GetAll(string filter) => Query<Verein>("SELECT * FROM Verein WHERE VereinName LIKE @p0 OR Ort LIKE @p0 ORDER BY VereinId", "%" + filter + "%");

        public static Verein GetByKey(int vereinId) => First<Verein>("SELECT * FROM Verein WHERE VereinId = @p0", vereinId);

        /// <summary>
        /// Insert, update or delete is chosen by verein.State.
        /// </summary>
        public static void Save(Verein verein) => DBGeneralRepository.Save(verein, "Verein");

        /// <summary>
        /// true, wenn ein Schütze oder eine Gruppe auf den Verein verweist.
        /// </summary>
        public static bool UsedCheck(int vereinId) => Count("SELECT (SELECT COUNT(*) FROM Schütze WHERE VereinId = @p0) + (SELECT COUNT(*) FROM Gruppe WHERE VereinId = @p0)", vereinId) > 0;
    }

    public static class WaffenTypRepository
    {
        /// <summary>
        /// An empty filter lists every WaffenTyp with a non-NULL name or short name, ordered by
        /// key.
        /// </summary>
        public static List<WaffenTyp> GetAll(string filter) => Query<WaffenTyp>("SELECT * FROM WaffenTyp WHERE WaffenTypName LIKE @p0 OR WaffenTypNameKurz LIKE @p0 ORDER BY WaffenTypId", "%" + filter + "%");

        public static WaffenTyp GetByKey(int waffenTypId) => First<WaffenTyp>("SELECT * FROM WaffenTyp WHERE WaffenTypId = @p0", waffenTypId);

        /// <summary>
        /// Insert, update or delete is chosen by waffenTyp.State.
        /// </summary>
        public static void Save(WaffenTyp waffenTyp) => DBGeneralRepository.Save(waffenTyp, "WaffenTyp");

        /// <summary>
        /// true, wenn ein Resultat oder ein Stich den Waffentyp braucht.
        /// </summary>
        public static bool UsedCheck(int waffenTypId) => Count("SELECT (SELECT COUNT(*) FROM Resultat WHERE WaffenTypId = @p0) + (SELECT COUNT(*) FROM StichWaffenTyp WHERE WaffenTypId = @p0)", waffenTypId) > 0;

        /// <summary>
        /// Die im Stich erlaubten Waffentypen.
        /// </summary>
        public static List<WaffenTyp> GetByStichId(int stichId) => Query<WaffenTyp>("SELECT w.* FROM WaffenTyp w JOIN StichWaffenTyp sw ON sw.WaffenTypId = w.WaffenTypId WHERE sw.StichId = @p0 ORDER BY w.WaffenTypId", stichId);
    }

    /// <summary>
    /// If several rows have IstAktiv = 1, First returns whichever SQLite delivers first, since the
    /// query has no ORDER BY.
    /// </summary>
    public static class AnlassRepository
    {
        /// <summary>
        /// Der aktive Anlass oder null.
        /// </summary>
        public static Anlass GetAktive() => First<Anlass>("SELECT * FROM Anlass WHERE IstAktiv = 1");
    }

    public static class StichRepository
    {
        public static Stich GetByKey(int stichId) => First<Stich>("SELECT * FROM Stich WHERE StichId = @p0", stichId);

        /// <summary>
        /// A Stich linked to several rows with IstAktiv = 1 comes back once per such link.
        /// </summary>
        public static List<Stich> GetAllByActiveAnlass() => Query<Stich>("SELECT s.* FROM Stich s JOIN AnlassStich a ON a.StichId = s.StichId JOIN Anlass n ON n.AnlassId = a.AnlassId WHERE n.IstAktiv = 1 ORDER BY s.StichId");
    }

    public static class AnlassStichRepository
    {
        public static List<Stich> GetAllSticheBy(int anlassId) => Query<Stich>("SELECT s.* FROM Stich s JOIN AnlassStich a ON a.StichId = s.StichId WHERE a.AnlassId = @p0 ORDER BY s.StichId", anlassId);

        public static List<Stich> GetAllSticheNotUsed(int anlassId, string filter) => Query<Stich>("SELECT * FROM Stich WHERE StichName LIKE @p1 AND StichId NOT IN (SELECT StichId FROM AnlassStich WHERE AnlassId = @p0) ORDER BY StichId", anlassId, "%" + filter + "%");

        /// <summary>
        /// null when the Stich is not linked to the Anlass.
        /// </summary>
        public static AnlassStich GetAnlassStichBy(int anlassId, int stichId) => First<AnlassStich>("SELECT * FROM AnlassStich WHERE AnlassId = @p0 AND StichId = @p1", anlassId, stichId);

        /// <summary>
        /// Insert, update or delete is chosen by anlassStich.State.
        /// </summary>
        public static void Save(AnlassStich anlassStich) => DBGeneralRepository.Save(anlassStich, "AnlassStich");
    }

    public static class GruppeRepository
    {
        public static Gruppe GetByKey(int gruppeId) => First<Gruppe>("SELECT * FROM Gruppe WHERE GruppeId = @p0", gruppeId);

        /// <summary>
        /// Ordered by GruppeName.
        /// </summary>
        public static List<Gruppe> GetGruppe(int anlassId, int stichId) => Query<Gruppe>("SELECT * FROM Gruppe WHERE AnlassId = @p0 AND StichId = @p1 ORDER BY GruppeName", anlassId, stichId);
    }

    public static class GruppeSchützeRepository
    {
        /// <summary>
        /// Die Mitglieder der Gruppe im Stich des Anlasses.
        /// </summary>
        public static List<VereinSchützeView> GetAll(int gruppeId, int anlassId, int stichId) => Query<VereinSchützeView>(VereinSchützeRepository.Spalten + "FROM GruppeSchütze g JOIN Schütze s ON s.SchützeId = g.SchützeId LEFT JOIN Verein v ON v.VereinId = s.VereinId WHERE g.GruppeId = @p0 AND g.AnlassId = @p1 AND g.StichId = @p2 ORDER BY g.GruppeSchützeId", gruppeId, anlassId, stichId);

        /// <summary>
        /// Without GruppeId this finds the Schütze's membership in any Gruppe of the Stich and
        /// Anlass, the first one if there are several.
        /// </summary>
        public static GruppeSchütze GetGruppeSchützeBy(int anlassId, int stichId, int schützeId) => First<GruppeSchütze>("SELECT * FROM GruppeSchütze WHERE AnlassId = @p0 AND StichId = @p1 AND SchützeId = @p2", anlassId, stichId, schützeId);

        /// <summary>
        /// Same lookup restricted to one Gruppe.
        /// </summary>
        public static GruppeSchütze GetGruppeSchützeBy(int gruppeId, int anlassId, int stichId, int schützeId) => First<GruppeSchütze>("SELECT * FROM GruppeSchütze WHERE GruppeId = @p0 AND AnlassId = @p1 AND StichId = @p2 AND SchützeId = @p3", gruppeId, anlassId, stichId, schützeId);

        /// <summary>
        /// Filters by Gruppe and Anlass only, so links of every Stich come back, ordered by key.
        /// </summary>
        public static List<GruppeSchütze> GetByGruppeId(int gruppeId, int anlassId) => Query<GruppeSchütze>("SELECT * FROM GruppeSchütze WHERE GruppeId = @p0 AND AnlassId = @p1 ORDER BY GruppeSchützeId", gruppeId, anlassId);

        public static void Save(GruppeSchütze gruppeSchütze) => DBGeneralRepository.Save(gruppeSchütze, "GruppeSchütze");

        public static void EditGruppenChef(GruppeSchütze gruppeSchütze) => Execute("UPDATE GruppeSchütze SET IstGruppenChef = @p1 WHERE GruppeSchützeId = @p0", gruppeSchütze.GruppeSchützeId, gruppeSchütze.IstGruppenChef);
    }

    /// <summary>
    /// MaxSchussPunkt divides per row in SQL; with integer values SQLite divides as integers (95 /
    /// 10 gives 9), a row with AnzahlSchuss 0 yields NULL, which MAX ignores, and a Stich without
    /// series gives 0 through Count.
    /// </summary>
    public static class SerieRepository
    {
        /// <summary>
        /// Die Serien des Stichs nach SortNr.
        /// </summary>
        public static List<Serie> GetStichId(int stichId) => Query<Serie>("SELECT * FROM Serie WHERE StichId = @p0 ORDER BY SortNr", stichId);

        /// <summary>
        /// Der höchste Wert, den ein Schuss im Stich geben kann.
        /// </summary>
        public static int MaxSchussPunkt(int stichId) => Count("SELECT MAX(MaxSchussPunkt / AnzahlSchuss) FROM Serie WHERE StichId = @p0", stichId);
    }

    /// <summary>
    /// GetByJahrgang takes an age, not a year; BETWEEN includes both bounds, and with overlapping
    /// ranges First returns the first row found. In GetByStich the IN subquery lists each Kategorie
    /// once, even when several limits point to it.
    /// </summary>
    public static class KategorieRepository
    {
        /// <summary>
        /// Die Kategorie, deren Altersbereich das Alter enthält, oder null.
        /// </summary>
        public static Kategorie GetByJahrgang(int alter) => First<Kategorie>("SELECT * FROM Kategorie WHERE @p0 BETWEEN AlterVon AND AlterBis", alter);

        /// <summary>
        /// Die Kategorien mit einer Limite für eine Auszeichnung des Stichs.
        /// </summary>
        public static List<Kategorie> GetByStich(int stichId) => Query<Kategorie>("SELECT * FROM Kategorie WHERE KategorieId IN (SELECT l.KategorieId FROM AuszeichnungLimite l JOIN Auszeichnung a ON a.AuszeichnungId = l.AuszeichnungId WHERE a.StichId = @p0) ORDER BY AlterVon", stichId);
    }

    public static class AuszeichnungRepository
    {
        /// <summary>
        /// Ordered by key.
        /// </summary>
        public static List<Auszeichnung> GetByStichId(int stichId) => Query<Auszeichnung>("SELECT * FROM Auszeichnung WHERE StichId = @p0 ORDER BY AuszeichnungId", stichId);
    }

    public static class AuszeichnunglimiteViewRepository
    {
        /// <summary>
        /// Die Limiten der Kategorie des Schützen (nach Alter) für Stich und Waffentyp, die höchste
        /// zuerst; null, wenn es keine gibt.
        /// </summary>
        public static List<AuszeichnunglimiteView> GetBy(int stichId, int waffenTypId, int jahrgang)
        {
            // The age is the current year minus jahrgang, ignoring the birthday, so a birth year
            // 40 years back gives 40. @p0 is the Stich, @p1 the WaffenTyp and @p2 that age.
            var liste = Query<AuszeichnunglimiteView>("SELECT a.AuszeichnungId, a.AuszeichnungName, a.AuszeichnungNameKurz, l.KategorieId, l.Resultat FROM Auszeichnung a JOIN AuszeichnungLimite l ON l.AuszeichnungId = a.AuszeichnungId JOIN Kategorie k ON k.KategorieId = l.KategorieId WHERE a.StichId = @p0 AND l.WaffenTypId = @p1 AND @p2 BETWEEN k.AlterVon AND k.AlterBis ORDER BY l.Resultat DESC", stichId, waffenTypId, System.DateTime.Now.Year - jahrgang);
            // An empty result becomes null, so callers test for null, not for Count == 0.
            return liste.Count == 0 ? null : liste;
        }
    }
}
