/*
 * Exports the active event's ranking lists as semicolon-separated CSV files, two per Stich: one
 * ranks single shooters and one ranks groups. Constructing the class loads the active Anlass into
 * _anlass and, when there is one, runs CreateCSV at once. CreateCSV walks the event's Stiche and
 * calls both builders for each. Each builder fills a DataTable from the repositories and sorts it
 * through a DataView by the Stich's stored sort mode. It then writes a title line, a column-name
 * line and one line per row, every field quoted by CleanValue, to a time-stamped file named by
 * CreateCSVDateiName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Wellavik.Data.Entity;
using Wellavik.Data.Repository;

namespace Wellavik.Drucken
{
    public class CreateCSVRangliste
    {
        #region "Constructor"
        /// <summary>
        /// The whole export runs inside the constructor, so creating an instance is what writes the
        /// files. With no active event it only shows a warning, and _anlass stays null.
        /// </summary>
        public CreateCSVRangliste()
        {
            _anlass = AnlassRepository.GetAktive();

            if (_anlass == null)
            {
                MessageBox.Show("Kein aktiver Anlass.", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
            }
            else
            {
                CreateCSV();
            }
        }
        #endregion

        #region "Private Members"
        /// <summary>
        /// Active event, read once in the constructor; every builder takes its AnlassId and its
        /// name from it.
        /// </summary>
        private readonly Anlass _anlass;
        #endregion

        #region "Privtae Methoden"
        /// <summary>
        /// Each Stich yields two files, single list first, then group list. An exception from a
        /// builder or a file write propagates and stops the remaining Stiche. The counter serves
        /// only to warn when the loop body never ran, that is, when the event has no Stiche.
        /// </summary>
        private void CreateCSV()
        {
            try
            {
                int anzahlStich = 0;
                foreach (Stich s in AnlassStichRepository.GetAllSticheBy(_anlass.AnlassId))
                {
                    anzahlStich++;
                    CreateCSVEinzelSchützen(s);
                    CreateCSVGruppenSchützen(s);
                }

                if (anzahlStich == 0)
                {
                    MessageBox.Show("Der Anlass hat keine Stiche", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Builds the single ranking of one Stich: one row per shooter with address, club, weapon
        /// type, award, group and one column per shot value. It then sorts the rows and writes
        /// them. No file is written when the Stich has no shooters.
        /// </summary>
        private void CreateCSVEinzelSchützen(Stich stich)
        {
            // Highest point value a shot can score in this Stich; it decides how many per-value
            // columns follow the fixed ones.
            int maxSchuss = SerieRepository.MaxSchussPunkt(stich.StichId);

            DataTable dt = new DataTable();

            dt.Columns.Add("Rang", Type.GetType("System.String"));
            dt.Columns.Add("Total", Type.GetType("System.Int16"));
            dt.Columns.Add("Name", Type.GetType("System.String"));
            dt.Columns.Add("Vorname", Type.GetType("System.String"));
            dt.Columns.Add("Strasse", Type.GetType("System.String"));
            dt.Columns.Add("StrassenNr", Type.GetType("System.String"));
            dt.Columns.Add("PLZ", Type.GetType("System.Int16"));
            dt.Columns.Add("Ort", Type.GetType("System.String"));
            dt.Columns.Add("Jahrgang", Type.GetType("System.Int16"));
            dt.Columns.Add("Verein", Type.GetType("System.String"));
            dt.Columns.Add("WaffenTyp", Type.GetType("System.String"));
            dt.Columns.Add("WaffenTypKurz", Type.GetType("System.String"));
            dt.Columns.Add("Auszeichnung", Type.GetType("System.String"));
            dt.Columns.Add("Gruppenname", Type.GetType("System.String"));
            dt.Columns.Add("GruppenChef", Type.GetType("System.Boolean"));

            // Per-value columns are named by the value itself, highest first: with maxSchuss 10
            // they are "10", "9" down to "1". With maxSchuss 0 or below, none are added.
            for (int i = maxSchuss; i > 0; i--)
            {
                dt.Columns.Add(i.ToString(), Type.GetType("System.Int16"));
            }

            foreach (Schütze s in SchützeRepository.GetSchützen(_anlass.AnlassId, stich.StichId))
            {
                DataRow row = dt.NewRow();

                Wellavik.Data.Repository.ResultatRepository.SchützenResultat schützenResultat = ResultatRepository.GetTotalInfoResultat(_anlass.AnlassId, stich, s);

                row["Name"] = s.Name;
                row["Vorname"] = schützenResultat.schütze.Vorname;
                row["Strasse"] = schützenResultat.schütze.Strasse;
                row["StrassenNr"] = schützenResultat.schütze.StrassenNr;
                row["PLZ"] = schützenResultat.schütze.PLZ;
                row["Ort"] = schützenResultat.schütze.Ort;
                row["Jahrgang"] = schützenResultat.schütze.Jahrgang;
                // A VereinId of 0 or less counts as no club and is written as an empty field.
                if (schützenResultat.verein.VereinId > 0)
                {
                    row["Verein"] = schützenResultat.verein.VereinName;
                }
                else { row["Verein"] = ""; }

                row["WaffenTyp"] = schützenResultat.waffenTyp.WaffenTypName;
                row["WaffenTypKurz"] = schützenResultat.waffenTyp.WaffenTypNameKurz;

                // Rang is only a placeholder here; the rank written to the file comes from the
                // row's position after sorting.
                row["Rang"] = 0;
                row["Total"] = schützenResultat.total;
                row["Auszeichnung"] = schützenResultat.hatAuszeichnung != null ? schützenResultat.hatAuszeichnung.AuszeichnungName : "";
                row["Gruppenname"] = schützenResultat.gruppe != null ? schützenResultat.gruppe.GruppeName : "";
                row["GruppenChef"] = false;

                // The group leader flag is looked up only for shooters in a group. When no
                // membership record is found, it stays false. The using disposes the record after
                // it is read.
                if (schützenResultat.gruppe != null)
                {
                    using (GruppeSchütze gs = GruppeSchützeRepository.GetGruppeSchützeBy(_anlass.AnlassId, stich.StichId, s.SchützeId))
                    {
                        if (gs != null)
                        {
                            row["GruppenChef"] = gs.IstGruppenChef != 0;
                        }
                    }
                }

                // Copies the tiefschuss entry for each value into its column, keyed by the value
                // as text. Values with no entry get 0, so every shot column holds a number for
                // sorting.
                for (int i = maxSchuss; i > 0; i--)
                {
                    if (schützenResultat.tiefschuss.ContainsKey(i.ToString()))
                    {
                        row[i.ToString()] = schützenResultat.tiefschuss[i.ToString()];
                    }
                    else
                    {
                        row[i.ToString()] = 0;
                    }
                }
                dt.Rows.Add(row);
            }

            DataView dv = dt.DefaultView;

            string dvSort;
            // The sort mode is the Stich's stored int cast to SortierArtEinzel; any other value
            // throws NotImplementedException before a file is written. Example with maxSchuss 3
            // and TotalTiefSchussJahrgang: "Total DESC, 3 DESC, 2 DESC, 1 DESC, Jahrgang DESC".
            // TotalJahrganggTiefSchuss puts "Jahrgang ASC" right after Total instead.
            switch ((SortierArtEinzel)stich.SortierArtEinzel)
            {
                case SortierArtEinzel.NameVornameJahrgang:
                    dvSort = "Name ASC, Vorname ASC, Jahrgang ASC";
                    break;
                case SortierArtEinzel.TotalJahrganggTiefSchuss:
                    dvSort = "Total DESC, Jahrgang ASC";
                    for (int i = maxSchuss; i > 0; i--)
                    {
                        dvSort = dvSort + string.Format(", {0} DESC", i);
                    }
                    break;
                case SortierArtEinzel.TotalTiefSchussJahrgang:
                    dvSort = "Total DESC";
                    for (int i = maxSchuss; i > 0; i--)
                    {
                        dvSort = dvSort + string.Format(", {0} DESC", i);
                    }
                    dvSort += ", Jahrgang DESC";
                    break;
                default:
                    { throw new NotImplementedException(); }
            }

            dv.Sort = dvSort;

            // ToTable copies the rows in view order, so the loops below already see them sorted.
            DataTable tblNeu = dv.ToTable();

            if (tblNeu.Rows.Count > 0)
            {
                StringBuilder sbHeader = new StringBuilder();
                StringBuilder sbHeaderCaption = new StringBuilder();
                StringBuilder sbBody = new StringBuilder();

                // count starts at 1 and seperator at 2, so no separator goes before the first
                // column. The title sits above column one, and each further column adds exactly
                // one field, keeping the title line as wide as the data.
                int count = 1;
                int seperator = 2;

                sbHeader.Append(CleanValue(_anlass.AnlassBezeichnung + " " + stich.StichName) + ""); //1. eintrag Anlassname

                foreach (DataColumn t in tblNeu.Columns)
                {
                    if (sbHeaderCaption.Length > 0)
                    {
                        sbHeaderCaption.Append(";");
                    }

                    // The first per-value column gets the label Tiefschuss in the title line
                    // instead of an empty field; its separator is part of the same append.
                    if (t.ColumnName == maxSchuss.ToString())
                    {
                        sbHeader.Append(";" + CleanValue("Tiefschuss"));
                    }
                    else
                    {
                        if (count >= seperator)
                        {
                            sbHeader.Append(";");
                        }
                    }

                    sbHeaderCaption.Append(CleanValue(t.ColumnName));

                    count++;
                }
                sbHeader.Append(Environment.NewLine);
                sbHeaderCaption.Append(Environment.NewLine);

                // Ranks are positions in sorted order, starting at 1; equal totals still get
                // consecutive ranks.
                int rang = 1;
                foreach (DataRow row in tblNeu.Rows)
                {
                    for (int i = 0; i < tblNeu.Columns.Count; i++)
                    {
                        if (i > 0)
                        {
                            sbBody.Append(";");
                        }

                        if (tblNeu.Columns[i].ColumnName != "Rang")
                        {
                            sbBody.Append(CleanValue(row[i].ToString()));
                        }
                        else
                        {
                            sbBody.Append(CleanValue(rang.ToString()));
                        }
                    }

                    sbBody.Append(Environment.NewLine);

                    rang++;
                }

                // The name from CreateCSVDateiName has no directory part, so the file lands in the
                // current working directory. It is written as UTF-8 with a byte order mark, and an
                // existing file of the same name is overwritten.
                File.WriteAllText(CreateCSVDateiName(stich.StichNameKurz, "Einzel", DateTime.Now, ".csv"), sbHeader.ToString() + sbHeaderCaption.ToString() + sbBody.ToString(), Encoding.UTF8);
            }
        }

        /// <summary>
        /// Numbers match the values stored in Stich.SortierArtEinzel, which are cast directly to
        /// this enum.
        /// </summary>
        public enum SortierArtEinzel
        {
            NameVornameJahrgang = 0,
            TotalTiefSchussJahrgang = 1,
            TotalJahrganggTiefSchuss = 2
        }

        /// <summary>
        /// Erstellt die Rangliste für die Guppen im Stich
        /// die Reihenfolge 1 = Wert in der Datenbank!!!
        /// </summary>
        /// <param name="stich">Stich für welchen die Rangliste erstellt wird</param>
        private void CreateCSVGruppenSchützen(Stich stich)
        {
            // maxSchuss again sizes the per-value columns. GruppenGrösse adds one column per
            // member slot, Schütze1 to SchützeN, which hold the members' totals best first.
            int maxSchuss = SerieRepository.MaxSchussPunkt(stich.StichId);

            DataTable dt = new DataTable();

            dt.Columns.Add("Rang", Type.GetType("System.String"));
            dt.Columns.Add("Total", Type.GetType("System.Int16"));
            dt.Columns.Add("Gruppenname", Type.GetType("System.String"));
            dt.Columns.Add("Verein", Type.GetType("System.String"));
            dt.Columns.Add("OhneRanglistenWertung", Type.GetType("System.Boolean"));
            dt.Columns.Add("Gültig", Type.GetType("System.Boolean"));

            for (int i = 1; i <= stich.GruppenGrösse; i++)
            {
                dt.Columns.Add("Schütze" + i.ToString(), Type.GetType("System.Int16"));
            }

            for (int i = maxSchuss; i > 0; i--)
            {
                dt.Columns.Add(i.ToString(), Type.GetType("System.Int16"));
            }

            // Each group becomes one row. Member totals are summed into Total, their per-value
            // counts are added column by column, and the totals sorted high to low fill the member
            // slots.
            foreach (Gruppe g in GruppeRepository.GetGruppe(_anlass.AnlassId, stich.StichId))
            {
                int total = 0;
                ArrayList resultatList = new ArrayList();

                DataRow row = dt.NewRow();

                row["Gruppenname"] = g.GruppeName;
                row["OhneRanglistenWertung"] = g.OhneRanglistenWertung;

                // The club comes from VereinRepository by the group's VereinId; 0 or less counts
                // as none.
                Verein v = VereinRepository.GetByKey(g.VereinId);
                if (v.VereinId > 0)
                {
                    row["Verein"] = v.VereinName;
                }
                else { row["Verein"] = ""; }

                // All shot and member-slot cells start at 0. This lets the additions below parse
                // them, and groups with fewer members still sort on numbers.
                for (int i = maxSchuss; i > 0; i--)
                {
                    row[i.ToString()] = 0;
                }

                for (int i = 1; i <= stich.GruppenGrösse; i++)
                {
                    row["Schütze" + i.ToString()] = 0;
                }

                IEnumerable<Schütze> schütze = SchützeRepository.GetSchützen(_anlass.AnlassId, stich.StichId, g.GruppeId);

                row["Gültig"] = false; // muss true sein damit jeder Schütze in der Gruppe ein definitives Total hat!!!

                int count = 0;
                foreach (Schütze s in schütze)
                {
                    ResultatRepository.SchützenResultat schützenResultat = ResultatRepository.GetTotalInfoResultat(_anlass.AnlassId, stich, s);

                    total = total + schützenResultat.total;

                    count++;

                    resultatList.Add(schützenResultat.total);

                    for (int i = maxSchuss; i > 0; i--)
                    {
                        // A member without shot detail adds nothing.
                        if (schützenResultat.tiefschuss == null)
                        {
                            break;
                        }
                        else
                        {
                            if (schützenResultat.tiefschuss.ContainsKey(i.ToString()))
                            {
                                // Adds this member's entry to the group's running sum. Example:
                                // members with 2 and 1 in column "10" leave 3 there.
                                row[i.ToString()] = (int.Parse(row[i.ToString()].ToString())) + int.Parse(schützenResultat.tiefschuss[i.ToString()].ToString());
                            }
                        }
                    }
                }

                // A group is valid only when its member count equals GruppenGrösse exactly; fewer
                // or more members leave Gültig false.
                if (count == stich.GruppenGrösse)
                {
                    row["Gültig"] = true;
                }

                row["Total"] = total;

                // Sort followed by Reverse orders member totals high to low. Example: totals 85,
                // 92, 78 with GruppenGrösse 4 give Schütze1 92, Schütze2 85 and Schütze3 78, while
                // Schütze4 keeps 0 and the group stays invalid.
                resultatList.Sort();
                resultatList.Reverse();

                // Only GruppenGrösse slots are filled. With more members, the lowest totals get no
                // slot but still count in Total.
                for (int i = 0; i <= stich.GruppenGrösse - 1; i++)
                {
                    if (resultatList.Count > i)
                    {
                        row["Schütze" + (i + 1).ToString()] = (int)resultatList[i];
                    }
                }
                dt.Rows.Add(row);
            }

            DataView dv = dt.DefaultView;

            string dvSort;
            // Only one group sort mode exists, and any other stored value throws. Rows order by
            // Total, then each member slot best first, then the per-value sums from the highest
            // value down, all descending.
            switch ((SortierArtGruppe)stich.SortierArtGruppe)
            {
                case SortierArtGruppe.TotalEinzelresultatTiefschuss:
                    dvSort = "Total DESC";
                    for (int i = 0; i <= stich.GruppenGrösse - 1; i++)
                    {
                        dvSort = dvSort + ", Schütze" + (i + 1).ToString() + " DESC";
                    }

                    for (int i = maxSchuss; i > 0; i--)
                    {
                        dvSort = dvSort + ", " + i.ToString() + " DESC";
                    }
                    break;
                default:
                    { throw new NotImplementedException(); }
            }

            dv.Sort = dvSort;

            DataTable tblNeu = dv.ToTable();

            // Ranks go, in sorted order, only to rows that are valid and not excluded from
            // ranking. Other rows stay in the list with an empty Rang, and the next ranked row
            // takes the next number. Example: if the second row is invalid, rows one and three get
            // 1 and 2.
            int rang = 1;
            foreach (DataRow v in tblNeu.Rows)
            {
                if (!(bool)v["OhneRanglistenWertung"] && (bool)v["Gültig"])
                {
                    v["Rang"] = rang;
                    rang++;
                }
            }

            if (tblNeu.Rows.Count > 0)
            {
                StringBuilder sbHeader = new StringBuilder();
                StringBuilder sbHeaderCaption = new StringBuilder();
                StringBuilder sbBody = new StringBuilder();

                int count = 1;
                int seperator = 2;

                // The title line is built the same way as in the single list, with a second label
                // over the first member slot.
                sbHeader.Append(CleanValue(_anlass.AnlassBezeichnung + " " + stich.StichName) + ""); //1. eintrag Anlassname

                foreach (DataColumn t in tblNeu.Columns)
                {
                    if (sbHeaderCaption.Length > 0)
                    {
                        sbHeaderCaption.Append(";");
                    }

                    if (t.ColumnName == maxSchuss.ToString()) //Tiefschuss
                    {
                        sbHeader.Append(";" + CleanValue("Tiefschuss") + "");
                    }
                    else if (t.ColumnName == "Schütze1") //1. in die Stichdaten
                    {
                        sbHeader.Append(";" + CleanValue("Passen Einzelschützen") + "");
                    }
                    else
                    {
                        if (count >= seperator)
                        {
                            sbHeader.Append(";");
                        }
                    }

                    sbHeaderCaption.Append(CleanValue(t.ColumnName));

                    count++;
                }
                sbHeader.Append(Environment.NewLine);
                sbHeaderCaption.Append(Environment.NewLine);

                int counter = 1;
                foreach (DataRow row in tblNeu.Rows)
                {
                    for (int i = 0; i < tblNeu.Columns.Count; i++)
                    {
                        if (i > 0)
                        {
                            sbBody.Append(";");
                        }

                        // Unlike the single list, Rang is taken from the row as set above, so
                        // unranked rows write an empty quoted field.
                        sbBody.Append(CleanValue(row[i].ToString()));
                    }

                    sbBody.Append(Environment.NewLine);

                    counter++;
                }

                // The name uses Gruppe in place of Einzel; the two files of a Stich are named by
                // separate DateTime.Now calls.
                File.WriteAllText(CreateCSVDateiName(stich.StichNameKurz, "Gruppe", DateTime.Now, ".csv"), sbHeader.ToString() + sbHeaderCaption.ToString() + sbBody.ToString(), Encoding.UTF8);
            }
        }

        /// <summary>
        /// Value 0 is what Stich.SortierArtGruppe must hold for the group list to be written.
        /// </summary>
        public enum SortierArtGruppe
        {
            TotalEinzelresultatTiefschuss = 0
        }

        /// <summary>
        /// Each date part is zero-padded, so different moments give different names.
        /// </summary>
        private static string CreateCSVDateiName(string stichNameKurz, string RanglistenType, DateTime jetzt, string dateiEndung)
        {
            try
            {
                // The name is StichNameKurz, the list type and a 17-digit timestamp joined by
                // underscores, then the extension. The timestamp has 4 digits for the year, 2 each
                // for month through second and 3 for milliseconds. For example, "A" and "Gruppe"
                // give "A_Gruppe_" followed by the digits and ".csv".
                return stichNameKurz + "_" + RanglistenType + "_" + jetzt.Year.ToString("0000") + jetzt.Month.ToString("00") + jetzt.Day.ToString("00") + jetzt.Hour.ToString("00") + jetzt.Minute.ToString("00") + jetzt.Second.ToString("00") + jetzt.Millisecond.ToString("000") + dateiEndung;
            }
            catch { throw; }
        }

        #region "Utilities"
        /// <summary>
        /// Quotes every CSV field and doubles inner quotes, so Ab"c becomes "Ab""c". Text equal to
        /// true or false in any letter case becomes "1" or "0"; this is how the Boolean columns
        /// reach the file, and it applies to any other field with that exact text too. DBNull cells
        /// arrive as empty text and become a pair of quotes.
        /// </summary>
        private static string CleanValue(string text)
        {
            try
            {
                if (text.ToLowerInvariant() == "false")
                {
                    return "\"0\"";
                }
                if (text.ToLowerInvariant() == "true")
                {
                    return "\"1\"";
                }

                return "\"" + text.Replace("\"", "\"\"") + "\"";

            }
            catch { throw; }
        }
        #endregion
        #endregion
    }
}
