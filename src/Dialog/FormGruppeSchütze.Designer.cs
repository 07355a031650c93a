namespace Wellavik.Dialog
{
    partial class FormGruppeSchütze
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGruppeSchütze));
            this.TlpCommand = new System.Windows.Forms.TableLayoutPanel();
            this.BtnSchliesen = new System.Windows.Forms.Button();
            this.BtnAktualisieren = new System.Windows.Forms.Button();
            this.PanFilter = new System.Windows.Forms.Panel();
            this.TxtFilter = new System.Windows.Forms.TextBox();
            this.LblFilter = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.PanEdit = new System.Windows.Forms.Panel();
            this.LblGruppenGrösse = new System.Windows.Forms.Label();
            this.BtnLöschen = new System.Windows.Forms.Button();
            this.BtnHinzufügen = new System.Windows.Forms.Button();
            this.DgvSchützeInGruppe = new Wellavik.Kontrol.MyDataGridView();
            this.LblSchütze = new System.Windows.Forms.Label();
            this.DgvList = new Wellavik.Kontrol.MyDataGridView();
            this.ChkGruppenChef = new System.Windows.Forms.CheckBox();
            this.TlpCommand.SuspendLayout();
            this.PanFilter.SuspendLayout();
            this.PanEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSchützeInGruppe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // TlpCommand
            // 
            this.TlpCommand.ColumnCount = 3;
            this.TlpCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.TlpCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlpCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.TlpCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TlpCommand.Controls.Add(this.BtnSchliesen, 2, 0);
            this.TlpCommand.Controls.Add(this.BtnAktualisieren, 0, 0);
            this.TlpCommand.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TlpCommand.Location = new System.Drawing.Point(0, 256);
            this.TlpCommand.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TlpCommand.Name = "TlpCommand";
            this.TlpCommand.RowCount = 1;
            this.TlpCommand.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlpCommand.Size = new System.Drawing.Size(673, 68);
            this.TlpCommand.TabIndex = 4;
            // 
            // BtnSchliesen
            // 
            this.BtnSchliesen.Location = new System.Drawing.Point(552, 4);
            this.BtnSchliesen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnSchliesen.Name = "BtnSchliesen";
            this.BtnSchliesen.Size = new System.Drawing.Size(117, 60);
            this.BtnSchliesen.TabIndex = 1;
            this.BtnSchliesen.Text = "Schliessen";
            this.BtnSchliesen.UseVisualStyleBackColor = true;
            this.BtnSchliesen.Click += new System.EventHandler(this.BtnSchliesen_Click);
            // 
            // BtnAktualisieren
            // 
            this.BtnAktualisieren.Location = new System.Drawing.Point(3, 4);
            this.BtnAktualisieren.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnAktualisieren.Name = "BtnAktualisieren";
            this.BtnAktualisieren.Size = new System.Drawing.Size(117, 60);
            this.BtnAktualisieren.TabIndex = 0;
            this.BtnAktualisieren.Text = "Aktualisieren";
            this.BtnAktualisieren.UseVisualStyleBackColor = true;
            this.BtnAktualisieren.Click += new System.EventHandler(this.BtnAktualisieren_Click);
            // 
            // PanFilter
            // 
            this.PanFilter.Controls.Add(this.TxtFilter);
            this.PanFilter.Controls.Add(this.LblFilter);
            this.PanFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanFilter.Location = new System.Drawing.Point(0, 0);
            this.PanFilter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PanFilter.Name = "PanFilter";
            this.PanFilter.Size = new System.Drawing.Size(163, 48);
            this.PanFilter.TabIndex = 0;
            // 
            // TxtFilter
            // 
            this.TxtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtFilter.Location = new System.Drawing.Point(54, 8);
            this.TxtFilter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtFilter.Name = "TxtFilter";
            this.TxtFilter.Size = new System.Drawing.Size(101, 26);
            this.TxtFilter.TabIndex = 0;
            this.TxtFilter.TextChanged += new System.EventHandler(this.TxtFilter_TextChanged);
            // 
            // LblFilter
            // 
            this.LblFilter.AutoSize = true;
            this.LblFilter.Location = new System.Drawing.Point(3, 11);
            this.LblFilter.Name = "LblFilter";
            this.LblFilter.Size = new System.Drawing.Size(44, 20);
            this.LblFilter.TabIndex = 1;
            this.LblFilter.Text = "Filter";
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(163, 0);
            this.splitter1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.splitter1.MinExtra = 100;
            this.splitter1.MinSize = 200;
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(9, 256);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // PanEdit
            // 
            this.PanEdit.Controls.Add(this.ChkGruppenChef);
            this.PanEdit.Controls.Add(this.LblGruppenGrösse);
            this.PanEdit.Controls.Add(this.BtnLöschen);
            this.PanEdit.Controls.Add(this.BtnHinzufügen);
            this.PanEdit.Controls.Add(this.DgvSchützeInGruppe);
            this.PanEdit.Controls.Add(this.LblSchütze);
            this.PanEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.PanEdit.Location = new System.Drawing.Point(172, 0);
            this.PanEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PanEdit.Name = "PanEdit";
            this.PanEdit.Size = new System.Drawing.Size(501, 256);
            this.PanEdit.TabIndex = 3;
            // 
            // LblGruppenGrösse
            // 
            this.LblGruppenGrösse.AutoSize = true;
            this.LblGruppenGrösse.Location = new System.Drawing.Point(84, 48);
            this.LblGruppenGrösse.Name = "LblGruppenGrösse";
            this.LblGruppenGrösse.Size = new System.Drawing.Size(39, 20);
            this.LblGruppenGrösse.TabIndex = 2;
            this.LblGruppenGrösse.Text = "0 / 0";
            // 
            // BtnLöschen
            // 
            this.BtnLöschen.Location = new System.Drawing.Point(7, 72);
            this.BtnLöschen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnLöschen.Name = "BtnLöschen";
            this.BtnLöschen.Size = new System.Drawing.Size(34, 38);
            this.BtnLöschen.TabIndex = 0;
            this.BtnLöschen.Text = "<";
            this.BtnLöschen.UseVisualStyleBackColor = true;
            this.BtnLöschen.Click += new System.EventHandler(this.BtnLöschen_Click);
            // 
            // BtnHinzufügen
            // 
            this.BtnHinzufügen.Location = new System.Drawing.Point(47, 72);
            this.BtnHinzufügen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnHinzufügen.Name = "BtnHinzufügen";
            this.BtnHinzufügen.Size = new System.Drawing.Size(34, 38);
            this.BtnHinzufügen.TabIndex = 1;
            this.BtnHinzufügen.Text = ">";
            this.BtnHinzufügen.UseVisualStyleBackColor = true;
            this.BtnHinzufügen.Click += new System.EventHandler(this.BtnHinzufügen_Click);
            // 
            // DgvSchützeInGruppe
            // 
            this.DgvSchützeInGruppe.AllowUserToAddRows = false;
            this.DgvSchützeInGruppe.AllowUserToDeleteRows = false;
            this.DgvSchützeInGruppe.AllowUserToResizeRows = false;
            this.DgvSchützeInGruppe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DgvSchützeInGruppe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvSchützeInGruppe.IdColName = null;
            this.DgvSchützeInGruppe.Location = new System.Drawing.Point(88, 72);
            this.DgvSchützeInGruppe.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DgvSchützeInGruppe.MultiSelect = false;
            this.DgvSchützeInGruppe.Name = "DgvSchützeInGruppe";
            this.DgvSchützeInGruppe.RowHeadersVisible = false;
            this.DgvSchützeInGruppe.RowTemplate.Height = 24;
            this.DgvSchützeInGruppe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvSchützeInGruppe.Size = new System.Drawing.Size(410, 179);
            this.DgvSchützeInGruppe.TabIndex = 3;
            this.DgvSchützeInGruppe.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvSchützeInGruppe_CellClick);
            this.DgvSchützeInGruppe.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvSchützeInGruppe_CellDoubleClick);
            this.DgvSchützeInGruppe.SelectionChanged += new System.EventHandler(this.DgvSchützeInGruppe_SelectionChanged);
            // 
            // LblSchütze
            // 
            this.LblSchütze.AutoSize = true;
            this.LblSchütze.Dock = System.Windows.Forms.DockStyle.Top;
            this.LblSchütze.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblSchütze.Location = new System.Drawing.Point(0, 0);
            this.LblSchütze.Name = "LblSchütze";
            this.LblSchütze.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.LblSchütze.Size = new System.Drawing.Size(166, 32);
            this.LblSchütze.TabIndex = 0;
            this.LblSchütze.Text = "Schütze bearbeiten";
            // 
            // DgvList
            // 
            this.DgvList.AllowUserToAddRows = false;
            this.DgvList.AllowUserToDeleteRows = false;
            this.DgvList.AllowUserToResizeRows = false;
            this.DgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvList.IdColName = null;
            this.DgvList.Location = new System.Drawing.Point(0, 48);
            this.DgvList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DgvList.MultiSelect = false;
            this.DgvList.Name = "DgvList";
            this.DgvList.RowHeadersVisible = false;
            this.DgvList.RowTemplate.Height = 24;
            this.DgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvList.Size = new System.Drawing.Size(163, 208);
            this.DgvList.TabIndex = 1;
            this.DgvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvList_CellDoubleClick);
            this.DgvList.SelectionChanged += new System.EventHandler(this.DgvList_SelectionChanged);
            this.DgvList.Click += new System.EventHandler(this.DgvList_Click);
            // 
            // ChkGruppenChef
            // 
            this.ChkGruppenChef.AutoSize = true;
            this.ChkGruppenChef.Location = new System.Drawing.Point(192, 41);
            this.ChkGruppenChef.Name = "ChkGruppenChef";
            this.ChkGruppenChef.Size = new System.Drawing.Size(136, 24);
            this.ChkGruppenChef.TabIndex = 4;
            this.ChkGruppenChef.Text = "Gruppen Chef";
            this.ChkGruppenChef.UseVisualStyleBackColor = true;
            this.ChkGruppenChef.CheckedChanged += new System.EventHandler(this.ChkGruppenChef_CheckedChanged);
            // 
            // FormGruppeSchütze
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 324);
            this.Controls.Add(this.DgvList);
            this.Controls.Add(this.PanFilter);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.PanEdit);
            this.Controls.Add(this.TlpCommand);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(695, 380);
            this.Name = "FormGruppeSchütze";
            this.Text = "Gruppe Schütze bearbeiten";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGruppeSchütze_FormClosing);
            this.Load += new System.EventHandler(this.FormGruppeSchütze_Load);
            this.TlpCommand.ResumeLayout(false);
            this.PanFilter.ResumeLayout(false);
            this.PanFilter.PerformLayout();
            this.PanEdit.ResumeLayout(false);
            this.PanEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSchützeInGruppe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel TlpCommand;
        private System.Windows.Forms.Button BtnSchliesen;
        private System.Windows.Forms.Button BtnAktualisieren;
        private System.Windows.Forms.Panel PanFilter;
        private System.Windows.Forms.TextBox TxtFilter;
        private System.Windows.Forms.Label LblFilter;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel PanEdit;
        private System.Windows.Forms.Label LblSchütze;
        private System.Windows.Forms.Button BtnLöschen;
        private System.Windows.Forms.Button BtnHinzufügen;
        private Wellavik.Kontrol.MyDataGridView DgvSchützeInGruppe;
        private Wellavik.Kontrol.MyDataGridView DgvList;
        private System.Windows.Forms.Label LblGruppenGrösse;
        private System.Windows.Forms.CheckBox ChkGruppenChef;
    }
}
