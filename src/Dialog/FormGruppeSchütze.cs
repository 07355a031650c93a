/*
 * Assigns shooters from a club list to one group for a fixed Stich and Anlass, and marks group
 * chiefs. The left grid is filled from a repository query narrowed by the filter text. The right
 * grid holds the group's current members. Add and remove actions write through the repositories
 * and then call LoadData, which re-queries both grids and refreshes the size label and the chief
 * checkbox. The Stich is loaded once in the constructor, and its GruppenGrösse caps how many
 * members can be added. AmLoad marks checkbox changes made by code, so that only changes made by
 * the user are stored.
 */
using System;
using System.Windows.Forms;
using Wellavik.Data.Entity;
using Wellavik.Kontrol;

namespace Wellavik.Dialog
{
    public partial class FormGruppeSchütze : Form
    {
        private int _gruppeId;
        private int _stichId;
        private int _anlassId;
        private int _vereinId;
        /// <summary>
        /// Holds the key of the current DgvList row; CellChange refreshes it on every selection
        /// change or click in that grid.
        /// </summary>
        private int _keyValue;

        /// <summary>
        /// Both constants are passed to GetNewKey when AddSchütze creates a record, to obtain a new
        /// primary key.
        /// </summary>
        private const string tableName = "GruppeSchütze";
        private const string columnKeyName = "GruppeSchützeId";

        /// <summary>
        /// Never reloaded, so a change to the Stich's group size made elsewhere is not seen while
        /// the dialog is open.
        /// </summary>
        private Stich _stich;


        public FormGruppeSchütze(int gruppeId, int stichId, int anlassId, int vereinId)
        {
            InitializeComponent();
            _gruppeId = gruppeId;
            _stichId = stichId;
            _anlassId = anlassId;
            _vereinId = vereinId;
            _stich = Wellavik.Data.Repository.StichRepository.GetByKey(_stichId);
        }

        /// <summary>
        /// While true, ChkGruppenChef_CheckedChanged returns without writing. It is set around the
        /// initial load and around DgvSchützeInGruppe_SelectionChanged, and cleared in their
        /// finally blocks.
        /// </summary>
        private bool AmLoad;

        private void LoadText()
        {
            try
            {
                // With 3 member rows and a GruppenGrösse of 4, the label reads "3 / 4".
                this.LblGruppenGrösse.Text = this.DgvSchützeInGruppe.RowCount.ToString() + " / " + this._stich.GruppenGrösse.ToString();
            }
            catch 
            {
                throw;
            }
        }

        private void LoadData()
        {
            try
            {
                this.DgvList.BackupCurrentCell();
                // The filter text is trimmed first, so "  abc " and "abc" produce the same query.
                this.DgvList.DataSource = Wellavik.Data.Repository.SchützeRepository.GetAllByVereinId(this.TxtFilter.Text.Trim(), _vereinId, _stichId, _anlassId);
                this.DgvList.RestorCurrentCell();

                this.DgvSchützeInGruppe.BackupCurrentCell();
                this.DgvSchützeInGruppe.DataSource = Wellavik.Data.Repository.GruppeSchützeRepository.GetAll(_gruppeId, _anlassId, _stichId);
                this.DgvSchützeInGruppe.RestorCurrentCell();
                // Runs after the member grid is rebound so the count reflects the new rows.
                LoadText();
                // The chief checkbox is only usable when the group has at least one member.
                this.ChkGruppenChef.Enabled = this.DgvSchützeInGruppe.Rows.Count > 0;
                if (!this.ChkGruppenChef.Enabled)
                {
                    // Clearing Checked raises CheckedChanged, which calls EditGruppeChef unless
                    // AmLoad is set at the time.
                    this.ChkGruppenChef.Checked = false;
                }
            }
            catch 
            {
                throw;
            }
        }


        #region Formbezogene Ereignisse

        private void FormGruppeSchütze_Load(object sender, EventArgs e)
        {
            try
            {
                // Control settings are restored before any data is bound; FormClosing saves them
                // again.
                Wellavik.Kontrol.Settings.ControlSettingLoad(sender, e);
                this.AmLoad = true;
                this.ChkGruppenChef.Enabled = false;
                // InitColumns receives a first query result; LoadData then runs the same queries
                // again to bind the rows.
                this.DgvList.InitColumns(Wellavik.Data.Repository.SchützeRepository.GetAllByVereinId(this.TxtFilter.Text.Trim(), _vereinId, _stichId, _anlassId));
                this.DgvSchützeInGruppe.InitColumns(Wellavik.Data.Repository.GruppeSchützeRepository.GetAll(_gruppeId, _anlassId, _stichId));
                this.LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Cleared even after an error, so later checkbox clicks are stored again.
                this.AmLoad = false;
            }
        }

        private void BtnSchliesen_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which saves the control settings.
            this.Close();
        }

        #endregion

        #region Filter

        /// <summary>
        /// Every keystroke re-queries both grids, not only the filtered list.
        /// </summary>
        private void TxtFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.LoadData();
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
                this.LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region DgvEvents

