/*
 * Lists Verein records in a grid and edits the selected one in the side panel, using the Verein
 * repository for reading, saving and deleting. All handlers share _keyValue and _isNew: selecting
 * a grid row loads that key into the edit fields, Neu switches to a blank entry, and Speichern or
 * Löschen act on whichever key is current. Typing in the filter box restarts a 500 ms timer, so
 * the list reloads once typing pauses rather than on every keystroke. Every reload goes through
 * LoadData, which rebinds the grid and then refills the edit panel.
 */
using System;
using System.Windows.Forms;

namespace Wellavik.Forms
{
    public partial class FormVerein : Form
    {
        /// <summary>
        /// Passed with columnKeyName to GetNewKey when a new record is saved.
        /// </summary>
        const string tableName = "Verein";
        const string columnKeyName = "VereinId";
        /// <summary>
        /// True between Neu and the next save or row selection; it decides whether Save sends New
        /// or Change and stops FillEditControl from loading a record.
        /// </summary>
        bool _isNew = false;
        /// <summary>
        /// -99 means no record is selected and -1 means a new record without a key yet; save and
        /// delete only act on values above 0.
        /// </summary>
        int _keyValue = -99;

        public FormVerein()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lade Daten
        /// </summary>
        private void LoadData()
        {
            try
            {
                MyFilterTimer.Stop();
                // Reset to the no-selection value so a failed rebind does not leave the old key
                // active.
                _keyValue = -99;

                // Backup and restore around the rebind are meant to keep the user's row selected
                // after the list is refreshed.
                DgvList.BackupCurrentCell();
                DgvList.DataSource = Data.Repository.VereinRepository.GetAll(TxtFilter.Text.Trim());
                DgvList.RestorCurrentCell();

                // Whatever key the grid now reports is loaded into the edit panel; -99 leaves the
                // panel disabled and empty.
                FillEditControl(DgvList.GetKeyValue());
            }
            catch
            {

                throw;
            }

        }

        private void FormVerein_Load(object sender, EventArgs e)
        {
            try
            {
                Kontrol.Settings.ControlSettingLoad(sender, e);
                // The panel stays locked until a row is selected or Neu is pressed.
                PanEdit.Enabled = false;

                // Spalten der Datagridview initialisieren
                DgvList.InitColumns(Data.Repository.VereinRepository.GetAll(TxtFilter.Text.Trim()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        // Formular Schliessen
        private void BtnSchliesen_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TxtFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Timer Starten
                MyFilterTimer.Stop(); // Eventuell vorhandene Verzogerung löschen
                // Each keystroke restarts the countdown, so a reload happens only after 500 ms
                // without typing; LoadData stops the timer again.
                MyFilterTimer.Start(); // Verzogerung Starten
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnAktualisieren_Click(object sender, EventArgs e)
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

        private void BtnNeu_Click(object sender, EventArgs e)
        {
            try
            {
                _isNew = true;
                // -1 marks an unsaved entry; selecting any grid row calls CellChange, which clears
                // _isNew and discards this state.
                _keyValue = -1;
                TxtVereinname.Text = "";
                TxtOrt.Text = "";
                TxtPLZ.Text = "";
                TxtKomentar.Text = "";

                PanEdit.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnSpeichern_Click(object sender, EventArgs e)
        {
            try
            {
                // A new record gets its key only at save time, replacing the -1 set by Neu.
                if (_isNew)
                    _keyValue = Wellavik.Data.Repository.DBGeneralRepository.GetNewKey(columnKeyName, tableName);

                if (_keyValue == -99)
                    return;

                // Catches -1 and 0 as well as -99; each guard returns without any message.
                if (!(_keyValue > 0))
                    return;

                if (TxtVereinname.Text.Trim().Length == 0)
                    return;

                Data.Entity.Verein eintrag = new Data.Entity.Verein
                {
                    VereinId = _keyValue,
                    VereinName = TxtVereinname.Text,
                    Ort = TxtOrt.Text,
                    PLZ = 0,
                    Komentar = TxtKomentar.Text
                };
                try
                {
                    // A PLZ that is not a whole number, for example "12a" or an empty box, is
                    // silently saved as 0.
                    eintrag.PLZ = int.Parse(TxtPLZ.Text);
                }
                catch
                { }
                
                if (_isNew)
                    eintrag.State = Data.Entity.Base.DataActions.New;
                else
                    eintrag.State = Data.Entity.Base.DataActions.Change;

                Data.Repository.VereinRepository.Save(eintrag);

                // Rebinds the grid so the saved record appears.
                LoadData();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnLöschen_Click(object sender, EventArgs e)
        {
            try
            {

                // Deletion needs a stored record: keys of -99 or -1, or an entry still in Neu
                // mode, do nothing.
                if (_keyValue == -99)
                    return;

                if (!(_keyValue > 0))
                    return;

                if (!_isNew)
                {
                    // Delete goes ahead only when UsedCheck returns false; otherwise the click has
                    // no effect and shows no message.
                    if (!Data.Repository.VereinRepository.UsedCheck(_keyValue))
                    {
                        // A delete request carries only the key and the Delete state.
                        var eintrag = new Data.Entity.Verein
                        {
                            VereinId = _keyValue,
                            State = Data.Entity.Base.DataActions.Delete
                        };

                        Data.Repository.VereinRepository.Save(eintrag);
                        LoadData();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void DgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Skips the reload when the clicked row is already the one being edited.
                if (_keyValue != DgvList.GetKeyValue())
                    CellChange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // Neue Daten Werte aus der Selektierte Zeile anfordern
        private void CellChange()
        {
            try
            {
                // This local variable hides the field; the field is updated only inside
                // FillEditControl.
                int _keyValue;

                _keyValue = DgvList.GetKeyValue();
                Console.WriteLine("neue selektion {0}", _keyValue);
                // Selecting a row always leaves new-entry mode, so the record is loaded from the
                // database.
                _isNew = false;
                FillEditControl(_keyValue);

            }
            catch
            {

                throw;
            }

        }

        private void DgvList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                CellChange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // Fill the Edit Control Werte aus der DB

        private void FillEditControl(int keyValue)
        {
            try
            {

                _keyValue = keyValue;

                // The fields are cleared and the panel is disabled before the key check, so -99
                // leaves an empty, locked panel.
                PanEdit.Enabled = false;
                TxtVereinname.Text = "";
                TxtOrt.Text = "";
                TxtPLZ.Text = "";
                TxtKomentar.Text = "";

                if (keyValue == -99)
                    return;

                PanEdit.Enabled = true;

                if (!_isNew)
                {
                    var datenSatz = Data.Repository.VereinRepository.GetByKey(keyValue);
                    // If no record matches the key, the panel is enabled but the fields stay
                    // empty.
                    if (datenSatz != null)
                    {
                        TxtVereinname.Text = datenSatz.VereinName;
                        TxtOrt.Text = datenSatz.Ort;
                        TxtPLZ.Text = datenSatz.PLZ.ToString();
                        TxtKomentar.Text = datenSatz.Komentar;
                    }
                }

            }
            catch
            {

                throw;
            }

        }

        private void BtnDrucken_Click(object sender, EventArgs e)
        {
            try
            {
                // The current key is passed unchanged and may be -99 or -1.
                Drucken.Drucken.VereinDrucken(_keyValue);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FormVerein_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Paired with ControlSettingLoad in FormVerein_Load.
                Kontrol.Settings.ControlSettingSave(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MyFilterTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // LoadData stops the timer first, so each pause in typing triggers one reload.
                LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
