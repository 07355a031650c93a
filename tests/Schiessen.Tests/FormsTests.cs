/*
 * UI tests that open forms with the base helpers, act on controls found by name (Find, Klick,
 * Wähle, Antworte) and check results through the repositories, SQL counts or the keys Schlüssel
 * reads from a list in row order. Each test works on the seeded data: two shooters, clubs 0 and 1,
 * and weapon types 0 to 2, to which the tests add their own rows.
 */
using System.IO;
using System.Windows.Forms;
using Wellavik.Data;
using Wellavik.Data.Repository;
using Wellavik.Dialog;
using Wellavik.Forms;
using Wellavik.Kontrol;
using Xunit;

namespace Schiessen.Tests
{
    public class FormsTests : TestBasis
    {
        [Fact]
        public void Settings_StandardwerteNeueWerteUndFensterlayout()
        {
            Assert.Contains("DbName=Schiessen.db3", File.ReadAllText("settings.ini"));
            // The default database lies in the test folder Ordner.
            Assert.Equal(Path.Combine(Ordner, "Schiessen.db3"), ConnectionConfigSingelton.Instance.DBFileInfo.FullName);
            Assert.Equal(60, ConnectionConfigSingelton.Instance.CommandTimeOut);
            Assert.True(ConnectionConfigSingelton.Instance.IstAdmin && ConnectionConfigSingelton.Instance.MitAutoBackup);

            // Bounds and splitter position set here are saved on Close and must come back on the
            // next opening.
            var form = Zeige(new FormSchütze());
            form.Bounds = new System.Drawing.Rectangle(30, 40, 700, 500);
            Find<Splitter>(form, "splitter1").SplitPosition = 250;
            form.Close();
            form = Zeige(new FormSchütze());
            Assert.Equal(new System.Drawing.Rectangle(30, 40, 700, 500), form.Bounds);
            Assert.Equal(250, Find<Splitter>(form, "splitter1").SplitPosition);
            form.Close();

            // The arguments after name and folder are timeout, admin flag and auto backup flag, as
            // the checks in this and the next test show.
            Settings.SaveDBConnection("andere.db3", Ordner, 600, false, false);
            // The singleton only changes once the saved settings are loaded again.
            Settings.LoadDBConnection();
            Assert.Equal(Path.Combine(Ordner, "andere.db3"), ConnectionConfigSingelton.Instance.DBFileInfo.FullName);
            Assert.Equal(600, ConnectionConfigSingelton.Instance.CommandTimeOut);
            Assert.False(ConnectionConfigSingelton.Instance.IstAdmin || ConnectionConfigSingelton.Instance.MitAutoBackup);
        }

        [Fact]
        public void FormDBConnection_ZeigtDieGespeichertenWerte()
        {
            // A folder ending in "/" still yields the same full path as Path.Combine below.
            Settings.SaveDBConnection("Schiessen.db3", Ordner + "/", 600, false, true);
            Settings.LoadDBConnection();
            var form = Zeige(new FormDBConnection());
            Assert.Equal(Path.Combine(Ordner, "Schiessen.db3"), Find<TextBox>(form, "TxtDBFileInfo").Text);
            Assert.Equal("600", Find<ComboBox>(form, "CboCommandTimeOut").Text);
            Assert.False(Find<CheckBox>(form, "ChkIstAdmin").Checked);
            Assert.True(Find<CheckBox>(form, "ChkAutoBackup").Checked);
        }

