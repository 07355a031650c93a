/*
 * Shows weapon types from WaffenTypRepository in a filterable grid and edits the selected or a new
 * entry in the right-hand panel. Typing in the filter restarts a 500 ms timer whose tick reloads
 * the list, and each grid selection loads that record's names into the text boxes through
 * FillEditControl. The fields _isNew and _keyValue carry the state between selecting, Neu,
 * Speichern and Löschen. Saving and deleting build a WaffenTyp with a State flag, pass it to
 * WaffenTypRepository.Save and then reload the list.
 */
using System;
using System.Windows.Forms;
using Wellavik.Kontrol;
using Wellavik.Data;
using Wellavik.Data.Entity;
using Wellavik.Data.Repository;

namespace Wellavik.Forms
{
    public partial class FormWaffenTyp : Form
    {
        /// <summary>
        /// Table and key column names, passed to DBGeneralRepository.GetNewKey to fetch the id for
        /// a new record.
        /// </summary>
        private const string tableName = "WaffenTyp";
        private const string columnKeyName = "WaffenTypId";

        /// <summary>
        /// Set by Neu and cleared by any row selection; it chooses Added or Modified on save,
        /// blocks delete and stops FillEditControl from loading a record.
        /// </summary>
        private bool _isNew = false;
        /// <summary>
        /// -99 means no record is loaded; -1 is set by Neu until Speichern replaces it with a
        /// generated key.
        /// </summary>
        private int _keyValue = -99;

        public FormWaffenTyp()
        {
            InitializeComponent();
        }

        private void LoadData()
        {
            try
            {
                // Stopping the timer keeps a pending tick from reloading the list a second time.
                MyFilterTimer.Stop();
                _keyValue = -99;
                DgvList.BackupCurrentCell();
                DgvList.DataSource = WaffenTypRepository.GetAll(TxtFilter.Text.Trim());
                // The grid's current cell is backed up before rebinding and restored afterwards,
                // so the edit panel is refilled from the row that is current after the restore.
                DgvList.RestorCurrentCell();

                FillEditControl(DgvList.GetKeyValue());                
            }
            catch
            {
                throw;
            }
        }

        private void FormWaffenTyp_Load(object sender, EventArgs e)
        {
            try
            {
                // Paired with Settings.ControlSettingSave in FormClosing, which receives the same
                // sender.
                Settings.ControlSettingLoad(sender, e);

                InitButton();                

                // The panel stays disabled until FillEditControl gets a key other than -99 or Neu
                // is clicked.
                PanEdit.Enabled = false;
                DgvList.InitColumns(WaffenTypRepository.GetAll(TxtFilter.Text.Trim()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnSchliesen_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TxtFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Stop then Start restarts the countdown, so the list reloads only after typing
                // has paused for the timer interval.
                MyFilterTimer.Stop();
                MyFilterTimer.Start();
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
                _keyValue = -1;

                TxtWaffenTypName.Text = "";
                TxtWaffenTypNameKurz.Text = "";

                // Needed because FillEditControl leaves the panel disabled when no row was
                // selected.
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
                if (_isNew)
                {
                    // A key is requested only when a new record is actually saved.
                    _keyValue = DBGeneralRepository.GetNewKey(columnKeyName, tableName);
                }

                // Save returns silently, with no message, when no record is loaded, the key is 0
                // or either name is blank after trimming; the checked texts are stored untrimmed.
                if (_keyValue == -99)
                {
                    return;
                }

                if (_keyValue == 0)
                {
                    return;
                }

                if (TxtWaffenTypName.Text.Trim().Length == 0)
                {
                    return;
                }

                if (TxtWaffenTypNameKurz.Text.Trim().Length == 0)
                {
                    return;
                }

                var data = new WaffenTyp()
                {
                    WaffenTypId = this._keyValue,
                    WaffenTypName = TxtWaffenTypName.Text,
                    WaffenTypNameKurz = TxtWaffenTypNameKurz.Text,
                };

                if (_isNew)
                {
                    data.State = Data.Entity.Base.DataActions.Added;
                }
                else
                {
                    data.State = Data.Entity.Base.DataActions.Modified;
                }

                // LoadData afterwards resets the key to -99 and refills the panel from the grid's
                // current row.
                WaffenTypRepository.Save(data);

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
                if (_keyValue == -99)
                {
                    return;
                }

                if (_keyValue == 0)
                {
                    return;
                }

                // Unsaved new entries and types that UsedCheck reports are not deleted, again
                // without a message.
                if (_isNew || WaffenTypRepository.UsedCheck(_keyValue))
                {
                    return;
                }

                // Only the id is set, since a Deleted state needs nothing else.
                var data = new WaffenTyp() { WaffenTypId = this._keyValue };

                data.State = Data.Entity.Base.DataActions.Deleted;

                WaffenTypRepository.Save(data);

                LoadData();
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
                // Clicking the already loaded row does nothing; after Neu the key is -1, so
                // clicking any row leaves new mode.
                if (_keyValue != DgvList.GetKeyValue())
                {
                    CellChange();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void CellChange()
        {
            try
            {
                var key = DgvList.GetKeyValue();

                Console.WriteLine("neue selektion {0}", key);


                // Leaving new mode first makes FillEditControl read the selected record from the
                // repository.
                _isNew = false;

                FillEditControl(key);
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

        private void FillEditControl(int keyValue)
        {
            try
            {
                // The key is stored even when it is -99, so the save and delete checks see that
                // nothing is loaded.
                this._keyValue = keyValue;

                PanEdit.Enabled = false;

                TxtWaffenTypName.Text = "";
                TxtWaffenTypNameKurz.Text = "";

                if (keyValue == -99) return;

                PanEdit.Enabled = true;

                // In new mode the fields stay blank; if GetByKey returns null they also stay
                // blank, yet the panel remains enabled.
                if (_isNew == false)
                {
                    var data = WaffenTypRepository.GetByKey(keyValue);

                    if (data != null)
                    {
                        TxtWaffenTypName.Text = data.WaffenTypName;
                        TxtWaffenTypNameKurz.Text = data.WaffenTypNameKurz;
                    }
                }


            }
            catch
            {
                throw;
            }
        }

        private void FormWaffenTyp_FormClosing(object sender, FormClosingEventArgs e)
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

        private void MyFilterTimer_Tick(object sender, EventArgs e)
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

        private void InitButton()
        {
            try
            {
                // Users without the admin flag keep only Aktualisieren and Schliessen enabled.
                var istAdmin = ConnectionConfigSingelton.Instance.IstAdmin;

                if (!istAdmin)
                {
                    BtnNeu.Enabled = false;
                    BtnSpeichern.Enabled = false;
                    BtnLöschen.Enabled = false;
                }

                
            }
            catch
            {

                throw;
            }
        }

    }
}
