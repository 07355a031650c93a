/*
 * Lets the user assign Stich records to one event: the left grid lists the Stiche not yet assigned
 * to the event, narrowed by the filter text, and the right grid lists those already assigned.
 * Adding (the > button or a double-click on the left grid) saves a new AnlassStich row for the
 * left grid's current key. Removing (the < button or a double-click on the right grid) loads the
 * matching stored row and saves it with the Delete state. Each successful change, filter edit or
 * refresh ends in LoadData, which rebinds both grids from the repository, so the grids show the
 * stored state rather than being edited in place. Grid settings are loaded on Load and saved on
 * FormClosing.
 */
using Wellavik.Data.Entity;
using Wellavik.Data.Repository;
using Wellavik.Drucken;
using System;
using System.Windows.Forms;

namespace Wellavik.Dialog
{
    public class FormAnlassStich : Form
    {
        /// <summary>
        /// The event whose assignments are shown; it narrows both queries and becomes the AnlassId
        /// of each new row.
        /// </summary>
        private readonly int _anlassId;
        /// <summary>
        /// Table and key column handed to DBGeneralRepository.GetNewKey to obtain the next
        /// AnlassStichId.
        /// </summary>
        const string tableName = "AnlassStich";
        const string columnKeyName = "AnlassStichId";
        private TableLayoutPanel TlpCommand;
        private Button BtnSchliesen;
        private Button BtnAktualisieren;
        private Panel PanFilter;
        private TextBox TxtFilter;
        private Label LblFilter;
        private Splitter splitter1;
        private Panel PanEdit;
        private Button BtnLöschen;
        private Button BtnHinzufügen;
        private Wellavik.Kontrol.MyDataGridView DgvAnlassStich;
        private Label LblAnlassStich;
        private Wellavik.Kontrol.MyDataGridView DgvList;
        private System.ComponentModel.IContainer components = null;

        public FormAnlassStich(int anlassId)
        {
            InitializeComponent();
            this._anlassId = anlassId;
        }

        /// <summary>
        /// Rebinds both grids and lets any exception reach the caller, where each event handler
        /// shows its message. The filter text only narrows the left list; the right list holds
        /// every Stich of the event.
        /// </summary>
        private void LoadData()
        {
            try
            {
                // Each new DataSource is set between BackupCurrentCell and RestorCurrentCell on
                // the same grid.
                this.DgvList.BackupCurrentCell();
                this.DgvList.DataSource = AnlassStichRepository.GetAllSticheNotUsed(this._anlassId, this.TxtFilter.Text);
                this.DgvList.RestorCurrentCell();
                this.DgvAnlassStich.BackupCurrentCell();
                this.DgvAnlassStich.DataSource =   AnlassStichRepository.GetAllSticheBy(this._anlassId);
                this.DgvAnlassStich.RestorCurrentCell();
            }
            catch
            {
                throw;
            }
        }

