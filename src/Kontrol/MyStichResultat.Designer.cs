namespace Wellavik.Kontrol {
    partial class MyStichResultat {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.LblStichInfo = new System.Windows.Forms.Label();
            this.PanEdit = new System.Windows.Forms.Panel();
            this.TlpSerien = new System.Windows.Forms.TableLayoutPanel();
            this.PanWaffenTyp = new System.Windows.Forms.Panel();
            this.LblWaffenTyp = new System.Windows.Forms.Label();
            this.CboWaffenTpe = new System.Windows.Forms.ComboBox();
            this.PanEdit.SuspendLayout();
            this.PanWaffenTyp.SuspendLayout();
            this.SuspendLayout();
            // 
            // LblStichInfo
            // 
            this.LblStichInfo.AutoSize = true;
            this.LblStichInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.LblStichInfo.Location = new System.Drawing.Point(0, 0);
            this.LblStichInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LblStichInfo.Name = "LblStichInfo";
            this.LblStichInfo.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.LblStichInfo.Size = new System.Drawing.Size(0, 21);
            this.LblStichInfo.TabIndex = 0;
            // 
            // PanEdit
            // 
            this.PanEdit.Controls.Add(this.TlpSerien);
            this.PanEdit.Controls.Add(this.PanWaffenTyp);
            this.PanEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanEdit.Location = new System.Drawing.Point(0, 21);
            this.PanEdit.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.PanEdit.Name = "PanEdit";
            this.PanEdit.Size = new System.Drawing.Size(378, 320);
            this.PanEdit.TabIndex = 1;
            // 
            // TlpSerien
            // 
            this.TlpSerien.ColumnCount = 1;
            this.TlpSerien.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TlpSerien.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TlpSerien.Location = new System.Drawing.Point(0, 37);
            this.TlpSerien.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.TlpSerien.Name = "TlpSerien";
            this.TlpSerien.RowCount = 1;
            this.TlpSerien.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TlpSerien.Size = new System.Drawing.Size(378, 283);
            this.TlpSerien.TabIndex = 1;
            // 
            // PanWaffenTyp
            // 
            this.PanWaffenTyp.Controls.Add(this.LblWaffenTyp);
            this.PanWaffenTyp.Controls.Add(this.CboWaffenTpe);
            this.PanWaffenTyp.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanWaffenTyp.Location = new System.Drawing.Point(0, 0);
            this.PanWaffenTyp.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.PanWaffenTyp.Name = "PanWaffenTyp";
            this.PanWaffenTyp.Size = new System.Drawing.Size(378, 37);
            this.PanWaffenTyp.TabIndex = 0;
            // 
            // LblWaffenTyp
            // 
            this.LblWaffenTyp.AutoSize = true;
            this.LblWaffenTyp.Location = new System.Drawing.Point(2, 8);
            this.LblWaffenTyp.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LblWaffenTyp.Name = "LblWaffenTyp";
            this.LblWaffenTyp.Size = new System.Drawing.Size(60, 13);
            this.LblWaffenTyp.TabIndex = 0;
            this.LblWaffenTyp.Text = "WaffenTyp";
            // 
            // CboWaffenTpe
            // 
            this.CboWaffenTpe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CboWaffenTpe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboWaffenTpe.FormattingEnabled = true;
            this.CboWaffenTpe.Location = new System.Drawing.Point(64, 6);
            this.CboWaffenTpe.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.CboWaffenTpe.Name = "CboWaffenTpe";
            this.CboWaffenTpe.Size = new System.Drawing.Size(312, 21);
            this.CboWaffenTpe.TabIndex = 1;
            this.CboWaffenTpe.SelectedIndexChanged += new System.EventHandler(this.CboWaffenTpe_SelectedIndexChanged);
            // 
            // MyStichResultat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanEdit);
            this.Controls.Add(this.LblStichInfo);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "MyStichResultat";
            this.Size = new System.Drawing.Size(378, 341);
            this.PanEdit.ResumeLayout(false);
            this.PanWaffenTyp.ResumeLayout(false);
            this.PanWaffenTyp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label LblStichInfo;
        private System.Windows.Forms.Panel PanEdit;
        private System.Windows.Forms.Panel PanWaffenTyp;
        private System.Windows.Forms.Label LblWaffenTyp;
        private System.Windows.Forms.ComboBox CboWaffenTpe;
        private System.Windows.Forms.TableLayoutPanel TlpSerien;
    }
}
