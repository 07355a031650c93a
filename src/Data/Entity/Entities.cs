/*
 * Plain data classes whose public properties mirror table columns one to one.
 * DBGeneralRepository.Query fills them by matching each result column name to a property name.
 * DBGeneralRepository.Save builds its INSERT, UPDATE and DELETE from the same property names, so
 * renaming a property without its column breaks both directions. Each class inherits State from
 * EntityBase; Save reads State to pick the statement and leaves it out of the column list.
 */
using Wellavik.Data.Entity.Base;

namespace Wellavik.Data.Entity
{
    // Jede Entität entspricht der gleichnamigen Tabelle in Schema.sql; die erste Eigenschaft ist
    // der Schlüssel.
    public class Schütze : EntityBase
    {
        /// <summary>
        /// The key, used in Save's WHERE clause for Update and Delete; GetNewKey can supply the
        /// next free value before an insert.
        /// </summary>
        public int SchützeId { get; set; }
        public string Anrede { get; set; }
        public string Lizenz { get; set; }
        public string Vorname { get; set; }
        public string Name { get; set; }
        public int VereinId { get; set; }
        public string Strasse { get; set; }
        public string StrassenNr { get; set; }
        public int PLZ { get; set; }
        public string Ort { get; set; }
        public string Telefon { get; set; }
        public string EMail { get; set; }
        public string Bankdaten { get; set; }
        public string Komentar { get; set; }
        /// <summary>
        /// Birth year: AuszeichnunglimiteViewRepository.GetBy turns it into an age by subtracting
        /// it from the current year.
        /// </summary>
        public int Jahrgang { get; set; }
    }

    public class Verein : EntityBase
    {
        public int VereinId { get; set; }
        public string VereinName { get; set; }
        public int PLZ { get; set; }
        public string Ort { get; set; }
        public string Komentar { get; set; }
    }

    public class WaffenTyp : EntityBase
    {
        public int WaffenTypId { get; set; }
        public string WaffenTypName { get; set; }
        public string WaffenTypNameKurz { get; set; }
    }

    public class Anlass : EntityBase
    {
        public int AnlassId { get; set; }
        public string AnlassBezeichnung { get; set; }
        /// <summary>
        /// 1 beim aktiven Anlass.
        /// </summary>
        public int IstAktiv { get; set; }
    }

    public class Stich : EntityBase
    {
        public int StichId { get; set; }
        public string StichName { get; set; }
        public string StichNameKurz { get; set; }
        public int GruppenGrösse { get; set; }
        public int SortierArtEinzel { get; set; }
        public int SortierArtGruppe { get; set; }
    }

    public class Serie : EntityBase
    {
        public int SerieId { get; set; }
        public int SortNr { get; set; }
        public string SerieBezeichnung { get; set; }
        public int AnzahlSchuss { get; set; }
        /// <summary>
        /// Maximum of the whole series; SerieRepository.MaxSchussPunkt divides it by AnzahlSchuss
        /// to get the highest value of one shot, e.g. 100 over 10 shots gives 10.
        /// </summary>
        public int MaxSchussPunkt { get; set; }
        /// <summary>
        /// 0 marks a counted series, the only kind StatistikRepository.AnzahlStichSchuss sums; the
        /// per-series flag inside ResultatText uses 1 for counted instead.
        /// </summary>
        public int IstProbe { get; set; }
    }

    public class Kategorie : EntityBase
    {
        public int KategorieId { get; set; }
        public string KategorieName { get; set; }
        public string KategorieNameKurz { get; set; }
        /// <summary>
        /// Both bounds are inclusive, since the queries compare with SQL BETWEEN: AlterVon 17 and
        /// AlterBis 20 accept ages 17, 18, 19 and 20.
        /// </summary>
        public int AlterVon { get; set; }
        public int AlterBis { get; set; }
    }

    public class Auszeichnung : EntityBase
    {
        public int AuszeichnungId { get; set; }
        public string AuszeichnungName { get; set; }
        public string AuszeichnungNameKurz { get; set; }
    }

    public class Gruppe : EntityBase
    {
        public int GruppeId { get; set; }
        public string GruppeName { get; set; }
        public int VereinId { get; set; }
        /// <summary>
        /// The only bool property; Query fills it with Convert.ChangeType from the stored integer,
        /// so any nonzero value reads as true.
        /// </summary>
        public bool OhneRanglistenWertung { get; set; }
        public int AnlassId { get; set; }
        public int StichId { get; set; }
    }

    public class GruppeSchütze : EntityBase
    {
        public int GruppeSchützeId { get; set; }
        public int GruppeId { get; set; }
        public int AnlassId { get; set; }
        public int StichId { get; set; }
        public int SchützeId { get; set; }
        /// <summary>
        /// GruppeSchützeRepository.EditGruppenChef writes this column on its own, without touching
        /// the other columns.
        /// </summary>
        public int IstGruppenChef { get; set; }
    }

    public class AnlassStich : EntityBase
    {
        public int AnlassStichId { get; set; }
        public int AnlassId { get; set; }
        public int StichId { get; set; }
    }

    public class Resultat : EntityBase
    {
        /// <summary>
        /// Holds only two columns of the Resultat table; Query skips the others (AnlassId,
        /// SchützeId, Total and the rest) because no property has their name. Rows are written by
        /// ResultatRepository.Save, not by DBGeneralRepository.Save.
        /// </summary>
        public int WaffenTypId { get; set; }
        public string ResultatText { get; set; }
    }
}