        private void FormAnlassStich_Load(object sender, EventArgs e)
        {
            try
            {
                Wellavik.Kontrol.Settings.ControlSettingLoad(sender, e);
                // Columns are set up from a fresh query, which InitColumns also binds; LoadData
                // binds again on filter and refresh.
                this.DgvList.InitColumns(AnlassStichRepository.GetAllSticheNotUsed(this._anlassId, this.TxtFilter.Text));
                this.DgvAnlassStich.InitColumns(AnlassStichRepository.GetAllSticheBy(this._anlassId));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnSchliesen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every keystroke in the filter runs LoadData, so both lists are queried again each time.
        /// </summary>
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

        private void CellChange()
        {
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

        private void DgvList_CellClick(object sender, DataGridViewCellEventArgs e)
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

        private void DgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                CellChange();
                // A double-click on the left grid assigns that row's Stich straight away.
                AddStich();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void AddStich()
        {
            try
            {
                // Rows.Count holds data rows only (user-added rows are disabled), so adding
                // stops when no round is left to assign.
                if(this.DgvList.Rows.Count == 0)
                {
                    return;
                }
                using (AnlassStich entity = new AnlassStich())
                {
                    // The new row's key is fetched before saving, and the Stich is the key value
                    // of the left grid's current row.
                    entity.AnlassStichId = DBGeneralRepository.GetNewKey(columnKeyName, tableName);
                    entity.StichId = this.DgvList.GetKeyValue();
                    entity.AnlassId = this._anlassId;
                    entity.State = Data.Entity.Base.DataActions.Add;
                    AnlassStichRepository.Save(entity);
                }
                // Runs after the using block has disposed the entity, so both grids show the
                // stored assignment afterwards.
                LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void RemoveStich()
        {
            try
            {
                // Nothing is removed when the event has no assigned Stich.
                if (this.DgvAnlassStich.Rows.Count == 0)
                {
                    return;
                }
                // The stored row is looked up by event and by the right grid's current key, then
                // saved with DataActions.Delete.
                using (AnlassStich entity = AnlassStichRepository.GetAnlassStichBy(this._anlassId, this.DgvAnlassStich.GetKeyValue()))
                {
                    entity.State = Data.Entity.Base.DataActions.Delete;
                    AnlassStichRepository.Save(entity);
                }
                LoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Double-clicking an assigned row removes it without asking.
        /// </summary>
        private void DgvAnlassStich_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                RemoveStich();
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
                RemoveStich();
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
                AddStich();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FormAnlassStich_FormClosing(object sender, FormClosingEventArgs e)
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Fill grid is added first, and WinForms docks controls in reverse
        /// order of adding, so the command bar takes the bottom, the edit panel and splitter the
        /// right side, the filter panel the top, and the list grid the rest. The splitter resizes
        /// the edit panel, keeping it at least 200 wide and the remaining area at least 100.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAnlassStich));
            this.TlpCommand = new TableLayoutPanel();
            this.BtnSchliesen = new Button();
            this.BtnAktualisieren = new Button();
            this.PanFilter = new Panel();
            this.TxtFilter = new TextBox();
            this.LblFilter = new Label();
            this.splitter1 = new Splitter();
            this.PanEdit = new Panel();
            this.BtnLöschen = new Button();
            this.BtnHinzufügen = new Button();
            this.DgvAnlassStich = new Wellavik.Kontrol.MyDataGridView();
            this.LblAnlassStich = new Label();
            this.DgvList = new Wellavik.Kontrol.MyDataGridView();
            this.TlpCommand.SuspendLayout();
            this.PanFilter.SuspendLayout();
            this.PanEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvAnlassStich)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // TlpCommand
            // 
            this.TlpCommand.ColumnCount = 3;
            this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.TlpCommand.Controls.Add(this.BtnSchliesen, 2, 0);
            this.TlpCommand.Controls.Add(this.BtnAktualisieren, 0, 0);
            this.TlpCommand.Dock = DockStyle.Bottom;
            this.TlpCommand.Location = new System.Drawing.Point(0, 383);
            this.TlpCommand.Name = "TlpCommand";
            this.TlpCommand.RowCount = 1;
            this.TlpCommand.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TlpCommand.Size = new System.Drawing.Size(811, 54);
            this.TlpCommand.TabIndex = 4;
            // 
            // BtnSchliesen
            // 
            this.BtnSchliesen.Location = new System.Drawing.Point(704, 3);
            this.BtnSchliesen.Name = "BtnSchliesen";
            this.BtnSchliesen.Size = new System.Drawing.Size(104, 48);
            this.BtnSchliesen.TabIndex = 1;
            this.BtnSchliesen.Text = "Schliessen";
            this.BtnSchliesen.UseVisualStyleBackColor = true;
            this.BtnSchliesen.Click += new EventHandler(this.BtnSchliesen_Click);
            // 
            // BtnAktualisieren
            // 
            this.BtnAktualisieren.Location = new System.Drawing.Point(3, 3);
            this.BtnAktualisieren.Name = "BtnAktualisieren";
            this.BtnAktualisieren.Size = new System.Drawing.Size(104, 48);
            this.BtnAktualisieren.TabIndex = 0;
            this.BtnAktualisieren.Text = "Aktualisieren";
            this.BtnAktualisieren.UseVisualStyleBackColor = true;
            this.BtnAktualisieren.Click += new EventHandler(this.BtnAktualisieren_Click);
            // 
            // PanFilter
            // 
            this.PanFilter.Controls.Add(this.TxtFilter);
            this.PanFilter.Controls.Add(this.LblFilter);
            this.PanFilter.Dock = DockStyle.Top;
            this.PanFilter.Location = new System.Drawing.Point(0, 0);
            this.PanFilter.Name = "PanFilter";
            this.PanFilter.Size = new System.Drawing.Size(358, 38);
            this.PanFilter.TabIndex = 0;
            // 
            // TxtFilter
            // 
            this.TxtFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TxtFilter.Location = new System.Drawing.Point(48, 6);
            this.TxtFilter.Name = "TxtFilter";
            this.TxtFilter.Size = new System.Drawing.Size(305, 22);
            this.TxtFilter.TabIndex = 0;
            this.TxtFilter.TextChanged += new EventHandler(this.TxtFilter_TextChanged);
            // 
            // LblFilter
            // 
            this.LblFilter.AutoSize = true;
            this.LblFilter.Location = new System.Drawing.Point(3, 9);
            this.LblFilter.Name = "LblFilter";
            this.LblFilter.Size = new System.Drawing.Size(39, 17);
            this.LblFilter.TabIndex = 1;
            this.LblFilter.Text = "Filter";
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(358, 0);
            this.splitter1.MinExtra = 100;
            this.splitter1.MinSize = 200;
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 383);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // PanEdit
            // 
            this.PanEdit.Controls.Add(this.BtnLöschen);
            this.PanEdit.Controls.Add(this.BtnHinzufügen);
            this.PanEdit.Controls.Add(this.DgvAnlassStich);
            this.PanEdit.Controls.Add(this.LblAnlassStich);
            this.PanEdit.Dock = DockStyle.Right;
            this.PanEdit.Location = new System.Drawing.Point(366, 0);
            this.PanEdit.Name = "PanEdit";
            this.PanEdit.Size = new System.Drawing.Size(445, 383);
            this.PanEdit.TabIndex = 3;
            // 
            // BtnLöschen
            // 
            this.BtnLöschen.Location = new System.Drawing.Point(6, 30);
            this.BtnLöschen.Name = "BtnLöschen";
            this.BtnLöschen.Size = new System.Drawing.Size(30, 30);
            this.BtnLöschen.TabIndex = 0;
            this.BtnLöschen.Text = "<";
            this.BtnLöschen.UseVisualStyleBackColor = true;
            this.BtnLöschen.Click += new EventHandler(this.BtnLöschen_Click);
            // 
            // BtnHinzufügen
            // 
            this.BtnHinzufügen.Location = new System.Drawing.Point(42, 30);
            this.BtnHinzufügen.Name = "BtnHinzufügen";
            this.BtnHinzufügen.Size = new System.Drawing.Size(30, 30);
            this.BtnHinzufügen.TabIndex = 1;
            this.BtnHinzufügen.Text = ">";
            this.BtnHinzufügen.UseVisualStyleBackColor = true;
            this.BtnHinzufügen.Click += new EventHandler(this.BtnHinzufügen_Click);
            // 
            // DgvAnlassStich
            // 
            this.DgvAnlassStich.AllowUserToAddRows = false;
            this.DgvAnlassStich.AllowUserToDeleteRows = false;
            this.DgvAnlassStich.AllowUserToResizeRows = false;
            this.DgvAnlassStich.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.DgvAnlassStich.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvAnlassStich.IdColName = null;
            this.DgvAnlassStich.Location = new System.Drawing.Point(78, 30);
            this.DgvAnlassStich.MultiSelect = false;
            this.DgvAnlassStich.Name = "DgvAnlassStich";
            this.DgvAnlassStich.RowHeadersVisible = false;
            this.DgvAnlassStich.RowTemplate.Height = 24;
            this.DgvAnlassStich.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DgvAnlassStich.Size = new System.Drawing.Size(367, 353);
            this.DgvAnlassStich.TabIndex = 2;
            this.DgvAnlassStich.CellDoubleClick += new DataGridViewCellEventHandler(this.DgvAnlassStich_CellDoubleClick);
            // 
            // LblAnlassStich
            // 
            this.LblAnlassStich.AutoSize = true;
            this.LblAnlassStich.Dock = DockStyle.Top;
            this.LblAnlassStich.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblAnlassStich.Location = new System.Drawing.Point(0, 0);
            this.LblAnlassStich.Name = "LblAnlassStich";
            this.LblAnlassStich.Padding = new Padding(0, 5, 0, 5);
            this.LblAnlassStich.Size = new System.Drawing.Size(180, 27);
            this.LblAnlassStich.TabIndex = 0;
            this.LblAnlassStich.Text = "Anlass Stich bearbeiten";
            // 
            // DgvList
            // 
            this.DgvList.AllowUserToAddRows = false;
            this.DgvList.AllowUserToDeleteRows = false;
            this.DgvList.AllowUserToResizeRows = false;
            this.DgvList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvList.Dock = DockStyle.Fill;
            this.DgvList.IdColName = null;
            this.DgvList.Location = new System.Drawing.Point(0, 38);
            this.DgvList.MultiSelect = false;
            this.DgvList.Name = "DgvList";
            this.DgvList.RowHeadersVisible = false;
            this.DgvList.RowTemplate.Height = 24;
            this.DgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DgvList.Size = new System.Drawing.Size(358, 345);
            this.DgvList.TabIndex = 1;
            this.DgvList.CellClick += new DataGridViewCellEventHandler(this.DgvList_CellClick);
            this.DgvList.CellDoubleClick += new DataGridViewCellEventHandler(this.DgvList_CellDoubleClick);
            this.DgvList.SelectionChanged += new EventHandler(this.DgvList_SelectionChanged);
            // 
            // FormAnlassStich
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 437);
            this.Controls.Add(this.DgvList);
            this.Controls.Add(this.PanFilter);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.PanEdit);
            this.Controls.Add(this.TlpCommand);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAnlassStich";
            this.Text = "FormAnlassStich";
            this.FormClosing += new FormClosingEventHandler(this.FormAnlassStich_FormClosing);
            this.Load += new EventHandler(this.FormAnlassStich_Load);
            this.TlpCommand.ResumeLayout(false);
            this.PanFilter.ResumeLayout(false);
            this.PanFilter.PerformLayout();
            this.PanEdit.ResumeLayout(false);
            this.PanEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvAnlassStich)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