        [Fact]
        public void FormSchütze_NeuÄndernFilterVereinUndLöschen()
        {
            var form = Zeige(new FormSchütze());
            Assert.Equal(new[] { 2, 1 }, Schlüssel(form, "DgvList"));

            Klick(form, "BtnNeu");
            Find<TextBox>(form, "TxtVorname").Text = "Anna";
            Klick(form, "BtnSpeichern");
            // A first name alone does not create shooter 3; only after the name is set does saving
            // add it.
            Assert.Null(SchützeRepository.GetByKey(3));

            Find<TextBox>(form, "TxtName").Text = "Aebi";
            Klick(form, "BtnSpeichern");
            Assert.Equal(new[] { 3, 2, 1 }, Schlüssel(form, "DgvList"));

            Wähle(form, "DgvList", 3);
            Find<TextBox>(form, "TxtOrt").Text = "Neudorf";
            // Closed without Zuweisen, as by the close box: no club.
            Antworte(dialog =>
            {
                Wähle(dialog, "DgvList", 1);
                dialog.Close();
            });
            Klick(form, "BtnVereinAdd");
            Assert.DoesNotContain("SV Musterdorf", Find<TextBox>(form, "TxtVereinInfo").Text);
            Antworte(dialog =>
            {
                Wähle(dialog, "DgvList", 1);
                Klick(dialog, "BtnZuweisen");
            });
            Klick(form, "BtnVereinAdd");
            Assert.Contains("SV Musterdorf", Find<TextBox>(form, "TxtVereinInfo").Text);
            Klick(form, "BtnSpeichern");
            Assert.Equal("Neudorf", SchützeRepository.GetByKey(3).Ort);
            Assert.Equal(1, SchützeRepository.GetByKey(3).VereinId);

            Find<TextBox>(form, "TxtFilter").Text = "Anna";
            // Waits so the filter has time to apply before the list is checked.
            Warte(800);
            Assert.Equal(new[] { 3 }, Schlüssel(form, "DgvList"));
            Find<TextBox>(form, "TxtFilter").Text = "";
            Warte(800);

            // A result for shooter 1 keeps it from being deleted below, while shooter 3 without
            // results goes, leaving keys 2 and 1.
            ResultatRepository.Save(1, 1, 1, 1, "Total:0:0:0");
            Wähle(form, "DgvList", 1);
            Klick(form, "BtnLöschen");
            Wähle(form, "DgvList", 3);
            Klick(form, "BtnLöschen");
            Assert.Equal(new[] { 2, 1 }, Schlüssel(form, "DgvList"));
        }

        [Fact]
        public void FormVerein_NeuÄndernLöschenUndVerwendeterVereinBleibt()
        {
            var form = Zeige(new FormVerein());
            Assert.Equal(new[] { 0, 1 }, Schlüssel(form, "DgvList"));
            Klick(form, "BtnNeu");
            Find<TextBox>(form, "TxtVereinname").Text = "SV Zweite";
            Find<TextBox>(form, "TxtPLZ").Text = "9000";
            Klick(form, "BtnSpeichern");
            Assert.Equal(9000, VereinRepository.GetByKey(2).PLZ);

            Wähle(form, "DgvList", 2);
            Find<TextBox>(form, "TxtOrt").Text = "Zweitdorf";
            Klick(form, "BtnSpeichern");
            Assert.Equal("Zweitdorf", VereinRepository.GetByKey(2).Ort);

            // Club 1 is used by the seeded shooters and survives the delete; club 2 is removed.
            Wähle(form, "DgvList", 1);
            Klick(form, "BtnLöschen");
            Wähle(form, "DgvList", 2);
            Klick(form, "BtnLöschen");
            Assert.Equal(new[] { 0, 1 }, Schlüssel(form, "DgvList"));
        }

        [Fact]
        public void FormWaffenTyp_NeuÄndernLöschenUndOhneAdminGesperrt()
        {
            var form = Zeige(new FormWaffenTyp());
            Klick(form, "BtnNeu");
            Find<TextBox>(form, "TxtWaffenTypName").Text = "Pistole";
            Find<TextBox>(form, "TxtWaffenTypNameKurz").Text = "Pist";
            Klick(form, "BtnSpeichern");
            Wähle(form, "DgvList", 3);
            Find<TextBox>(form, "TxtWaffenTypNameKurz").Text = "P";
            Klick(form, "BtnSpeichern");
            Assert.Equal("P", WaffenTypRepository.GetByKey(3).WaffenTypNameKurz);
            // Type 1 survives its delete, type 3 does not, leaving 0, 1 and 2.
            Wähle(form, "DgvList", 1);
            Klick(form, "BtnLöschen");
            Wähle(form, "DgvList", 3);
            Klick(form, "BtnLöschen");
            Assert.Equal(new[] { 0, 1, 2 }, Schlüssel(form, "DgvList"));

            // Set before the form opens, which then disables all three edit buttons.
            ConnectionConfigSingelton.Instance.IstAdmin = false;
            form = Zeige(new FormWaffenTyp());
            Assert.False(Find<Button>(form, "BtnNeu").Enabled || Find<Button>(form, "BtnSpeichern").Enabled || Find<Button>(form, "BtnLöschen").Enabled);
        }

