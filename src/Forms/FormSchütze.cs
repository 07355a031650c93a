/*
 * A WinForms editor for shooter records: a grid on the left lists rows from
 * VereinSchützeRepository, narrowed by the filter text, and the panel on the right edits one
 * record. Selecting, creating, saving and deleting all share three fields: _keyValue, _isNew and
 * _vereinId. LoadData rebinds the grid and then calls FillEditControl, which refills the panel
 * from SchützeRepository.GetByKey. Typing in the filter restarts a 500 ms timer whose tick calls
 * LoadData. The club is picked in a dialog and shown as text through LoadVerein. Event handlers
 * catch exceptions and show the message, while the helper methods rethrow them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wellavik.Data.Entity;
using Wellavik.Kontrol;
using Wellavik.Data.Repository;
using Wellavik.Data.Entity.Base;
using Wellavik.Dialog;
using Wellavik.Drucken;

namespace Wellavik.Forms;

/// <summary>
/// Shooter list with a filter on the left and an edit panel on the right. Save, delete and print
/// act on the row held in _keyValue.
/// </summary>
public class FormSchütze : Form
{
    /// <summary>
    /// Table and key column passed to GetNewKey when a new shooter is saved.
    /// </summary>
    private const string tableName = "Schütze";
    private const string columnKeyName = "SchützeId";
    private Label LblSchütze;
    private Panel PanListe;
    private Panel PanFilter;
    private TextBox TxtFilter;
    private Label LblFilter;
    private MyDataGridView DgvList;
    private Button BtnLöschen;
    private Splitter splitter1;
    private Panel PanEdit;
    private Button BtnNeu;
    private Button BtnSchliesen;
    private Button BtnAktualisieren;
    private TableLayoutPanel TlpCommand;
    private Button BtnSpeichern;
    private Button BtnDrucken;
    private System.Windows.Forms.Timer MyFilterTimer;
    private Panel PanEdit1;
    private TextBox TxtEMail;
    private Label LblEMail;
    private TextBox TxtTelefon;
    private Label LblTelefon;
    private TextBox TxtOrt;
    private Label LblOrt;
    private TextBox TxtPLZ;
    private Label LblPLZ;
    private TextBox TxtStrassenNr;
    private Label LblStrassenNr;
    private TextBox TxtStrasse;
    private Label LblStrasse;
    private Label LblVerein;
    private Button BtnVereinRemove;
    private Button BtnVereinAdd;
    private TextBox TxtVereinInfo;
    private ComboBox CboJahrgang;
    private ComboBox CboAnrede;
    private Label LblJahrgang;
    private TextBox TxtName;
    private Label LblName;
    private TextBox TxtVorname;
    private Label LblVorname;
    private Label LblAnrede;
    private TextBox TxtLizenz;
    private Label LblLizenz;
    private TextBox TxtKomentar;
    private Label LblKomentar;
    private Panel PanData;
    private Panel PanKom;
    private Splitter SplData;
    private Panel PanBank;
    private Label LblBankdaten;
    private TextBox TxtBankdaten;
    private Panel PanAdr;
    /// <summary>
    /// Set by BtnNeu and cleared by CellChange. It decides whether Save fetches a new key and uses
    /// the New or the Update state, whether Delete is refused, and whether FillEditControl reads
    /// the repository.
    /// </summary>
    private bool _isNew = false;
    /// <summary>
    /// -99 means no row is selected, and -1 marks a new record that has no key yet.
    /// </summary>
    private int _keyValue = -99;
    /// <summary>
    /// 0 means no club is assigned. The add and remove buttons are enabled from this value being
    /// &lt;= 0 or &gt; 0.
    /// </summary>
    private int _vereinId = -99;
    /// <summary>
    /// Holds the filter timer, so Dispose releases it together with the form.
    /// </summary>
    private IContainer components = null;

    public FormSchütze()
    {
        // The Load and FormClosing handlers are wired inside InitializeComponent, so it must run
        // before the form is shown.
        this.InitializeComponent();
    }

    /// <summary>
    /// Called by the refresh button, the filter timer and after each save or delete, so every list
    /// change also refreshes the edit panel.
    /// </summary>
    private void LoadData()
    {
        try
        {
            this.MyFilterTimer.Stop();
            // The key is reset before rebinding, so the selection events raised during rebinding
            // reload the edit panel instead of matching the old key.
            this._keyValue = -99;
            // Backup and restore keep the selected row across the new DataSource. The edit panel
            // is then filled from whatever row ends up selected.
            this.DgvList.BackupCurrentCell();
            // The filter text is trimmed first, so "  Mei " is queried as "Mei".
            this.DgvList.DataSource = VereinSchützeRepository.GetAll(this.TxtFilter.Text.Trim());
            this.DgvList.RestorCurrentCell();
            // If the restored selection yields -99, FillEditControl leaves the panel empty and
            // disabled.
            this.FillEditControl(this.DgvList.GetKeyValue());
        }
        catch
        {
            // Rethrown so the calling event handler shows the message.
            throw;
        }
    }

    /// <summary>
    /// Restores saved control settings, fills the two combo boxes and prepares the grid columns.
    /// The panel starts disabled because no record is loaded yet.
    /// </summary>
    private void FormSchütze_Load(object sender, EventArgs e)
    {
        try
        {
            Settings.ControlSettingLoad(sender, e);
            this.PanEdit.Enabled = false;
            this.CboJahrgang.Items.Clear();
            // The "0" entry stands for no year. It is the default selection, and Save parses it
            // back to 0.
            this.CboJahrgang.Items.Add("0");
            // The newest year offered is eight years before the current one, and the list runs
            // down to 1918. That gives (current year - 8) - 1918 + 1 year entries after "0".
            for (int index = DateTime.Now.Year - 8; index >= 1918; --index)
                this.CboJahrgang.Items.Add(index.ToString());
            // Example: if the newest offered year is 2000, the list holds 83 year entries (2000
            // down to 1918) after "0".
            this.CboJahrgang.SelectedIndex = 0;
            // Index 0 is "Herr", the first of the two items added in InitializeComponent.
            this.CboAnrede.SelectedIndex = 0;
            // Columns are set up once from an initial query. The edit panel stays disabled until a
            // row is selected.
            this.DgvList.InitColumns(VereinSchützeRepository.GetAll(this.TxtFilter.Text.Trim()));
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Close raises FormClosing, which saves the control settings.
    /// </summary>
    private void BtnSchliesen_Click(object sender, EventArgs e) => this.Close();

    private void TxtFilter_TextChanged(object sender, EventArgs e)
    {
        try
        {
            this.MyFilterTimer.Stop();
            // Stop then Start restarts the 500 ms wait on every keystroke, so the list reloads
            // once after typing pauses. LoadData stops the timer again.
            this.MyFilterTimer.Start();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// A manual reload, for use without typing in the filter.
    /// </summary>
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

    /// <summary>
    /// Starts a blank record without touching the grid. With _vereinId set to 0, only the club add
    /// button is enabled.
    /// </summary>
    private void BtnNeu_Click(object sender, EventArgs e)
    {
        try
        {
            this._isNew = true;
            // -1 marks the pending new record until Speichern fetches a real key.
            this._keyValue = -1;
            this._vereinId = 0;
            this.CboJahrgang.SelectedIndex = 0;
            this.CboAnrede.SelectedIndex = 0;
            this.TxtLizenz.Text = "";
            this.TxtVorname.Text = "";
            this.TxtName.Text = "";
            this.TxtStrasse.Text = "";
            this.TxtStrassenNr.Text = "";
            this.TxtPLZ.Text = "";
            this.TxtOrt.Text = "";
            this.TxtTelefon.Text = "";
            this.TxtEMail.Text = "";
            this.TxtBankdaten.Text = "";
            this.TxtKomentar.Text = "";
            this.PanEdit.Enabled = true;
            // Club 0 is looked up too, so the info box shows whatever VereinRepository returns for
            // key 0.
            this.LoadVerein(this._vereinId);
            this.BtnVereinAdd.Enabled = this._vereinId <= 0;
            this.BtnVereinRemove.Enabled = this._vereinId > 0;
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Builds a Schütze from the panel fields, saves it as New or Update according to _isNew, then
    /// reloads the list.
    /// </summary>
    private void BtnSpeichern_Click(object sender, EventArgs e)
    {
        try
        {
            if (this._isNew)
                this._keyValue = DBGeneralRepository.GetNewKey(FormSchütze.columnKeyName, FormSchütze.tableName);
            // A new record draws its key from the table here, before the name check, so a key is
            // requested even when the save stops on empty Vorname or Name. For existing records,
            // -99 means nothing is selected and nothing is saved.
            if (this._keyValue == -99 || this.TxtVorname.Text.Trim().Length == 0 || this.TxtName.Text.Trim().Length == 0)
                return;
            // A blank PLZ becomes 0. Otherwise int.Parse runs on the text, so input such as "80a1"
            // throws and the message is shown with nothing saved. Jahrgang parses the selected
            // item, so the "0" entry stores 0.
            Schütze schütze = new() 
            {
                SchützeId = this._keyValue,
                Lizenz = this.TxtLizenz.Text,
                Vorname = this.TxtVorname.Text,
                Name = this.TxtName.Text,
                VereinId = this._vereinId,
                Strasse = this.TxtStrasse.Text,
                StrassenNr = this.TxtStrassenNr.Text,
                Ort = this.TxtOrt.Text,
                Telefon = this.TxtTelefon.Text,
                EMail = this.TxtEMail.Text,
                Bankdaten = this.TxtBankdaten.Text,
                Komentar = this.TxtKomentar.Text,
                Anrede = this.CboAnrede.Text,
                PLZ = this.TxtPLZ.Text.Trim() == "" ? 0 : int.Parse(this.TxtPLZ.Text),
                Jahrgang = int.Parse(this.CboJahrgang.SelectedItem.ToString())
            };
            // The State tells SchützeRepository.Save which action to run for this entity.
            if (this._isNew)
                schütze.State = DataActions.New;
            else
                schütze.State = DataActions.Update;
            // The reload afterwards fires the grid's selection events, which load the restored row
            // back into the panel.
            SchützeRepository.Save(schütze);
            this.LoadData();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// _vereinId below 0 means no record has been loaded into the panel yet, because BtnNeu and
    /// FillEditControl set it to 0 or to a stored club id.
    /// </summary>
    private void BtnLöschen_Click(object sender, EventArgs e)
    {
        try
        {
            // Delete returns without a message when nothing is selected, the record is still
            // unsaved, or UsedCheck reports the shooter as in use.
            if (this._keyValue == -99 || this._vereinId < 0 || this._isNew || SchützeRepository.UsedCheck(this._keyValue))
                return;
            // Only the key and the Delete state are set. The other properties keep their defaults.
            Schütze schütze = new() { SchützeId = this._keyValue, State = DataActions.Delete };
            SchützeRepository.Save(schütze);
            this.LoadData();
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
            // Clicking the row that is already loaded must not reload it, or unsaved edits in the
            // panel would be overwritten.
            if (this._keyValue == this.DgvList.GetKeyValue())
                return;
            this.CellChange();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Shared by CellClick and SelectionChanged. It loads the grid's current key into the panel as
    /// an existing record.
    /// </summary>
    private void CellChange()
    {
        try
        {
            int keyValue = this.DgvList.GetKeyValue();
            // Writes the newly selected key to the console output.
            Console.WriteLine("neue selektion {0}", keyValue.ToString());
            // This must be cleared before FillEditControl, because that method reads from the
            // repository only for existing records.
            this._isNew = false;
            this.FillEditControl(keyValue);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Unlike CellClick, this handler reloads even when the key has not changed, for example while
    /// LoadData rebinds the grid.
    /// </summary>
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

    /// <summary>
    /// Stores keyValue as the current key and resets the panel. For an existing record it then
    /// loads the shooter and its club. When _isNew is true the panel is enabled but left empty, and
    /// no club is loaded.
    /// </summary>
    private void FillEditControl(int keyValue)
    {
        try
        {
            this._keyValue = keyValue;
            // All fields are cleared and the panel disabled first, so a key of -99 leaves an
            // empty, locked panel.
            this.PanEdit.Enabled = false;
            this.CboJahrgang.SelectedIndex = 0;
            this.CboAnrede.SelectedIndex = 0;
            this.TxtLizenz.Text = "";
            this.TxtVorname.Text = "";
            this.TxtName.Text = "";
            this.TxtStrasse.Text = "";
            this.TxtStrassenNr.Text = "";
            this.TxtPLZ.Text = "";
            this.TxtOrt.Text = "";
            this.TxtTelefon.Text = "";
            this.TxtEMail.Text = "";
            this.TxtBankdaten.Text = "";
            this.TxtKomentar.Text = "";
            if (keyValue == -99)
                return;
            this.PanEdit.Enabled = true;
            // Reset before the lookup, so a record that is not found ends up with no club.
            this._vereinId = 0;
            if (!this._isNew)
            {
                Schütze schütze = SchützeRepository.GetByKey(keyValue);
                // If no record is found, the fields stay empty and _vereinId stays 0, so only the
                // add button is enabled.
                if (schütze != null)
                {
                    // Both club buttons are disabled while the fields are filled, then set again
                    // below from the loaded _vereinId.
                    this.BtnVereinAdd.Enabled = false;
                    this.BtnVereinRemove.Enabled = false;
                    // Matched by string against the year items added in Load.
                    this.CboJahrgang.SelectedItem = schütze.Jahrgang.ToString();
                    this.CboAnrede.SelectedItem = schütze.Anrede;
                    this.TxtLizenz.Text = schütze.Lizenz;
                    this.TxtVorname.Text = schütze.Vorname;
                    this.TxtName.Text = schütze.Name;
                    this.TxtStrasse.Text = schütze.Strasse;
                    this.TxtStrassenNr.Text = schütze.StrassenNr;
                    // A stored PLZ of 0 is shown as "0", which Save parses back to 0.
                    this.TxtPLZ.Text = schütze.PLZ.ToString();
                    this.TxtOrt.Text = schütze.Ort;
                    this.TxtTelefon.Text = schütze.Telefon;
                    this.TxtEMail.Text = schütze.EMail;
                    this.TxtBankdaten.Text = schütze.Bankdaten;
                    this.TxtKomentar.Text = schütze.Komentar;
                    this._vereinId = schütze.VereinId;
                }
                // Example: a stored VereinId of 5 enables only the remove button, and 0 enables
                // only the add button.
                this.BtnVereinAdd.Enabled = _vereinId <= 0;
                this.BtnVereinRemove.Enabled = _vereinId > 0;
                this.LoadVerein(_vereinId);
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Writes the club name on one line and PLZ and Ort, joined by a space, on the next line of the
    /// read-only info box.
    /// </summary>
    private void LoadVerein(int vereinId)
    {
        try
        {
            // -99 is skipped. 0, meaning no club, is still looked up.
            if (vereinId == -99)
                return;
            // The result is used without a null check. Any exception goes back to the calling
            // handler, which shows its message.
            Verein vereinEntity = VereinRepository.GetByKey(vereinId);
            this.TxtVereinInfo.Text = vereinEntity.VereinName + Environment.NewLine + vereinEntity.PLZ.ToString() + " " + vereinEntity.Ort;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Sets the no-club value 0, so only the add button is enabled. The change reaches the database
    /// only when Speichern is clicked, because Save copies _vereinId.
    /// </summary>
    private void BtnVereinRemove_Click(object sender, EventArgs e)
    {
        try
        {
            this._vereinId = 0;
            this.BtnVereinAdd.Enabled = this._vereinId <= 0;
            this.BtnVereinRemove.Enabled = this._vereinId > 0;
            this.LoadVerein(this._vereinId);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    private void BtnVereinAdd_Click(object sender, EventArgs e)
    {
        try
        {
            // The dialog receives the current club id. The using block disposes it after its Tag
            // has been read.
            using (FormDialogVerein formDialogVerein = new FormDialogVerein(this._vereinId))
            {
                formDialogVerein.ShowDialog();
                // The dialog returns the chosen club id in Tag. A null Tag keeps the current club.
                if (formDialogVerein.Tag != null)
                    this._vereinId = (int)formDialogVerein.Tag;
            }
            // The buttons and the info box are refreshed even when the dialog returned no choice.
            this.BtnVereinAdd.Enabled = this._vereinId <= 0;
            this.BtnVereinRemove.Enabled = this._vereinId > 0;
            this.LoadVerein(this._vereinId);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Passes _keyValue as it stands, which is -99 with no selection or -1 for an unsaved new
    /// record.
    /// </summary>
    private void BtnDrucken_Click(object sender, EventArgs e)
    {
        try
        {
            Drucken.Drucken.SchützeDrucken(this._keyValue);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Counterpart of ControlSettingLoad in the Load handler.
    /// </summary>
    private void FormSchütze_FormClosing(object sender, FormClosingEventArgs e)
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

    /// <summary>
    /// Fires after typing has paused for 500 ms. LoadData stops the timer, so each pause causes one
    /// reload.
    /// </summary>
    private void MyFilterTimer_Tick(object sender, EventArgs e)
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

    /// <summary>
    /// Disposing the components container also releases the filter timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: the list panel fills the left side, the splitter and edit panel are
    /// docked right, and a command bar with six buttons is docked at the bottom. It also wires the
    /// event handlers, and it creates the timer inside the components container so that Dispose
    /// releases it.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormSchütze));
        this.LblSchütze = new Label();
        this.PanListe = new Panel();
        this.DgvList = new MyDataGridView();
        this.PanFilter = new Panel();
        this.TxtFilter = new TextBox();
        this.LblFilter = new Label();
        this.BtnLöschen = new Button();
        this.splitter1 = new Splitter();
        this.PanEdit = new Panel();
        this.PanEdit1 = new Panel();
        this.PanData = new Panel();
        this.PanKom = new Panel();
        this.TxtKomentar = new TextBox();
        this.LblKomentar = new Label();
        this.SplData = new Splitter();
        this.PanBank = new Panel();
        this.LblBankdaten = new Label();
        this.TxtBankdaten = new TextBox();
        this.PanAdr = new Panel();
        this.TxtVereinInfo = new TextBox();
        this.TxtEMail = new TextBox();
        this.LblLizenz = new Label();
        this.LblEMail = new Label();
        this.TxtLizenz = new TextBox();
        this.TxtTelefon = new TextBox();
        this.LblAnrede = new Label();
        this.LblTelefon = new Label();
        this.LblVorname = new Label();
        this.TxtOrt = new TextBox();
        this.TxtVorname = new TextBox();
        this.LblOrt = new Label();
        this.LblName = new Label();
        this.TxtPLZ = new TextBox();
        this.TxtName = new TextBox();
        this.LblPLZ = new Label();
        this.LblJahrgang = new Label();
        this.TxtStrassenNr = new TextBox();
        this.CboAnrede = new ComboBox();
        this.LblStrassenNr = new Label();
        this.CboJahrgang = new ComboBox();
        this.TxtStrasse = new TextBox();
        this.BtnVereinAdd = new Button();
        this.LblStrasse = new Label();
        this.BtnVereinRemove = new Button();
        this.LblVerein = new Label();
        this.BtnNeu = new Button();
        this.BtnSchliesen = new Button();
        this.BtnAktualisieren = new Button();
        this.TlpCommand = new TableLayoutPanel();
        this.BtnSpeichern = new Button();
        this.BtnDrucken = new Button();
        this.MyFilterTimer = new System.Windows.Forms.Timer(this.components);
        this.PanListe.SuspendLayout();
        ((ISupportInitialize)this.DgvList).BeginInit();
        this.PanFilter.SuspendLayout();
        this.PanEdit.SuspendLayout();
        this.PanEdit1.SuspendLayout();
        this.PanData.SuspendLayout();
        this.PanKom.SuspendLayout();
        this.PanBank.SuspendLayout();
        this.PanAdr.SuspendLayout();
        this.TlpCommand.SuspendLayout();
        this.SuspendLayout();
        this.LblSchütze.AutoSize = true;
        this.LblSchütze.Dock = DockStyle.Top;
        this.LblSchütze.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.LblSchütze.Location = new Point(0, 0);
        this.LblSchütze.Margin = new Padding(2, 0, 2, 0);
        this.LblSchütze.Name = "LblSchütze";
        this.LblSchütze.Padding = new Padding(0, 4, 0, 4);
        this.LblSchütze.Size = new Size(117, 21);
        this.LblSchütze.TabIndex = 0;
        this.LblSchütze.Text = "Schütze bearbeiten";
        this.PanListe.Controls.Add(this.DgvList);
        this.PanListe.Controls.Add(this.PanFilter);
        this.PanListe.Dock = DockStyle.Fill;
        this.PanListe.Location = new Point(0, 0);
        this.PanListe.Margin = new Padding(2);
        this.PanListe.Name = "PanListe";
        this.PanListe.Size = new Size(181, 347);
        this.PanListe.TabIndex = 0;
        this.DgvList.AllowUserToAddRows = false;
        this.DgvList.AllowUserToDeleteRows = false;
        this.DgvList.AllowUserToResizeRows = false;
        this.DgvList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.DgvList.Dock = DockStyle.Fill;
        this.DgvList.IdColName = null;
        this.DgvList.Location = new Point(0, 31);
        this.DgvList.Margin = new Padding(2);
        this.DgvList.MultiSelect = false;
        this.DgvList.Name = "DgvList";
        this.DgvList.RowHeadersVisible = false;
        this.DgvList.RowTemplate.Height = 24;
        this.DgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.DgvList.Size = new Size(181, 316);
        this.DgvList.StandardEnter = true;
        this.DgvList.TabIndex = 0;
        this.DgvList.CellClick += new DataGridViewCellEventHandler(this.DgvList_CellClick);
        this.DgvList.SelectionChanged += new EventHandler(this.DgvList_SelectionChanged);
        this.PanFilter.Controls.Add(this.TxtFilter);
        this.PanFilter.Controls.Add(this.LblFilter);
        this.PanFilter.Dock = DockStyle.Top;
        this.PanFilter.Location = new Point(0, 0);
        this.PanFilter.Margin = new Padding(2);
        this.PanFilter.Name = "PanFilter";
        this.PanFilter.Size = new Size(181, 31);
        this.PanFilter.TabIndex = 0;
        this.TxtFilter.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        this.TxtFilter.Location = new Point(36, 5);
        this.TxtFilter.Margin = new Padding(2);
        this.TxtFilter.Name = "TxtFilter";
        this.TxtFilter.Size = new Size(142, 20);
        this.TxtFilter.TabIndex = 1;
        this.TxtFilter.TextChanged += new EventHandler(this.TxtFilter_TextChanged);
        this.LblFilter.AutoSize = true;
        this.LblFilter.Location = new Point(2, 7);
        this.LblFilter.Margin = new Padding(2, 0, 2, 0);
        this.LblFilter.Name = "LblFilter";
        this.LblFilter.Size = new Size(29, 13);
        this.LblFilter.TabIndex = 0;
        this.LblFilter.Text = "Filter";
        this.BtnLöschen.Location = new Point(84, 2);
        this.BtnLöschen.Margin = new Padding(2);
        this.BtnLöschen.Name = "BtnLöschen";
        this.BtnLöschen.Size = new Size(78, 39);
        this.BtnLöschen.TabIndex = 2;
        this.BtnLöschen.Text = "Löschen";
        this.BtnLöschen.UseVisualStyleBackColor = true;
        this.BtnLöschen.Click += new EventHandler(this.BtnLöschen_Click);
        this.splitter1.Dock = DockStyle.Right;
        this.splitter1.Location = new Point(181, 0);
        this.splitter1.Margin = new Padding(2);
        this.splitter1.MinExtra = 100;
        this.splitter1.MinSize = 200;
        this.splitter1.Name = "splitter1";
        this.splitter1.Size = new Size(6, 347);
        this.splitter1.TabIndex = 1;
        this.splitter1.TabStop = false;
        this.PanEdit.Controls.Add(this.PanEdit1);
        this.PanEdit.Controls.Add(this.LblSchütze);
        this.PanEdit.Dock = DockStyle.Right;
        this.PanEdit.Location = new Point(187, 0);
        this.PanEdit.Margin = new Padding(2);
        this.PanEdit.Name = "PanEdit";
        this.PanEdit.Size = new Size(315, 347);
        this.PanEdit.TabIndex = 2;
        this.PanEdit1.Controls.Add(this.PanData);
        this.PanEdit1.Controls.Add(this.PanAdr);
        this.PanEdit1.Dock = DockStyle.Fill;
        this.PanEdit1.Location = new Point(0, 21);
        this.PanEdit1.Margin = new Padding(2);
        this.PanEdit1.Name = "PanEdit1";
        this.PanEdit1.Size = new Size(315, 326);
        this.PanEdit1.TabIndex = 2;
        this.PanData.Controls.Add(this.PanKom);
        this.PanData.Controls.Add(this.SplData);
        this.PanData.Controls.Add(this.PanBank);
        this.PanData.Dock = DockStyle.Fill;
        this.PanData.Location = new Point(0, 229);
        this.PanData.Name = "PanData";
        this.PanData.Size = new Size(315, 97);
        this.PanData.TabIndex = 55;
        this.PanKom.Controls.Add(this.TxtKomentar);
        this.PanKom.Controls.Add(this.LblKomentar);
        this.PanKom.Dock = DockStyle.Fill;
        this.PanKom.Location = new Point(0, 57);
        this.PanKom.Name = "PanKom";
        this.PanKom.Size = new Size(315, 40);
        this.PanKom.TabIndex = 58;
        this.TxtKomentar.Dock = DockStyle.Right;
        this.TxtKomentar.Location = new Point(78, 0);
        this.TxtKomentar.Margin = new Padding(2);
        this.TxtKomentar.Multiline = true;
        this.TxtKomentar.Name = "TxtKomentar";
        this.TxtKomentar.ScrollBars = ScrollBars.Both;
        this.TxtKomentar.Size = new Size(237, 40);
        this.TxtKomentar.TabIndex = 57;
        this.LblKomentar.AutoSize = true;
        this.LblKomentar.Dock = DockStyle.Left;
        this.LblKomentar.Location = new Point(0, 0);
        this.LblKomentar.Margin = new Padding(2, 0, 2, 0);
        this.LblKomentar.Name = "LblKomentar";
        this.LblKomentar.Size = new Size(60, 13);
        this.LblKomentar.TabIndex = 56;
        this.LblKomentar.Text = "Kommentar";
        this.SplData.Dock = DockStyle.Top;
        this.SplData.Location = new Point(0, 47);
        this.SplData.Name = "SplData";
        this.SplData.Size = new Size(315, 10);
        this.SplData.TabIndex = 57;
        this.SplData.TabStop = false;
        this.PanBank.Controls.Add(this.LblBankdaten);
        this.PanBank.Controls.Add(this.TxtBankdaten);
        this.PanBank.Dock = DockStyle.Top;
        this.PanBank.Location = new Point(0, 0);
        this.PanBank.Name = "PanBank";
        this.PanBank.Size = new Size(315, 47);
        this.PanBank.TabIndex = 56;
        this.LblBankdaten.AutoSize = true;
        this.LblBankdaten.Dock = DockStyle.Left;
        this.LblBankdaten.Location = new Point(0, 0);
        this.LblBankdaten.Margin = new Padding(2, 0, 2, 0);
        this.LblBankdaten.Name = "LblBankdaten";
        this.LblBankdaten.Size = new Size(59, 13);
        this.LblBankdaten.TabIndex = 54;
        this.LblBankdaten.Text = "Bankdaten";
        this.TxtBankdaten.Dock = DockStyle.Right;
        this.TxtBankdaten.Location = new Point(78, 0);
        this.TxtBankdaten.Margin = new Padding(2);
        this.TxtBankdaten.Multiline = true;
        this.TxtBankdaten.Name = "TxtBankdaten";
        this.TxtBankdaten.ScrollBars = ScrollBars.Both;
        this.TxtBankdaten.Size = new Size(237, 47);
        this.TxtBankdaten.TabIndex = 55;
        this.PanAdr.Controls.Add(this.TxtVereinInfo);
        this.PanAdr.Controls.Add(this.TxtEMail);
        this.PanAdr.Controls.Add(this.LblLizenz);
        this.PanAdr.Controls.Add(this.LblEMail);
        this.PanAdr.Controls.Add(this.TxtLizenz);
        this.PanAdr.Controls.Add(this.TxtTelefon);
        this.PanAdr.Controls.Add(this.LblAnrede);
        this.PanAdr.Controls.Add(this.LblTelefon);
        this.PanAdr.Controls.Add(this.LblVorname);
        this.PanAdr.Controls.Add(this.TxtOrt);
        this.PanAdr.Controls.Add(this.TxtVorname);
        this.PanAdr.Controls.Add(this.LblOrt);
        this.PanAdr.Controls.Add(this.LblName);
        this.PanAdr.Controls.Add(this.TxtPLZ);
        this.PanAdr.Controls.Add(this.TxtName);
        this.PanAdr.Controls.Add(this.LblPLZ);
        this.PanAdr.Controls.Add(this.LblJahrgang);
        this.PanAdr.Controls.Add(this.TxtStrassenNr);
        this.PanAdr.Controls.Add(this.CboAnrede);
        this.PanAdr.Controls.Add(this.LblStrassenNr);
        this.PanAdr.Controls.Add(this.CboJahrgang);
        this.PanAdr.Controls.Add(this.TxtStrasse);
        this.PanAdr.Controls.Add(this.BtnVereinAdd);
        this.PanAdr.Controls.Add(this.LblStrasse);
        this.PanAdr.Controls.Add(this.BtnVereinRemove);
        this.PanAdr.Controls.Add(this.LblVerein);
        this.PanAdr.Dock = DockStyle.Top;
        this.PanAdr.Location = new Point(0, 0);
        this.PanAdr.Name = "PanAdr";
        this.PanAdr.Size = new Size(315, 229);
        this.PanAdr.TabIndex = 54;
        this.TxtVereinInfo.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        this.TxtVereinInfo.Enabled = false;
        this.TxtVereinInfo.Location = new Point(104, 96);
        this.TxtVereinInfo.Margin = new Padding(2);
        this.TxtVereinInfo.Multiline = true;
        this.TxtVereinInfo.Name = "TxtVereinInfo";
        this.TxtVereinInfo.Size = new Size(206, 53);
        this.TxtVereinInfo.TabIndex = 41;
        this.TxtEMail.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        this.TxtEMail.Location = new Point(220, 199);
        this.TxtEMail.Margin = new Padding(2);
        this.TxtEMail.Name = "TxtEMail";
        this.TxtEMail.Size = new Size(90, 20);
        this.TxtEMail.TabIndex = 53;
        this.LblLizenz.AutoSize = true;
        this.LblLizenz.Location = new Point(7, 31);
        this.LblLizenz.Margin = new Padding(2, 0, 2, 0);
        this.LblLizenz.Name = "LblLizenz";
        this.LblLizenz.Size = new Size(37, 13);
        this.LblLizenz.TabIndex = 32;
        this.LblLizenz.Text = "Lizenz";
        this.LblEMail.AutoSize = true;
        this.LblEMail.Location = new Point(184, 200);
        this.LblEMail.Margin = new Padding(2, 0, 2, 0);
        this.LblEMail.Name = "LblEMail";
        this.LblEMail.Size = new Size(33, 13);
        this.LblEMail.TabIndex = 52;
        this.LblEMail.Text = "EMail";
        this.TxtLizenz.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        this.TxtLizenz.Location = new Point(73, 28);
        this.TxtLizenz.Margin = new Padding(2);
        this.TxtLizenz.Multiline = true;
        this.TxtLizenz.Name = "TxtLizenz";
        this.TxtLizenz.Size = new Size(236, 19);
        this.TxtLizenz.TabIndex = 33;
        this.TxtLizenz.WordWrap = false;
        this.TxtTelefon.Location = new Point(73, 199);
        this.TxtTelefon.Margin = new Padding(2);
        this.TxtTelefon.Name = "TxtTelefon";
        this.TxtTelefon.Size = new Size(109, 20);
        this.TxtTelefon.TabIndex = 51;
        this.LblAnrede.AutoSize = true;
        this.LblAnrede.Location = new Point(7, 6);
        this.LblAnrede.Margin = new Padding(2, 0, 2, 0);
        this.LblAnrede.Name = "LblAnrede";
        this.LblAnrede.Size = new Size(41, 13);
        this.LblAnrede.TabIndex = 28;
        this.LblAnrede.Text = "Anrede";
        this.LblTelefon.AutoSize = true;
        this.LblTelefon.Location = new Point(7, 200);
        this.LblTelefon.Margin = new Padding(2, 0, 2, 0);
        this.LblTelefon.Name = "LblTelefon";
        this.LblTelefon.Size = new Size(43, 13);
        this.LblTelefon.TabIndex = 50;
        this.LblTelefon.Text = "Telefon";
        this.LblVorname.AutoSize = true;
        this.LblVorname.Location = new Point(7, 54);
        this.LblVorname.Margin = new Padding(2, 0, 2, 0);
        this.LblVorname.Name = "LblVorname";
        this.LblVorname.Size = new Size(49, 13);
        this.LblVorname.TabIndex = 34;
        this.LblVorname.Text = "Vorname";
        this.TxtOrt.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        this.TxtOrt.Location = new Point(140, 176);
        this.TxtOrt.Margin = new Padding(2);
        this.TxtOrt.Name = "TxtOrt";
        this.TxtOrt.Size = new Size(170, 20);
        this.TxtOrt.TabIndex = 49;
        this.TxtVorname.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        this.TxtVorname.Location = new Point(73, 51);
        this.TxtVorname.Margin = new Padding(2);
        this.TxtVorname.Name = "TxtVorname";
        this.TxtVorname.Size = new Size(236, 20);
        this.TxtVorname.TabIndex = 35;
        this.LblOrt.AutoSize = true;
        this.LblOrt.Location = new Point(115, 178);
        this.LblOrt.Margin = new Padding(2, 0, 2, 0);
        this.LblOrt.Name = "LblOrt";
        this.LblOrt.Size = new Size(21, 13);
        this.LblOrt.TabIndex = 48;
        this.LblOrt.Text = "Ort";
        this.LblName.AutoSize = true;
        this.LblName.Location = new Point(7, 77);
        this.LblName.Margin = new Padding(2, 0, 2, 0);
        this.LblName.Name = "LblName";
        this.LblName.Size = new Size(35, 13);
        this.LblName.TabIndex = 36;
        this.LblName.Text = "Name";
        this.TxtPLZ.Location = new Point(73, 176);
        this.TxtPLZ.Margin = new Padding(2);
        this.TxtPLZ.Name = "TxtPLZ";
        this.TxtPLZ.Size = new Size(35, 20);
        this.TxtPLZ.TabIndex = 47;
        this.TxtName.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        this.TxtName.Location = new Point(73, 74);
        this.TxtName.Margin = new Padding(2);
        this.TxtName.Name = "TxtName";
        this.TxtName.Size = new Size(236, 20);
        this.TxtName.TabIndex = 37;
        this.LblPLZ.AutoSize = true;
        this.LblPLZ.Location = new Point(7, 178);
        this.LblPLZ.Margin = new Padding(2, 0, 2, 0);
        this.LblPLZ.Name = "LblPLZ";
        this.LblPLZ.Size = new Size(27, 13);
        this.LblPLZ.TabIndex = 46;
        this.LblPLZ.Text = "PLZ";
        this.LblJahrgang.AutoSize = true;
        this.LblJahrgang.Location = new Point(166, 7);
        this.LblJahrgang.Margin = new Padding(2, 0, 2, 0);
        this.LblJahrgang.Name = "LblJahrgang";
        this.LblJahrgang.Size = new Size(51, 13);
        this.LblJahrgang.TabIndex = 30;
        this.LblJahrgang.Text = "Jahrgang";
        this.TxtStrassenNr.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        this.TxtStrassenNr.Location = new Point(265, 153);
        this.TxtStrassenNr.Margin = new Padding(2);
        this.TxtStrassenNr.Name = "TxtStrassenNr";
        this.TxtStrassenNr.Size = new Size(44, 20);
        this.TxtStrassenNr.TabIndex = 45;
        this.CboAnrede.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CboAnrede.FormattingEnabled = true;
        this.CboAnrede.Items.AddRange(new object[2]
        {
      "Herr",
      "Frau"
        });
        this.CboAnrede.Location = new Point(73, 5);
        this.CboAnrede.Margin = new Padding(2);
        this.CboAnrede.Name = "CboAnrede";
        this.CboAnrede.Size = new Size(81, 21);
        this.CboAnrede.TabIndex = 29;
        this.LblStrassenNr.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        this.LblStrassenNr.AutoSize = true;
        this.LblStrassenNr.Location = new Point(215, 155);
        this.LblStrassenNr.Margin = new Padding(2, 0, 2, 0);
        this.LblStrassenNr.Name = "LblStrassenNr";
        this.LblStrassenNr.Size = new Size(46, 13);
        this.LblStrassenNr.TabIndex = 44;
        this.LblStrassenNr.Text = "Haus-Nr";
        this.CboJahrgang.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CboJahrgang.FormattingEnabled = true;
        this.CboJahrgang.Location = new Point(220, 5);
        this.CboJahrgang.Margin = new Padding(2);
        this.CboJahrgang.Name = "CboJahrgang";
        this.CboJahrgang.Size = new Size(68, 21);
        this.CboJahrgang.TabIndex = 31;
        this.TxtStrasse.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        this.TxtStrasse.Location = new Point(73, 153);
        this.TxtStrasse.Margin = new Padding(2);
        this.TxtStrasse.Name = "TxtStrasse";
        this.TxtStrasse.Size = new Size(140, 20);
        this.TxtStrasse.TabIndex = 43;
        this.BtnVereinAdd.Location = new Point(73, 96);
        this.BtnVereinAdd.Margin = new Padding(2);
        this.BtnVereinAdd.Name = "BtnVereinAdd";
        this.BtnVereinAdd.Size = new Size(27, 24);
        this.BtnVereinAdd.TabIndex = 39;
        this.BtnVereinAdd.Text = "+";
        this.BtnVereinAdd.UseVisualStyleBackColor = true;
        this.BtnVereinAdd.Click += new EventHandler(this.BtnVereinAdd_Click);
        this.LblStrasse.AutoSize = true;
        this.LblStrasse.Location = new Point(7, 155);
        this.LblStrasse.Margin = new Padding(2, 0, 2, 0);
        this.LblStrasse.Name = "LblStrasse";
        this.LblStrasse.Size = new Size(42, 13);
        this.LblStrasse.TabIndex = 42;
        this.LblStrasse.Text = "Strasse";
        this.BtnVereinRemove.Location = new Point(73, 125);
        this.BtnVereinRemove.Margin = new Padding(2);
        this.BtnVereinRemove.Name = "BtnVereinRemove";
        this.BtnVereinRemove.Size = new Size(27, 24);
        this.BtnVereinRemove.TabIndex = 40;
        this.BtnVereinRemove.Text = "-";
        this.BtnVereinRemove.UseVisualStyleBackColor = true;
        this.BtnVereinRemove.Click += new EventHandler(this.BtnVereinRemove_Click);
        this.LblVerein.AutoSize = true;
        this.LblVerein.Location = new Point(7, 102);
        this.LblVerein.Margin = new Padding(2, 0, 2, 0);
        this.LblVerein.Name = "LblVerein";
        this.LblVerein.Size = new Size(37, 13);
        this.LblVerein.TabIndex = 38;
        this.LblVerein.Text = "Verein";
        this.BtnNeu.Location = new Point(258, 2);
        this.BtnNeu.Margin = new Padding(2);
        this.BtnNeu.Name = "BtnNeu";
        this.BtnNeu.Size = new Size(78, 39);
        this.BtnNeu.TabIndex = 0;
        this.BtnNeu.Text = "Neu";
        this.BtnNeu.UseVisualStyleBackColor = true;
        this.BtnNeu.Click += new EventHandler(this.BtnNeu_Click);
        this.BtnSchliesen.Location = new Point(422, 2);
        this.BtnSchliesen.Margin = new Padding(2);
        this.BtnSchliesen.Name = "BtnSchliesen";
        this.BtnSchliesen.Size = new Size(78, 39);
        this.BtnSchliesen.TabIndex = 5;
        this.BtnSchliesen.Text = "Schliessen";
        this.BtnSchliesen.UseVisualStyleBackColor = true;
        this.BtnSchliesen.Click += new EventHandler(this.BtnSchliesen_Click);
        this.BtnAktualisieren.Location = new Point(2, 2);
        this.BtnAktualisieren.Margin = new Padding(2);
        this.BtnAktualisieren.Name = "BtnAktualisieren";
        this.BtnAktualisieren.Size = new Size(78, 39);
        this.BtnAktualisieren.TabIndex = 3;
        this.BtnAktualisieren.Text = "Aktualisieren";
        this.BtnAktualisieren.UseVisualStyleBackColor = true;
        this.BtnAktualisieren.Click += new EventHandler(this.BtnAktualisieren_Click);
        this.TlpCommand.ColumnCount = 7;
        this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82f));
        this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82f));
        this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82f));
        this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82f));
        this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82f));
        this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82f));
        this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14f));
        this.TlpCommand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14f));
        this.TlpCommand.Controls.Add(this.BtnSchliesen, 6, 0);
        this.TlpCommand.Controls.Add(this.BtnSpeichern, 5, 0);
        this.TlpCommand.Controls.Add(this.BtnNeu, 4, 0);
        this.TlpCommand.Controls.Add(this.BtnAktualisieren, 0, 0);
        this.TlpCommand.Controls.Add(this.BtnLöschen, 1, 0);
        this.TlpCommand.Controls.Add(this.BtnDrucken, 2, 0);
        this.TlpCommand.Dock = DockStyle.Bottom;
        this.TlpCommand.Location = new Point(0, 347);
        this.TlpCommand.Margin = new Padding(2);
        this.TlpCommand.Name = "TlpCommand";
        this.TlpCommand.RowCount = 1;
        this.TlpCommand.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        this.TlpCommand.Size = new Size(502, 44);
        this.TlpCommand.TabIndex = 3;
        this.BtnSpeichern.Location = new Point(340, 2);
        this.BtnSpeichern.Margin = new Padding(2);
        this.BtnSpeichern.Name = "BtnSpeichern";
        this.BtnSpeichern.Size = new Size(78, 39);
        this.BtnSpeichern.TabIndex = 1;
        this.BtnSpeichern.Text = "Speichern";
        this.BtnSpeichern.UseVisualStyleBackColor = true;
        this.BtnSpeichern.Click += new EventHandler(this.BtnSpeichern_Click);
        this.BtnDrucken.Location = new Point(166, 2);
        this.BtnDrucken.Margin = new Padding(2);
        this.BtnDrucken.Name = "BtnDrucken";
        this.BtnDrucken.Size = new Size(78, 39);
        this.BtnDrucken.TabIndex = 4;
        this.BtnDrucken.Text = "Drucken";
        this.BtnDrucken.UseVisualStyleBackColor = true;
        this.BtnDrucken.Click += new EventHandler(this.BtnDrucken_Click);
        this.MyFilterTimer.Interval = 500;
        this.MyFilterTimer.Tick += new EventHandler(this.MyFilterTimer_Tick);
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(502, 391);
        this.Controls.Add(this.PanListe);
        this.Controls.Add(this.splitter1);
        this.Controls.Add(this.PanEdit);
        this.Controls.Add(this.TlpCommand);
        this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        this.Margin = new Padding(2);
        this.MinimumSize = new Size(518, 430);
        this.Name = nameof(FormSchütze);
        this.Text = "Schütze bearbeiten";
        this.FormClosing += new FormClosingEventHandler(this.FormSchütze_FormClosing);
        this.Load += new EventHandler(this.FormSchütze_Load);
        this.PanListe.ResumeLayout(false);
        ((ISupportInitialize)this.DgvList).EndInit();
        this.PanFilter.ResumeLayout(false);
        this.PanFilter.PerformLayout();
        this.PanEdit.ResumeLayout(false);
        this.PanEdit.PerformLayout();
        this.PanEdit1.ResumeLayout(false);
        this.PanData.ResumeLayout(false);
        this.PanKom.ResumeLayout(false);
        this.PanKom.PerformLayout();
        this.PanBank.ResumeLayout(false);
        this.PanBank.PerformLayout();
        this.PanAdr.ResumeLayout(false);
        this.PanAdr.PerformLayout();
        this.TlpCommand.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