        /// <summary>
        /// Errors are shown here, so the catch blocks in the grid handlers that call this method
        /// only see errors raised outside it.
        /// </summary>
        private void CellChange()
        {
            try
            {
                _keyValue = this.DgvList.GetKeyValue();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void DgvList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                this.CellChange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void DgvList_Click(object sender, EventArgs e)
        {
            try
            {
                this.CellChange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void DgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                CellChange();
                // The key is refreshed first, so the row that was double-clicked is the one added.
                this.AddSchütze();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void EditGruppeChef(bool changed)
        {
            try
            {

                // The lookup uses only Anlass, Stich and the selected member key; unlike
                // RemoveSchütze, the group id is not passed.
                using (GruppeSchütze gruppeSchütze = Wellavik.Data.Repository.GruppeSchützeRepository.GetGruppeSchützeBy(_anlassId, _stichId, this.DgvSchützeInGruppe.GetKeyValue()))
                {
                    // Once the last member is removed no row is selected, and nothing is stored.
                    if (gruppeSchütze != null)
                    {
                        // The flag is stored as an integer: 1 when checked, 0 when cleared.
                        gruppeSchütze.IstGruppenChef = changed ? 1 : 0;
                        gruppeSchütze.State = Wellavik.Data.Entity.Base.DataActions.Update;
                        Wellavik.Data.Repository.GruppeSchützeRepository.EditGruppenChef(gruppeSchütze);
                    }
                }
            }
            catch
            { 
                // The rethrown error is shown by ChkGruppenChef_CheckedChanged.
                throw;
            }
        }

        private void AddSchütze()
        {
            try
            {
                // Adding stops silently when the group is full: with GruppenGrösse 4 and 4 member
                // rows, nothing is saved.
                if (this.DgvSchützeInGruppe.RowCount >= _stich.GruppenGrösse)
                {
                    return;
                }
                using (GruppeSchütze gruppeSchütze = new GruppeSchütze())
                {
                    gruppeSchütze.GruppeSchützeId = Wellavik.Data.Repository.DBGeneralRepository.GetNewKey(FormGruppeSchütze.columnKeyName, FormGruppeSchütze.tableName);
                    gruppeSchütze.StichId = _stichId;
                    gruppeSchütze.GruppeId = _gruppeId;
                    gruppeSchütze.AnlassId = _anlassId;
                    // Reads the key from the current list row directly rather than from _keyValue.
                    gruppeSchütze.SchützeId = this.DgvList.GetKeyValue();
                    gruppeSchütze.IstGruppenChef = 0;
                    gruppeSchütze.State = Wellavik.Data.Entity.Base.DataActions.Create;
                    Wellavik.Data.Repository.GruppeSchützeRepository.Save(gruppeSchütze);

                }
                // Reloading brings the new member into the right grid and updates the count and
                // checkbox.
                this.LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void RemoveSchütze()
        {
            try 
            {
                // Looks up the record of the selected member within this group, Anlass and Stich;
                // when none is found, nothing is deleted but the grids are still reloaded.
                using (GruppeSchütze gruppe = Wellavik.Data.Repository.GruppeSchützeRepository.GetGruppeSchützeBy(_gruppeId, _anlassId, _stichId, this.DgvSchützeInGruppe.GetKeyValue()))
                {
                    if (gruppe != null)
                    {
                        gruppe.State = Wellavik.Data.Entity.Base.DataActions.Delete;
                        Wellavik.Data.Repository.GruppeSchützeRepository.Save(gruppe);
                    }
                }
                this.LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Double-clicking a member removes it, mirroring the double-click in the left grid that
        /// adds one.
        /// </summary>
        private void DgvSchützeInGruppe_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.RemoveSchütze();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void DgvSchützeInGruppe_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void DgvSchützeInGruppe_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Setting AmLoad keeps the Checked assignment below from being written back as a
                // chief change.
                this.AmLoad = true;
                using (GruppeSchütze gruppeSchütze = Wellavik.Data.Repository.GruppeSchützeRepository.GetGruppeSchützeBy(_anlassId, _stichId, this.DgvSchützeInGruppe.GetKeyValue()))
                {
                    if (gruppeSchütze != null)
                    {
                        // When no record is found, the checkbox keeps its previous state.
                        this.ChkGruppenChef.Checked = gruppeSchütze.IstGruppenChef != 0;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.AmLoad = false;
            }
        }


        #endregion

        #region Button Events

        private void BtnLöschen_Click(object sender, EventArgs e)
        {
            try
            {
                this.RemoveSchütze();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnHinzufügen_Click(object sender, EventArgs e)
        {
            try
            {
                this.AddSchütze();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        #endregion

        /// <summary>
        /// Errors while saving settings are only shown in a message box; the close is not
        /// cancelled.
        /// </summary>
        private void FormGruppeSchütze_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Wellavik.Kontrol.Settings.ControlSettingSave(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ChkGruppenChef_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips changes made by code during loading or member selection; only user clicks
                // are stored for the selected member.
                if (AmLoad)
                {
                    return;
                }
                this.EditGruppeChef(this.ChkGruppenChef.Checked);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


    }
}