        [Fact]
        public void FormAnlassStich_AlleSticheZuweisenOhneRestNichtsMehrEinenEntfernen()
        {
            Sql("DELETE FROM AnlassStich; INSERT INTO Stich VALUES (3, 'Dritter', 'Dritt', 2, 0, 0)");
            var form = Zeige(new FormAnlassStich(1));
            foreach (int stich in new[] { 1, 2, 3 })
            {
                Wähle(form, "DgvList", stich);
                Klick(form, "BtnHinzufügen");
            }
            // A further click with nothing left to assign changes nothing and raises no error.
            Klick(form, "BtnHinzufügen");
            Assert.Equal(new[] { 1, 2, 3 }, Schlüssel(form, "DgvAnlassStich"));
            Assert.Empty(Schlüssel(form, "DgvList"));
            Wähle(form, "DgvAnlassStich", 1);
            Klick(form, "BtnLöschen");
            Assert.Equal(new[] { 2, 3 }, Schlüssel(form, "DgvAnlassStich"));
            Assert.Equal(2, Zahl("SELECT COUNT(*) FROM AnlassStich WHERE AnlassId = 1"));
        }

        [Fact]
        public void FormGruppeSchütze_BisGruppenGrösseGruppenChefEntfernen()
        {
            Sql("INSERT INTO Schütze (SchützeId, Vorname, Name, VereinId, Jahrgang) VALUES (3, 'Max', 'Aebi', 1, 1980)");
            // Group, Stich, Anlass and club ids, in the order FormMain's group menu passes them.
            var form = Zeige(new FormGruppeSchütze(1, 1, 1, 1));
            Assert.Equal(new[] { 3, 2, 1 }, Schlüssel(form, "DgvList"));
            foreach (int schütze in new[] { 1, 2, 3 })
            {
                Wähle(form, "DgvList", schütze);
                Klick(form, "BtnHinzufügen");
            }
            // The group size is 2, so adding the third shooter is refused.
            Assert.Equal(new[] { 1, 2 }, Schlüssel(form, "DgvSchützeInGruppe"));
            Assert.Equal("2 / 2", Find<Label>(form, "LblGruppenGrösse").Text);

            Wähle(form, "DgvSchützeInGruppe", 2);
            Find<CheckBox>(form, "ChkGruppenChef").Checked = true;
            // The check box saves at once, without a save click.
            Assert.Equal(1, GruppeSchützeRepository.GetGruppeSchützeBy(1, 1, 2).IstGruppenChef);

            Wähle(form, "DgvSchützeInGruppe", 1);
            Klick(form, "BtnLöschen");
            Assert.Equal(new[] { 2 }, Schlüssel(form, "DgvSchützeInGruppe"));
            // The removed shooter is offered again in the list of available shooters.
            Assert.Equal(new[] { 3, 1 }, Schlüssel(form, "DgvList"));

            // The last member, the leader, goes without an error box.
            bool meldung = false;
            // Antworte returns a timer that acts on any window opening; it is stopped right after
            // the click so it catches no later window.
            var timer = Antworte(f => { meldung = true; f.Close(); });
            Klick(form, "BtnLöschen");
            timer.Stop();
            Assert.False(meldung);
            Assert.Empty(Schlüssel(form, "DgvSchützeInGruppe"));
        }

        [Fact]
        public void Liste_BehältDieZeileÜberFilterUndAktualisierenUndEnterBleibtAufDerZeile()
        {
            Sql("INSERT INTO Verein (VereinId, VereinName) VALUES (2, 'SV Zwei'), (3, 'Dritt')");
            var form = Zeige(new FormVerein());
            Wähle(form, "DgvList", 3);
            Klick(form, "BtnAktualisieren");
            Assert.Equal("Dritt", Find<TextBox>(form, "TxtVereinname").Text);
            Find<TextBox>(form, "TxtFilter").Text = "SV";
            Warte(800);
            Assert.Equal("SV Zwei", Find<TextBox>(form, "TxtVereinname").Text);
            Find<TextBox>(form, "TxtFilter").Text = "nichts";
            Warte(800);
            Assert.False(Find<Panel>(form, "PanEdit").Enabled);

            // ProcessDataGridViewKey is protected, so reflection calls it to send Enter to the
            // list.
            var taste = typeof(DataGridView).GetMethod("ProcessDataGridViewKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // FormVerein's list keeps row 0 on Enter while FormSchütze's moves to row 1, showing
            // that only the latter has StandardEnter set.
            foreach (var (liste, zeile) in new[] { (Find<MyDataGridView>(Zeige(new FormVerein()), "DgvList"), 0), (Find<MyDataGridView>(Zeige(new FormSchütze()), "DgvList"), 1) })
            {
                liste.CurrentCell = liste.Rows[0].Cells[0];
                taste.Invoke(liste, new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Equal(zeile, liste.CurrentCell.RowIndex);
            }
        }
    }
}
