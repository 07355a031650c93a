/*
 * Shows one Stich's series as MySerie controls stacked in a table, sums their totals, picks the
 * Auszeichnung reached and keeps the stored Resultat row in step with the screen. The constructor
 * builds the series controls and the weapon-type list once. InitResultat then loads one shooter's
 * stored result text and spreads it over the series. Every ReloadTotal from a series and every
 * weapon-type change runs NewCalcTotal, which recomputes the sums and the label and, unless
 * _onInit is set, deletes and re-saves the result built by StichString. _onInit is the shared flag
 * that keeps loading from writing back to the repository.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Wellavik.Data.Entity;
using Wellavik.Data.Entity.GridView;
using Wellavik.Data.Repository;

namespace Wellavik.Kontrol {
    /// <summary>
    /// Formatierter und vorbereitetes Resultat für einen Stich; Container für MySerie
    /// </summary>
    public partial class MyStichResultat : UserControl {
        private Stich _stich;
        /// <summary>
        /// Series controls keyed by Serie.SortNr; SplitResultat relies on this key to match text
        /// segments to series.
        /// </summary>
        private Dictionary<int, MySerie> _serieList = new Dictionary<int, MySerie>();
        /// <summary>
        /// Latest SerieTotal per series, keyed by SerieId rather than SortNr; NewCalcTotal sums all
        /// entries, and _serieTotalFullValues is kept the same way.
        /// </summary>
        private Dictionary<int, int> _serieTotalValues = new Dictionary<int, int>();
        private Dictionary<int, int> _serieTotalFullValues = new Dictionary<int, int>();
        /// <summary>
        /// Sum of MaxSchussPunkt over the non-probe series, set in InitData.
        /// </summary>
        private int _totalMax;
        private int _auszeichnungId = 0;
        private int _kategoryId = 0;
        private int _summeTotalValues = 0;
        private int _summeTotalFullValues = 0;
        private string _resultatStich;
        /// <summary>
        /// Award limits cached for the current stich, selected weapon type and the shooter's
        /// Jahrgang; null means InitAuszeichnung reloads them.
        /// </summary>
        private System.Collections.Generic.IEnumerable<AuszeichnunglimiteView> _auszeichnunglimiteView;
        private int _anlassId;
        private int _schützeId;
        private Schütze _schütze;
        /// <summary>
        /// True while loading; NewCalcTotal then skips the repository delete and save.
        /// </summary>
        private bool _onInit;

        public MyStichResultat(Stich stich) {
            this.InitializeComponent();
            try {
                _onInit = true;
                _stich = stich;
                _serieList.Clear();
                _serieTotalValues.Clear();
                _serieTotalFullValues.Clear();
                // Runs with _onInit set, so a SelectedIndexChanged raised by binding the combo box
                // does not save; InitAuszeichnung also returns early here because _schütze is
                // still null.
                this.InitData();
                _onInit = false;
            }
            catch {
                throw;
            }

        }
        /// <summary>
        /// Builds the stored text: a header "Total:&lt;sum&gt;:&lt;award id&gt;:&lt;category
        /// id&gt;" followed by each series' SerieString in dictionary enumeration order. For
        /// example, sum 85, award 3 and category 2 give "Total:85:3:2" plus the series parts. The
        /// getter also keeps the result in _resultatStich.
        /// </summary>
        public string StichString {
            get {
                System.Text.StringBuilder sb = new System.Text.StringBuilder() {
                    Length = 0,
                };
                sb.Append("Total:" + _summeTotalValues.ToString()+":"+ _auszeichnungId.ToString()+":"+ _kategoryId.ToString());
                foreach (KeyValuePair<int, MySerie> serie in _serieList) {
                    sb.Append(serie.Value.SerieString);
                }
                _resultatStich = sb.ToString();
                return _resultatStich;
            }
            private set { }
        }
        /// <summary>
        /// Loads one shooter's stored result for this stich into the existing series controls; it
        /// can be called again for another shooter on the same control.
        /// </summary>
        public void InitResultat(int anlassId, int schützeId) {
            try {
                _onInit = true;
                _anlassId = anlassId;
                _schützeId = schützeId;
                _resultatStich = null;
                // Cleared so the limits are reloaded for this shooter's Jahrgang.
                _auszeichnunglimiteView = null;
                // Loaded before the combo box is set, because the selection change runs
                // NewCalcTotal, whose InitAuszeichnung needs _schütze.
                _schütze = SchützeRepository.GetByKey(_schützeId);
                Resultat resultat = ResultatRepository.GetResultat(anlassId, _stich.StichId, schützeId);
                if (resultat != null) {
                    CboWaffenTpe.SelectedValue = resultat.WaffenTypId;
                    _resultatStich = resultat.ResultatText;
                    this.SplitResultat();

                }
                else {
                    // With no stored result, the first weapon type is chosen (WinForms throws if
                    // the list is empty) and every series is reset.
                    CboWaffenTpe.SelectedIndex = 0;
                    this.SplitResultat();
                }
                this.InitAuszeichnung();
            }
            catch {
                throw;
            }
            finally {
                // Reset in finally so a failed load does not leave saving switched off.
                _onInit = false;
            }
        }
        /// <summary>
        /// splittet das Resultat in die einzelnen Zeichenkittung-Serien auf; aufgerufen vom Init
        /// </summary>
        private void SplitResultat() {
            char split = '|';
            int serieNmr = 0;
            try {
                if (_resultatStich != null) {
                    // Segment n of the text goes to the series whose SortNr is n; segments without
                    // such a key, and series without a segment, are left unchanged. For example,
                    // "a|b|c" with SortNr 1 and 2 gives b to series 1 and c to series 2, while a
                    // goes to key 0 only if it exists.
                    foreach (string serie in _resultatStich.Split(split)) {
                        if (_serieList.ContainsKey(serieNmr)) {
                            _serieList[serieNmr].InitControlValue(serie);
                        }
                        serieNmr++;
                    }
                }
                else {
                    // Without text, the series with SortNr from 1 up to the series count are reset
                    // with null.
                    for (int i = 1; i <= _serieList.Count; i++) {
                        if (_serieList.ContainsKey(i)) {
                            _serieList[i].InitControlValue(null);
                        }
                    }
                }
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// Initialisiert die Daten; aufgerufen vom Init; holt von der DB die Serien für den entsprechenden Stich und lädt die MySeriecontrol-... dynamisch ins TableLayoutPanel
        /// </summary>
        private void InitData() {

            MySerie mySerieControl;
            try {
                //deklariert MaxWert
                _totalMax = 0;
                int row = 0;
                CboWaffenTpe.DataSource = null;
                CboWaffenTpe.DisplayMember = "WaffenTypName";
                CboWaffenTpe.ValueMember = "WaffenTypId";
                // DataSource is cleared and the members are set before binding, so the new list
                // shows WaffenTypName and SelectedValue yields WaffenTypId.
                CboWaffenTpe.DataSource = WaffenTypRepository.GetByStichId(_stich.StichId);

                var serieList = SerieRepository.GetStichId(_stich.StichId);

                TlpSerien.ColumnCount = 1;
                TlpSerien.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                foreach (Serie serie in serieList) {
                    // Probe series are left out of _totalMax.
                    if (serie.IstProbe == 0) {
                        _totalMax += serie.MaxSchussPunkt;
                    }
                    mySerieControl = new MySerie(serie) {
                        Dock = DockStyle.Top,
                        Name = "MySerie_" + row.ToString(),
                        TabIndex = serie.SortNr + 5,
                    };
                    mySerieControl.ReloadTotal += new EventHandler(My_ReloadTotal);
                    // Dictionary.Add throws if two series share a SortNr.
                    _serieList.Add(serie.SortNr, mySerieControl);
                    TlpSerien.Controls.Add(mySerieControl, 0, row);
                    row++;
                }   //endforeach
                // One AutoSize row per series, with a minimum height of 55 pixels per row; for
                // example, 4 series give 220.
                TlpSerien.RowStyles.Clear();
                TlpSerien.RowCount = serieList.Count();
                for (int i = 0; i < TlpSerien.RowCount; i++) {
                    TlpSerien.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                }
                TlpSerien.MinimumSize = new Size(0, (TlpSerien.RowCount * 55));
            } //endtry
            catch {
                throw;
            }

        } //endmethod

        /// <summary>
        /// Gemeinsamer EventHandler in der Serie
        /// </summary>
        /// <param name="sender">MySerie</param>
        /// <param name="e">EventArgs</param>
        void My_ReloadTotal(object sender, EventArgs e) {
            try {
                // Remove then Add replaces the series' earlier totals, so each series counts once
                // in the sums.
                MySerie mySerie = (MySerie)sender;
                _serieTotalValues.Remove(mySerie.SerieId);
                _serieTotalValues.Add(mySerie.SerieId, mySerie.SerieTotal);
                _serieTotalFullValues.Remove(mySerie.SerieId);
                _serieTotalFullValues.Add(mySerie.SerieId, mySerie.SerieTotalFull);
                string serieString = mySerie.SerieString;
                this.NewCalcTotal();
            }
            catch (Exception ex) {
                // Runs from a series event, so errors are shown instead of thrown.
                MessageBox.Show(ex.Message);
            }
        }   //endMyReloadTotal

        private void NewCalcTotal() {
            // Reset so that only a limit matched in this pass ends up in StichString.
            _auszeichnungId = 0;
            try {
                _summeTotalValues = 0;
                _summeTotalFullValues = 0;
                foreach(KeyValuePair<int,int> serieTotalValue in _serieTotalValues) {
                    _summeTotalValues += serieTotalValue.Value;
                }
                foreach (KeyValuePair<int, int> serieTotalFullValue in _serieTotalFullValues) {
                    _summeTotalFullValues += serieTotalFullValue.Value;
                }

                LblStichInfo.Text = "Total: " + _summeTotalValues.ToString();
                // Pads to the fixed width of 21: "Total: 45" (9 chars) gets 12 spaces.
                for (int i = LblStichInfo.Text.Length; i <= 20; i++) {
                    LblStichInfo.Text += " ";
                }
                LblStichInfo.Text += " Auszeichnung: ";
                this.InitAuszeichnung();
                if (_auszeichnunglimiteView != null) {
                    // The category always comes from the first limit entry, whichever limit
                    // matches; 0 when the list is empty.
                    _kategoryId = _auszeichnunglimiteView.ElementAtOrDefault(0)?.KategorieId ?? 0;
                    foreach (AuszeichnunglimiteView auszeichnungLimit in _auszeichnunglimiteView) {
                        // The first limit in the list's order whose Resultat is at most the sum
                        // wins. For example, limits 90 then 80 with a sum of 85 give the award of
                        // the 80 limit.
                        if (_auszeichnungId == 0 && (auszeichnungLimit.Resultat <= _summeTotalValues)) {
                            LblStichInfo.Text += auszeichnungLimit.AuszeichnungName;
                            _auszeichnungId = auszeichnungLimit.AuszeichnungId;
                            break;
                        }
                    }
                }
                if (_auszeichnungId == 0) {
                    LblStichInfo.Text += "Keine";
                }
                if (!_onInit) {
                    // The decision uses the full totals: zero or less deletes the stored row.
                    // Otherwise the earlier row is deleted before the new one is saved with the
                    // current weapon type and StichString.
                    if (_summeTotalFullValues <= 0) {
                        ResultatRepository.Delete(_anlassId,_stich.StichId,_schützeId);
                    }
                    else {
                        ResultatRepository.Delete(_anlassId, _stich.StichId, _schützeId);
                        ResultatRepository.Save(_anlassId,_stich.StichId,_schützeId,(int)CboWaffenTpe.SelectedValue,this.StichString);
                    }
                }
            }
            catch {
                throw;
            }
        }

        private void CboWaffenTpe_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                // The limits depend on the weapon type, so they are dropped here; NewCalcTotal
                // reloads them and, when not loading, saves under the new type.
                _auszeichnunglimiteView = null;
                this.NewCalcTotal();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
        private void InitAuszeichnung() {
            try {
                // Without a shooter, as during construction, no limits are loaded and the label
                // shows "Keine".
                if (_schütze == null || _stich == null) return;
                if (_auszeichnunglimiteView == null) {
                    // Loaded only when not cached, keyed by the stich, the selected weapon type
                    // and the shooter's Jahrgang.
                    _auszeichnunglimiteView = AuszeichnunglimiteViewRepository.GetBy(_stich.StichId, (int)CboWaffenTpe.SelectedValue, _schütze.Jahrgang);
                }
            }
            catch {
                throw;
            }
        }
    }
}
