namespace Wellavik.Forms
{
    partial class FormDBConnection
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel TlpCommand;
        private System.Windows.Forms.Button BtnSchliesen;
        private System.Windows.Forms.Button BtnSpeichern;
        private System.Windows.Forms.Panel PanEdit;
        private System.Windows.Forms.Button BtnFileSearch;
        private System.Windows.Forms.TextBox TxtDBFileInfo;
        private System.Windows.Forms.Label LblDbFile;
        private System.Windows.Forms.Label LblCommandTimeout;
        private System.Windows.Forms.ComboBox CboCommandTimeOut;
        private System.Windows.Forms.OpenFileDialog OfDialog;
        private System.Windows.Forms.CheckBox ChkIstAdmin;
        private System.Windows.Forms.CheckBox ChkAutoBackup;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDBConnection));
            this.TlpCommand = new System.Windows.Forms.TableLayoutPanel();
            this.BtnSchliesen = new System.Windows.Forms.Button();
            this.BtnSpeichern = new System.Windows.Forms.Button();
            this.BtnFileSearch = new System.Windows.Forms.Button();
            this.PanEdit = new System.Windows.Forms.Panel();
            this.ChkAutoBackup = new System.Windows.Forms.CheckBox();
            this.ChkIstAdmin = new System.Windows.Forms.CheckBox();
            this.TxtDBFileInfo = new System.Windows.Forms.TextBox();
            this.LblDbFile = new System.Windows.Forms.Label();
            this.LblCommandTimeout = new System.Windows.Forms.Label();
            this.CboCommandTimeOut = new System.Windows.Forms.ComboBox();
            this.OfDialog = new System.Windows.Forms.OpenFileDialog();
            this.TlpCommand.SuspendLayout();
            this.PanEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // TlpCommand
            // 
            this.TlpCommand.ColumnCount = 4;
            this.TlpCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.TlpCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlpCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.TlpCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.TlpCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TlpCommand.Controls.Add(this.BtnSchliesen, 3, 0);
            this.TlpCommand.Controls.Add(this.BtnSpeichern, 2, 0);
            this.TlpCommand.Controls.Add(this.BtnFileSearch, 0, 0);
            this.TlpCommand.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TlpCommand.Location = new System.Drawing.Point(0, 156);
            this.TlpCommand.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TlpCommand.Name = "TlpCommand";
            this.TlpCommand.RowCount = 1;
            this.TlpCommand.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlpCommand.Size = new System.Drawing.Size(375, 68);
            this.TlpCommand.TabIndex = 1;
            // 
            // BtnSchliesen
            // 
            this.BtnSchliesen.Location = new System.Drawing.Point(254, 4);
            this.BtnSchliesen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnSchliesen.Name = "BtnSchliesen";
            this.BtnSchliesen.Size = new System.Drawing.Size(117, 60);
            this.BtnSchliesen.TabIndex = 2;
            this.BtnSchliesen.Text = "Schliessen";
            this.BtnSchliesen.UseVisualStyleBackColor = true;
            this.BtnSchliesen.Click += new System.EventHandler(this.BtnSchliesen_Click);
            // 
            // BtnSpeichern
            // 
            this.BtnSpeichern.Location = new System.Drawing.Point(130, 4);
            this.BtnSpeichern.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnSpeichern.Name = "BtnSpeichern";
            this.BtnSpeichern.Size = new System.Drawing.Size(117, 60);
            this.BtnSpeichern.TabIndex = 0;
            this.BtnSpeichern.Text = "Speichern";
            this.BtnSpeichern.UseVisualStyleBackColor = true;
            this.BtnSpeichern.Click += new System.EventHandler(this.BtnSpeichern_Click);
            // 
            // BtnFileSearch
            // 
            this.BtnFileSearch.Location = new System.Drawing.Point(3, 4);
            this.BtnFileSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnFileSearch.Name = "BtnFileSearch";
            this.BtnFileSearch.Size = new System.Drawing.Size(118, 60);
            this.BtnFileSearch.TabIndex = 1;
            this.BtnFileSearch.Text = "Datei suche";
            this.BtnFileSearch.UseVisualStyleBackColor = true;
            this.BtnFileSearch.Click += new System.EventHandler(this.BtnFileSearch_Click);
            // 
            // PanEdit
            // 
            this.PanEdit.Controls.Add(this.ChkAutoBackup);
            this.PanEdit.Controls.Add(this.ChkIstAdmin);
            this.PanEdit.Controls.Add(this.TxtDBFileInfo);
            this.PanEdit.Controls.Add(this.LblDbFile);
            this.PanEdit.Controls.Add(this.LblCommandTimeout);
            this.PanEdit.Controls.Add(this.CboCommandTimeOut);
            this.PanEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanEdit.Location = new System.Drawing.Point(0, 0);
            this.PanEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PanEdit.Name = "PanEdit";
            this.PanEdit.Size = new System.Drawing.Size(375, 156);
            this.PanEdit.TabIndex = 0;
            // 
            // ChkAutoBackup
            // 
            this.ChkAutoBackup.AutoSize = true;
            this.ChkAutoBackup.Location = new System.Drawing.Point(161, 112);
            this.ChkAutoBackup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChkAutoBackup.Name = "ChkAutoBackup";
            this.ChkAutoBackup.Size = new System.Drawing.Size(191, 24);
            this.ChkAutoBackup.TabIndex = 5;
            this.ChkAutoBackup.Text = "Alle 10min ein Backup";
            this.ChkAutoBackup.UseVisualStyleBackColor = true;
            // 
            // ChkIstAdmin
            // 
            this.ChkIstAdmin.AutoSize = true;
            this.ChkIstAdmin.Location = new System.Drawing.Point(161, 80);
            this.ChkIstAdmin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChkIstAdmin.Name = "ChkIstAdmin";
            this.ChkIstAdmin.Size = new System.Drawing.Size(136, 24);
            this.ChkIstAdmin.TabIndex = 4;
            this.ChkIstAdmin.Text = "Administration";
            this.ChkIstAdmin.UseVisualStyleBackColor = true;
            // 
            // TxtDBFileInfo
            // 
            this.TxtDBFileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtDBFileInfo.Enabled = false;
            this.TxtDBFileInfo.Location = new System.Drawing.Point(161, 45);
            this.TxtDBFileInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TxtDBFileInfo.Name = "TxtDBFileInfo";
            this.TxtDBFileInfo.Size = new System.Drawing.Size(210, 26);
            this.TxtDBFileInfo.TabIndex = 3;
            // 
            // LblDbFile
            // 
            this.LblDbFile.AutoSize = true;
            this.LblDbFile.Location = new System.Drawing.Point(14, 49);
            this.LblDbFile.Name = "LblDbFile";
            this.LblDbFile.Size = new System.Drawing.Size(142, 20);
            this.LblDbFile.TabIndex = 2;
            this.LblDbFile.Text = "DB Datei und Pfad";
            // 
            // LblCommandTimeout
            // 
            this.LblCommandTimeout.AutoSize = true;
            this.LblCommandTimeout.Location = new System.Drawing.Point(14, 11);
            this.LblCommandTimeout.Name = "LblCommandTimeout";
            this.LblCommandTimeout.Size = new System.Drawing.Size(66, 20);
            this.LblCommandTimeout.TabIndex = 0;
            this.LblCommandTimeout.Text = "Timeout";
            // 
            // CboCommandTimeOut
            // 
            this.CboCommandTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CboCommandTimeOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboCommandTimeOut.FormattingEnabled = true;
            this.CboCommandTimeOut.Items.AddRange(new object[] {
            "60",
            "600",
            "1200",
            "0"});
            this.CboCommandTimeOut.Location = new System.Drawing.Point(161, 8);
            this.CboCommandTimeOut.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CboCommandTimeOut.Name = "CboCommandTimeOut";
            this.CboCommandTimeOut.Size = new System.Drawing.Size(210, 28);
            this.CboCommandTimeOut.TabIndex = 1;
            // 
            // OfDialog
            // 
            this.OfDialog.CheckFileExists = false;
            this.OfDialog.DefaultExt = "db3";
            this.OfDialog.FileName = "Schiessen.db3";
            // 
            // FormDBConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 224);
            this.Controls.Add(this.PanEdit);
            this.Controls.Add(this.TlpCommand);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(397, 280);
            this.Name = "FormDBConnection";
            this.Text = "DBConnection";
            this.Load += new System.EventHandler(this.FormDBConnection_Load);
            this.TlpCommand.ResumeLayout(false);
            this.PanEdit.ResumeLayout(false);
            this.PanEdit.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
