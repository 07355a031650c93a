/*
 * Gives every test its own temp folder as the working directory, loads the settings there, creates
 * the database, and fills it from the SQL block in README.md plus two shooters. Dispose then
 * disposes every form that is still open. The helpers drive WinForms without a user: they find
 * controls by name, pump the message loop, select grid rows, show forms, answer modal forms from a
 * timer, and turn printed PDFs into text through external commands. Parallel runs are switched off
 * because the working directory, the open forms and the singletons are shared by the whole
 * process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Wellavik.Data.Repository;
using Wellavik.Kontrol;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Schiessen.Tests
{
    /// <summary>
    /// Jeder Test in einem eigenen Ordner mit settings.ini und einer Datenbank aus Schema.sql,
    /// gefüllt mit dem sqlite3-Beispiel des README und zwei Schützen.
    /// </summary>
    public abstract class TestBasis : IDisposable
    {
        protected readonly string Ordner;
        /// <summary>
        /// Birth years are computed from the current year, so the ages stay 40 and 15.
        /// </summary>
        protected static readonly int Jahr = DateTime.Now.Year;

        protected TestBasis()
        {
            Ordner = Path.Combine(Path.GetTempPath(), "schiessen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Ordner);
            // The working directory is set before settings and database are loaded, which is why
            // MainTests finds the database, CSV and backup files in Ordner.
            Directory.SetCurrentDirectory(Ordner);
            Settings.LoadDBConnection();
            DBGeneralRepository.CreateDatabase();
            DBGeneralRepository.Execute(Beispiel());
            // Hans 40 Jahre alt (Elite), Eva 15 (Jugend), beide im Verein 1.
            Sql("INSERT INTO Schütze (SchützeId, Anrede, Vorname, Name, VereinId, PLZ, Ort, Jahrgang) VALUES (1, 'Herr', 'Hans', 'Muster', 1, 8000, 'Musterdorf', @p0), (2, 'Frau', 'Eva', 'Beispiel', 1, 8000, 'Musterdorf', @p1)", Jahr - 40, Jahr - 15);
        }

        public virtual void Dispose()
        {
            // The open forms are copied to a list first, because disposing a form removes it from
            // Application.OpenForms while the loop runs.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }

        private static string Beispiel()
        {
            var ordner = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the binary directory to the first folder holding README.md; when no
            // ancestor has one, Parent becomes null and the loop throws.
            while (!File.Exists(Path.Combine(ordner.FullName, "README.md")))
            {
                ordner = ordner.Parent;
            }
            string readme = File.ReadAllText(Path.Combine(ordner.FullName, "README.md"));
            // The lazy, Singleline match takes the first ```sql block, and it needs \n line
            // endings.
            return Regex.Match(readme, "```sql\n(.*?)```", RegexOptions.Singleline).Groups[1].Value;
        }

        protected static void Sql(string sql, params object[] werte) => DBGeneralRepository.Execute(sql, werte);

        protected static int Zahl(string sql, params object[] werte) => DBGeneralRepository.Count(sql, werte);

        /// <summary>
        /// Searches all descendants, and Single requires exactly one control with that name.
        /// </summary>
        protected static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        protected static void Klick(Control root, string name) => Find<Button>(root, name).PerformClick();

        protected static void Pump()
        {
            // Ten rounds of DoEvents with 5 ms pauses, about 50 ms, let queued messages and due
            // timers run.
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        protected static void Warte(int millisekunden)
        {
            var ende = DateTime.Now.AddMilliseconds(millisekunden);
            while (DateTime.Now < ende)
            {
                Pump();
            }
        }

        /// <summary>
        /// Wählt die Zeile mit dem Schlüssel wie ein Klick des Benutzers.
        /// </summary>
        protected static void Wähle(Control root, string grid, int schlüssel)
        {
            var dgv = Find<MyDataGridView>(root, grid);
            // Setting CurrentCell fires the same selection events as a click; cell 0 must hold the
            // int key.
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[0].Value == schlüssel).Cells[0];
            Pump();
        }

        protected static int[] Schlüssel(Control root, string grid) => Find<MyDataGridView>(root, grid).Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value).ToArray();

        protected static T Zeige<T>(T form) where T : Form
        {
            form.Show();
            Pump();
            return form;
        }

        /// <summary>
        /// Beantwortet die nächste modale Form (MessageBox oder Dialog) aus einem Timer, wie ein
        /// Benutzer; Stop am Timer, wenn keine kommen soll.
        /// </summary>
        protected static System.Windows.Forms.Timer Antworte(Action<Form> antwort)
        {
            // A WinForms timer ticks on the UI thread, so it also runs inside the message loop of
            // a modal form while the click that opened it is still blocking.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The newest visible modal form is answered; when there is none, the tick just
                // returns and waits 100 ms more.
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (modal == null)
                {
                    return;
                }
                // The timer stops before the answer runs, so each call answers only once.
                timer.Stop();
                antwort(modal);
            };
            timer.Start();
            return timer;
        }

        protected static void AntworteJa() => Antworte(f => f.DialogResult = DialogResult.Yes);

        /// <summary>
        /// Druckt über den PDF-Drucker und gibt den Text jedes neuen PDF zurück.
        /// </summary>
        protected static List<string> Pdf(int anzahl, Action drucken)
        {
            string pdfOrdner = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(pdfOrdner);
            // A snapshot of the files already there lets only the PDFs from this print be
            // returned.
            var vorher = new HashSet<string>(Directory.GetFiles(pdfOrdner));
            drucken();
            List<string> neu = null;
            // Waits up to 300 × 100 ms = 30 s, until enough new files exist and lpstat -o reports
            // no pending jobs.
            for (int i = 0; i < 300; i++)
            {
                Thread.Sleep(100);
                neu = Directory.GetFiles(pdfOrdner).Where(f => !vorher.Contains(f)).ToList();
                if (neu.Count >= anzahl && Befehl("lpstat", "-o").Trim() == "")
                {
                    break;
                }
            }
            Thread.Sleep(300);
            // pdftotext writes to standard output when the output file is "-", and -layout keeps
            // the column layout.
            return neu.Select(f => Befehl("pdftotext", "-layout \"" + f + "\" -")).ToList();
        }

        private static string Befehl(string programm, string argumente)
        {
            var start = new ProcessStartInfo(programm, argumente) { RedirectStandardOutput = true, UseShellExecute = false };
            using (var prozess = Process.Start(start))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe cannot
                // stall the child process.
                string text = prozess.StandardOutput.ReadToEnd();
                prozess.WaitForExit();
                return text;
            }
        }
    }
}
