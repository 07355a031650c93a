using System;
using System.Windows.Forms;

using Wellavik.Data.Repository;
using Wellavik.Kontrol;

namespace Wellavik.Dialog
{
    /// <summary>
    /// Dialog zum Auswählen eines Verein für ein Event.
    /// </summary>
    public partial class FormDialogVerein : Form
    {
        private int _vereinId;
        private bool _zugewiesen;

        /// <summary>
        /// Konstruktor mit der VereinId als Übergabeparameter.
        /// </summary>
        /// <param name="vereinId">Die aktuell zugewiesene VereinId.</param>
        public FormDialogVerein(int vereinId)
        {
            InitializeComponent();
            this._vereinId = vereinId;
            // Tag is what the caller reads after the dialog closes; it starts as the passed id, and
            // again after the first bind in Load, so assigning without a new selection hands that
            // id back.
            this.Tag = this._vereinId;
        }

        /// <summary>
        /// Wird ausgeführt wenn das Fernster geladen wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormDialogVerein_Load(object sender, EventArgs e)
        {
            try
            {
                // Restores the saved window layout; FormClosing stores it again.
                Kontrol.Settings.ControlSettingLoad(sender, e);

                // The result only gives InitColumns a column layout; the rows are bound by
                // LoadData right after, so InitColumns must run first.
                DgvList.InitColumns(VereinRepository.GetAll("$####Hallo####$"));
                LoadData();
                // The bind selects the first row, which is no choice of the user.
                this.Tag = this._vereinId;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Wird ausgeführt wenn auf den Button Schliessen geklickt wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSchliesen_Click(object sender, EventArgs e)
        {
            // A null Tag tells the caller nothing was assigned; Zuweisen closes without touching
            // Tag, any other close clears it too.
            this.Tag = null;
            Close();
        }

        /// <summary>
        /// Wird aufgerufen wenn im Filterfeld etwas geändert wurd.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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

        /// <summary>
        /// Wird ausgeführt wenn auf den Button Aktualisieren geklickt wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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

        /// <summary>
        /// Laden der Daten und die Tabelle aktualisieren.
        /// </summary>
        private void LoadData()
        {
            try
            {
                // The current cell is saved before rebinding and restored after, so a refresh or
                // filter change keeps the position where possible.
                DgvList.BackupCurrentCell();
                // Leading and trailing spaces are ignored; an empty box passes an empty filter.
                DgvList.DataSource = VereinRepository.GetAll(this.TxtFilter.Text.Trim());
                DgvList.RestorCurrentCell();
            }
            catch
            {
                // Errors go up to the calling event handler, which shows the message.
                throw;
            }
        }

        /// <summary>
        /// Wenn die Zelle verändert wurde und das Tag aktualisiert werden muss.
        /// </summary>
        private void CellChange()
        {
            try
            {
                this.Tag = DgvList.GetKeyValue();
                Console.WriteLine("neue selektion {0}", this.Tag.ToString());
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

        /// <summary>
        /// Wenn in der Zelle geklickt wird, wird überprüft ob die KeyValue unterschiedlich ist von der
        /// aktuellen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Compared as strings; the Tag is only rewritten when the clicked row's key
                // differs from the stored one.
                if (this.Tag.ToString() != DgvList.GetKeyValue().ToString())
                {
                    CellChange();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Wenn der Button Zuweisen gedrückt wird, wird das Fenster geschlossen. Die VereinId
        /// bleibt im Tag gespeichert.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnZuweisen_Click(object sender, EventArgs e)
        {
            this._zugewiesen = true;
            Close();
        }

        private void FormDialogVerein_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closed any other way than by Zuweisen, e.g. the close box: nothing is assigned.
                if (!this._zugewiesen)
                {
                    this.Tag = null;
                }
                Kontrol.Settings.ControlSettingSave(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
