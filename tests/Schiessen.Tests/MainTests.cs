/*
 * Drives the main form and the real program end to end on the fresh database that TestBasis
 * prepares for each test. The tests start the executable as a separate process, click every menu
 * item and answer the modal form it opens, type shots into result series and check the totals,
 * award and stored text, and call the backup timer handler through reflection. Antworte has to be
 * armed before each blocking click, because PerformClick does not return while the modal form is
 * open.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Wellavik.Data;
using Wellavik.Data.Repository;
using Wellavik.Dialog;
using Wellavik.Forms;
using Wellavik.Kontrol;
using Xunit;

namespace Schiessen.Tests
{
    public class MainTests : TestBasis
    {
        /// <summary>
        /// Writes the values in order into TxtValue1, TxtValue2, … of one series and then pumps
        /// messages, so the totals and labels the form recalculates are up to date before the
        /// assertions read them.
        /// </summary>
        private static void Schüsse(Control serie, params string[] werte)
        {
            for (int i = 0; i < werte.Length; i++)
            {
                Find<TextBox>(serie, "TxtValue" + (i + 1)).Text = werte[i];
            }
            Pump();
        }

        [Fact]
        public void Start_ProgrammLegtSettingsUndDatenbankAnUndZeigtFormMain()
        {
            string ordner = Path.Combine(Ordner, "neu");
            Directory.CreateDirectory(ordner);
            // Runs Schiessen.exe under mono from the test output directory, with the empty folder
            // as its working directory, so the program must create settings.ini and Schiessen.db3
            // there itself.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schiessen.exe") + "\"") { WorkingDirectory = ordner, UseShellExecute = false };
            // MONO_IOMAP=all makes Mono resolve file paths without regard to case or separator
            // style.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var prozess = Process.Start(start))
            {
                // Polls up to 100 times at 100 ms, which is at most 10 s, for the database file to
                // appear.
                for (int i = 0; i < 100 && !File.Exists(Path.Combine(ordner, "Schiessen.db3")); i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                // Two more seconds give a crash during start-up time to end the process, so a
                // still-running process means the main form came up.
                System.Threading.Thread.Sleep(2000);
                Assert.False(prozess.HasExited);
                // The program is killed because it never ends on its own.
                prozess.Kill();
            }
            Assert.True(File.Exists(Path.Combine(ordner, "settings.ini")));
            Assert.True(File.Exists(Path.Combine(ordner, "Schiessen.db3")));
        }

        [Fact]
        public void FormMain_JederMenüpunktÖffnetSeinenTeil()
        {
            var form = Zeige(new FormMain());
            Assert.Contains("Feldschiessen", form.Text);
            Assert.Equal(2, Find<FlowLayoutPanel>(form, "FlpStiche").Controls.OfType<MyStichResultat>().Count());
            var menü = Find<MenuStrip>(form, "MnuMain");
            // Single throws if no top-level item, or more than one, has exactly this text.
            ToolStripMenuItem Menü(string text) => menü.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == text);
            foreach (var (text, typ) in new[] { ("Schützen", typeof(FormSchütze)), ("Vereine", typeof(FormVerein)), ("Waffentypen", typeof(FormWaffenTyp)), ("Stiche", typeof(FormAnlassStich)), ("Datenbank", typeof(FormDBConnection)) })
            {
                Type geöffnet = null;
                // The timer records the type of the modal form and closes it, which lets the
                // blocking click return; if no form appears, geöffnet stays null and the assertion
                // fails.
                Antworte(f => { geöffnet = f.GetType(); f.Close(); });
                Menü(text).PerformClick();
                Assert.Equal(typ, geöffnet);
            }

            // The group items are read only after the dropdown is shown and messages are pumped;
            // Single then requires exactly one group entry.
            Menü("Gruppen").ShowDropDown();
            Pump();
            var gruppe = Menü("Gruppen").DropDownItems.OfType<ToolStripMenuItem>().Single();
            Assert.Equal("Musterdorf 1 (Sektionsstich)", gruppe.Text);
            Antworte(f => { Assert.IsType<FormGruppeSchütze>(f); f.Close(); });
            gruppe.DropDownItems[0].PerformClick();
            // Arms a Yes answer for whichever modal form shows up next, here during the clicks
            // that follow; the timer keeps ticking until one appears.
            AntworteJa();
            // Adds a member row so the group print has someone to list.
            Sql("INSERT INTO GruppeSchütze VALUES (1, 1, 1, 1, 1, 1)");
            // Pdf waits for at least one new PDF, and Single demands exactly one.
            Assert.Single(Pdf(1, () => gruppe.DropDownItems[1].PerformClick()));
            Assert.Single(Pdf(1, () => Menü("Statistik").PerformClick()));

            Menü("Rangliste").PerformClick();
            // The ranking CSV is written into the working directory, which is Ordner.
            Assert.Single(Directory.GetFiles(Ordner, "Sektion_Gruppe_*.csv"));
        }

        [Fact]
        public void Resultateingabe_SerienTotalAuszeichnungUndGespeicherterText()
        {
            var form = Zeige(new FormMain());
            Wähle(form, "DgvList", 1);
            var stich = Find<FlowLayoutPanel>(form, "FlpStiche").Controls.OfType<MyStichResultat>().First();
            Schüsse(Find<MySerie>(stich, "MySerie_0"), "9", "9");
            Schüsse(Find<MySerie>(stich, "MySerie_1"), "10", "10", "11", "x", "9");
            Schüsse(Find<MySerie>(stich, "MySerie_2"), "9", "9", "9", "8", "10");
            // Both "11" and "x" count as 0, so series 1 sums to 10+10+0+0+9 = 29.
            Assert.Equal("0", Find<TextBox>(Find<MySerie>(stich, "MySerie_1"), "TxtValue3").Text);
            Assert.Equal("29", Find<TextBox>(Find<MySerie>(stich, "MySerie_1"), "TxtTotal").Text);
            string info = Find<Label>(stich, "LblStichInfo").Text;
            // "Total: 74" padded to the fixed width of 21 before the award.
            Assert.Equal("Total: 74".PadRight(21) + " Auszeichnung: Keine", info);

            // Re-entering series 1 as 49 gives 49 + 45 = 94, which earns a Kranz.
            Schüsse(Find<MySerie>(stich, "MySerie_1"), "10", "10", "10", "10", "9");
            Assert.Equal("Total: 94".PadRight(21) + " Auszeichnung: Kranz", Find<Label>(stich, "LblStichInfo").Text);
            // In the stored text each series lists ten positions; series 1 carries the flag 0 and
            // keeps its 9, 9 out of the total, while series 2 and 3 carry 1.
            Assert.Equal("Total:94:1:2|SerieId:1:0;1:9;2:9;3:0;4:0;5:0;6:0;7:0;8:0;9:0;10:0|SerieId:2:1;1:10;2:10;3:10;4:10;5:9;6:0;7:0;8:0;9:0;10:0|SerieId:3:1;1:9;2:9;3:9;4:8;5:10;6:0;7:0;8:0;9:0;10:0", ResultatRepository.GetResultat(1, 1, 1).ResultatText);

            // Switching to shooter 2 clears the series, and switching back reloads shooter 1's
            // saved values from the database.
            Wähle(form, "DgvList", 2);
            Assert.Equal("0", Find<TextBox>(Find<MySerie>(stich, "MySerie_1"), "TxtValue1").Text);
            Wähle(form, "DgvList", 1);
            Assert.Equal("10", Find<TextBox>(Find<MySerie>(stich, "MySerie_1"), "TxtValue4").Text);
            Assert.StartsWith("Total: 94 ", Find<Label>(stich, "LblStichInfo").Text);
        }

        [Fact]
        public void Backup_KopiertDieDatenbankNurMitAutoBackup()
        {
            var form = Zeige(new FormMain());
            // BackupTimer_Tick is private, so it is invoked by reflection with a null sender; the
            // copies land in Ordner as Schiessen_*.db3.
            MethodInfo tick = typeof(FormMain).GetMethod("BackupTimer_Tick", BindingFlags.Instance | BindingFlags.NonPublic);
            ConnectionConfigSingelton.Instance.MitAutoBackup = false;
            tick.Invoke(form, new object[] { null, EventArgs.Empty });
            Assert.Empty(Directory.GetFiles(Ordner, "Schiessen_*.db3"));
            ConnectionConfigSingelton.Instance.MitAutoBackup = true;
            tick.Invoke(form, new object[] { null, EventArgs.Empty });
            Assert.Single(Directory.GetFiles(Ordner, "Schiessen_*.db3"));
        }
    }
}
