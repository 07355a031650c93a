namespace Wellavik.Forms
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip MnuMain;
        private System.Windows.Forms.ToolStripMenuItem MnuSchützen;
        private System.Windows.Forms.ToolStripMenuItem MnuVereine;
        private System.Windows.Forms.ToolStripMenuItem MnuWaffentypen;
        private System.Windows.Forms.ToolStripMenuItem MnuStiche;
        private System.Windows.Forms.ToolStripMenuItem MnuGruppen;
        private System.Windows.Forms.ToolStripMenuItem MnuStatistik;
        private System.Windows.Forms.ToolStripMenuItem MnuRangliste;
        private System.Windows.Forms.ToolStripMenuItem MnuDatenbank;
        private System.Windows.Forms.Panel PanListe;
        private System.Windows.Forms.Panel PanFilter;
        private System.Windows.Forms.TextBox TxtFilter;
        private System.Windows.Forms.Label LblFilter;
        private Wellavik.Kontrol.MyDataGridView DgvList;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.FlowLayoutPanel FlpStiche;
        private System.Windows.Forms.Timer BackupTimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MnuMain = new System.Windows.Forms.MenuStrip();
            this.MnuSchützen = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuVereine = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuWaffentypen = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuStiche = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuGruppen = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuStatistik = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuRangliste = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuDatenbank = new System.Windows.Forms.ToolStripMenuItem();
            this.PanListe = new System.Windows.Forms.Panel();
            this.DgvList = new Wellavik.Kontrol.MyDataGridView();
            this.PanFilter = new System.Windows.Forms.Panel();
            this.TxtFilter = new System.Windows.Forms.TextBox();
            this.LblFilter = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.FlpStiche = new System.Windows.Forms.FlowLayoutPanel();
            this.BackupTimer = new System.Windows.Forms.Timer(this.components);
            this.MnuMain.SuspendLayout();
            this.PanListe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvList)).BeginInit();
            this.PanFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // MnuMain
            // 
            this.MnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MnuSchützen,
            this.MnuVereine,
            this.MnuWaffentypen,
            this.MnuStiche,
            this.MnuGruppen,
            this.MnuStatistik,
            this.MnuRangliste,
            this.MnuDatenbank});
            this.MnuMain.Location = new System.Drawing.Point(0, 0);
            this.MnuMain.Name = "MnuMain";
            this.MnuMain.Size = new System.Drawing.Size(984, 24);
            this.MnuMain.TabIndex = 0;
            // 
            // MnuSchützen
            // 
            this.MnuSchützen.Name = "MnuSchützen";
            this.MnuSchützen.Text = "Schützen";
            this.MnuSchützen.Click += new System.EventHandler(this.MnuSchützen_Click);
            // 
            // MnuVereine
            // 
            this.MnuVereine.Name = "MnuVereine";
            this.MnuVereine.Text = "Vereine";
            this.MnuVereine.Click += new System.EventHandler(this.MnuVereine_Click);
            // 
            // MnuWaffentypen
            // 
            this.MnuWaffentypen.Name = "MnuWaffentypen";
            this.MnuWaffentypen.Text = "Waffentypen";
            this.MnuWaffentypen.Click += new System.EventHandler(this.MnuWaffentypen_Click);
            // 
            // MnuStiche
            // 
            this.MnuStiche.Name = "MnuStiche";
            this.MnuStiche.Text = "Stiche";
            this.MnuStiche.Click += new System.EventHandler(this.MnuStiche_Click);
            // 
            // MnuGruppen
            // 
            this.MnuGruppen.Name = "MnuGruppen";
            this.MnuGruppen.Text = "Gruppen";
            this.MnuGruppen.DropDownItems.Add("-");
            this.MnuGruppen.DropDownOpening += new System.EventHandler(this.MnuGruppen_DropDownOpening);
            // 
            // MnuStatistik
            // 
            this.MnuStatistik.Name = "MnuStatistik";
            this.MnuStatistik.Text = "Statistik";
            this.MnuStatistik.Click += new System.EventHandler(this.MnuStatistik_Click);
            // 
            // MnuRangliste
            // 
            this.MnuRangliste.Name = "MnuRangliste";
            this.MnuRangliste.Text = "Rangliste";
            this.MnuRangliste.Click += new System.EventHandler(this.MnuRangliste_Click);
            // 
            // MnuDatenbank
            // 
            this.MnuDatenbank.Name = "MnuDatenbank";
            this.MnuDatenbank.Text = "Datenbank";
            this.MnuDatenbank.Click += new System.EventHandler(this.MnuDatenbank_Click);
            // 
            // PanListe
            // 
            this.PanListe.Controls.Add(this.DgvList);
            this.PanListe.Controls.Add(this.PanFilter);
            this.PanListe.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanListe.Location = new System.Drawing.Point(0, 24);
            this.PanListe.Name = "PanListe";
            this.PanListe.Size = new System.Drawing.Size(300, 637);
            this.PanListe.TabIndex = 1;
            // 
            // DgvList
            // 
            this.DgvList.AllowUserToAddRows = false;
            this.DgvList.AllowUserToDeleteRows = false;
            this.DgvList.AllowUserToResizeRows = false;
            this.DgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvList.IdColName = null;
            this.DgvList.MultiSelect = false;
            this.DgvList.Name = "DgvList";
            this.DgvList.ReadOnly = true;
            this.DgvList.RowHeadersVisible = false;
            this.DgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvList.TabIndex = 1;
            this.DgvList.SelectionChanged += new System.EventHandler(this.DgvList_SelectionChanged);
            // 
            // PanFilter
            // 
            this.PanFilter.Controls.Add(this.TxtFilter);
            this.PanFilter.Controls.Add(this.LblFilter);
            this.PanFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanFilter.Name = "PanFilter";
            this.PanFilter.Size = new System.Drawing.Size(300, 31);
            this.PanFilter.TabIndex = 0;
            // 
            // TxtFilter
            // 
            this.TxtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtFilter.Location = new System.Drawing.Point(40, 5);
            this.TxtFilter.Name = "TxtFilter";
            this.TxtFilter.Size = new System.Drawing.Size(255, 20);
            this.TxtFilter.TabIndex = 0;
            this.TxtFilter.TextChanged += new System.EventHandler(this.TxtFilter_TextChanged);
            // 
            // LblFilter
            // 
            this.LblFilter.AutoSize = true;
            this.LblFilter.Location = new System.Drawing.Point(3, 8);
            this.LblFilter.Name = "LblFilter";
            this.LblFilter.Text = "Filter";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(300, 24);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 637);
            this.splitter1.TabStop = false;
            // 
            // FlpStiche
            // 
            this.FlpStiche.AutoScroll = true;
            this.FlpStiche.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlpStiche.Name = "FlpStiche";
            this.FlpStiche.TabIndex = 2;
            // 
            // BackupTimer
            // 
            this.BackupTimer.Interval = 600000;
            this.BackupTimer.Tick += new System.EventHandler(this.BackupTimer_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 661);
            this.Controls.Add(this.FlpStiche);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.PanListe);
            this.Controls.Add(this.MnuMain);
            this.MainMenuStrip = this.MnuMain;
            this.Name = "FormMain";
            this.Text = "Schiessen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.MnuMain.ResumeLayout(false);
            this.MnuMain.PerformLayout();
            this.PanListe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvList)).EndInit();
            this.PanFilter.ResumeLayout(false);
            this.PanFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
