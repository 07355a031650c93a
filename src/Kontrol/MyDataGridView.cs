using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Wellavik.Kontrol
{
    /// <summary>
    /// DataGridView der Listen: Spalten aus dem Elementtyp der Liste, Schlüssel der aktuellen
    /// Zeile, und die aktuelle Zeile über eine neue DataSource hinweg.
    /// </summary>
    public class MyDataGridView : DataGridView
    {
        private int _backupRow = -1;
        private int _backupColumn;

        /// <summary>
        /// Spalte mit dem Schlüssel; null heisst die erste Spalte.
        /// </summary>
        public string IdColName { get; set; }

        /// <summary>
        /// true: Enter geht wie üblich zur nächsten Zeile; false: Enter bleibt auf der Zeile.
        /// </summary>
        public bool StandardEnter { get; set; }

        /// <summary>
        /// Legt je Eigenschaft des Elementtyps eine Spalte an und bindet die Liste.
        /// </summary>
        public void InitColumns(object data)
        {
            AutoGenerateColumns = false;
            Columns.Clear();
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(data))
            {
                Columns.Add(new DataGridViewTextBoxColumn { Name = property.Name, DataPropertyName = property.Name, HeaderText = property.Name });
            }
            DataSource = data;
        }

        /// <summary>
        /// Der Schlüssel der aktuellen Zeile; -99 ohne aktuelle Zeile.
        /// </summary>
        public int GetKeyValue()
        {
            if (CurrentRow == null)
            {
                return -99;
            }
            return Convert.ToInt32(IdColName == null ? CurrentRow.Cells[0].Value : CurrentRow.Cells[IdColName].Value);
        }

        public void BackupCurrentCell()
        {
            _backupRow = CurrentCell?.RowIndex ?? -1;
            _backupColumn = CurrentCell?.ColumnIndex ?? 0;
        }

        /// <summary>
        /// Setzt die gesicherte Zeile wieder; bei einer kürzeren Liste die letzte.
        /// </summary>
        public void RestorCurrentCell()
        {
            if (Rows.Count == 0)
            {
                CurrentCell = null;
            }
            else if (_backupRow >= 0)
            {
                CurrentCell = Rows[Math.Min(_backupRow, Rows.Count - 1)].Cells[_backupColumn];
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            return (!StandardEnter && (keyData & Keys.KeyCode) == Keys.Enter) || base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            return (!StandardEnter && e.KeyCode == Keys.Enter) || base.ProcessDataGridViewKey(e);
        }
    }
}
