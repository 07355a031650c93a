/*
 * Main window: on load it reads the active Anlass, builds one MyStichResultat control per Stich of
 * that Anlass into FlpStiche, and binds the shooter list DgvList, filtered by TxtFilter. Whenever
 * the list's current row changes, InitResultat passes that row's key and the Anlass id to every
 * result control, or disables the panel when there is no row or no Anlass. Menu items open modal
 * dialogs through ZeigeDialog and then reload the list or the Stich controls where the dialog may
 * have changed them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Wellavik.Data;
using Wellavik.Data.Entity;
using Wellavik.Data.Repository;
using Wellavik.Dialog;
using Wellavik.Drucken;
using Wellavik.Kontrol;

namespace Wellavik.Forms
{
    /// <summary>
    /// Hauptfenster: das Menü zu allen Teilen und die Resultateingabe für den aktiven Anlass.
    /// </summary>
    public partial class FormMain : Form
    {
        private Anlass _anlass;
        /// <summary>
        /// Holds the same controls LoadStiche adds to FlpStiche, typed, so InitResultat can reach
        /// them without casting FlpStiche.Controls.
        /// </summary>
        private readonly List<MyStichResultat> _stichResultate = new();

        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            try
            {
                Settings.ControlSettingLoad(sender, e);
                // GetAktive may return null; the title then says so, and LoadStiche adds no
                // controls.
                _anlass = AnlassRepository.GetAktive();
                Text = _anlass == null ? "Schiessen - Kein aktiver Anlass." : "Schiessen - " + _anlass.AnlassBezeichnung;
                // Stiche are loaded before the list is bound, so any InitResultat reached through
                // the binding already finds the result controls.
                LoadStiche();
                // InitColumns adds one column per property of the element type, so the key
                // GetKeyValue reads is the first of them unless IdColName names another.
                DgvList.InitColumns(VereinSchützeRepository.GetAll(TxtFilter.Text.Trim()));
                BackupTimer.Start();
            }
            catch (Exception ex)
            {
                // Every handler here catches all exceptions this way, so a failing repository or
                // dialog leaves the window open with only the message.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Ein MyStichResultat je Stich des aktiven Anlasses.
        /// </summary>
        private void LoadStiche()
        {
            // Both collections are cleared together so they stay in step when the Stiche are
            // reloaded.
            FlpStiche.Controls.Clear();
            _stichResultate.Clear();
            if (_anlass == null)
            {
                return;
            }
            foreach (Stich stich in StichRepository.GetAllByActiveAnlass())
            {
                var stichResultat = new MyStichResultat(stich);
                _stichResultate.Add(stichResultat);
                FlpStiche.Controls.Add(stichResultat);
            }
            InitResultat();
        }

        private void LoadData()
        {
            // Row and column are saved before rebinding; RestorCurrentCell then clamps the row,
            // e.g. row index 5 in a list now 3 rows long becomes row 2, the last.
            DgvList.BackupCurrentCell();
            DgvList.DataSource = VereinSchützeRepository.GetAll(TxtFilter.Text.Trim());
            DgvList.RestorCurrentCell();
            // The rebound list may show another shooter on the current row, so the results are
            // reloaded for it.
            InitResultat();
        }

        /// <summary>
        /// Zeigt die Resultate des gewählten Schützen; ohne Schützen ist keine Eingabe möglich.
        /// </summary>
        private void InitResultat()
        {
            // GetKeyValue returns -99 when the list has no current row, e.g. when the filter
            // matches nobody.
            int schützeId = DgvList.GetKeyValue();
            FlpStiche.Enabled = schützeId != -99 && _anlass != null;
            if (!FlpStiche.Enabled)
            {
                return;
            }
            foreach (MyStichResultat stichResultat in _stichResultate)
            {
                stichResultat.InitResultat(_anlass.AnlassId, schützeId);
            }
        }

        private void ZeigeDialog(Form form)
        {
            // The dialog is disposed once ShowDialog returns, so each call needs a new form
            // instance.
            using (form)
            {
                // Modal with this window as owner: it returns only when the dialog closes, so the
                // reload the callers run afterwards sees the dialog's changes.
                form.ShowDialog(this);
            }
        }

        private void DgvList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                InitResultat();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void TxtFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MnuSchützen_Click(object sender, EventArgs e)
        {
            try
            {
                ZeigeDialog(new FormSchütze());
                LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MnuVereine_Click(object sender, EventArgs e)
        {
            try
            {
                ZeigeDialog(new FormVerein());
                LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MnuWaffentypen_Click(object sender, EventArgs e)
        {
            try
            {
                ZeigeDialog(new FormWaffenTyp());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MnuStiche_Click(object sender, EventArgs e)
        {
            try
            {
                if (_anlass == null)
                {
                    MessageBox.Show("Kein aktiver Anlass.", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ZeigeDialog(new FormAnlassStich(_anlass.AnlassId));
                // Rebuilds the controls so added or removed Stiche show at once, filled for the
                // current shooter.
                LoadStiche();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Füllt das Menü Gruppen bei jedem Öffnen: je Gruppe des aktiven Anlasses "Schützen" und
        /// "Drucken".
        /// </summary>
        private void MnuGruppen_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                MnuGruppen.DropDownItems.Clear();
                if (_anlass == null)
                {
                    return;
                }
                foreach (Stich stich in StichRepository.GetAllByActiveAnlass())
                {
                    foreach (Gruppe gruppe in GruppeRepository.GetGruppe(_anlass.AnlassId, stich.StichId))
                    {
                        var mnuGruppe = new ToolStripMenuItem(gruppe.GruppeName + " (" + stich.StichName + ")");
                        // The lambdas capture the foreach variables gruppe and stich; in C# these
                        // are new for each pass, so every item acts on its own group and Stich.
                        mnuGruppe.DropDownItems.Add("Schützen", null, (s, a) => GruppeSchützen(gruppe, stich));
                        mnuGruppe.DropDownItems.Add("Drucken", null, (s, a) => GruppeDrucken(gruppe));
                        MnuGruppen.DropDownItems.Add(mnuGruppe);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void GruppeSchützen(Gruppe gruppe, Stich stich)
        {
            try
            {
                // _anlass is not null here, since these items are only built while an Anlass is
                // active.
                ZeigeDialog(new FormGruppeSchütze(gruppe.GruppeId, stich.StichId, _anlass.AnlassId, gruppe.VereinId));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void GruppeDrucken(Gruppe gruppe)
        {
            try
            {
                Drucken.Drucken.GruppeDrucken(gruppe.GruppeId);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MnuStatistik_Click(object sender, EventArgs e)
        {
            try
            {
                Drucken.Drucken.StatistikDrucken();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MnuRangliste_Click(object sender, EventArgs e)
        {
            try
            {
                // The constructor does the export; the instance is not kept.
                new CreateCSVRangliste();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MnuDatenbank_Click(object sender, EventArgs e)
        {
            try
            {
                ZeigeDialog(new FormDBConnection());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Alle 10 Minuten, solange MitAutoBackup gesetzt ist, eine Kopie der Datenbank neben ihr,
        /// mit Datum und Zeit im Namen.
        /// </summary>
        private void BackupTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Read on each tick, so switching auto backup in the settings takes effect without
                // restarting the timer.
                if (!ConnectionConfigSingelton.Instance.MitAutoBackup)
                {
                    return;
                }
                FileInfo db = ConnectionConfigSingelton.Instance.DBFileInfo;
                // The time stamp goes before the extension, e.g. Schiessen.db3 becomes
                // Schiessen_yyyyMMdd_HHmmss.db3 with the current values; CopyTo does not
                // overwrite, so an existing name throws into the catch.
                db.CopyTo(Path.Combine(db.DirectoryName, Path.GetFileNameWithoutExtension(db.Name) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + db.Extension));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Settings.ControlSettingSave(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
