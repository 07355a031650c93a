/*
 * The constructor picks the printer paper whose name matches the requested format, derives scale
 * factors from the paper size and the layout extents of Drucken.ConvertX and ConvertY, and hooks
 * MyPrintStatistik_PrintPage before calling Print. PrintPage lays out the whole sheet on every
 * page. It draws a header, then for each Stich of the event a block of count rows for entrants,
 * categories, weapon types and awards, each value right-aligned beside its label. Before every
 * row, Zeile compares the row's position with the footer, clips away rows that belong to other
 * pages and records in _seitenStart how far the next page must shift the layout up. The footer is
 * drawn unclipped on each page.
 */
using Wellavik.Data.Entity;
using Wellavik.Data.Repository;
using Wellavik.Drucken;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Wellavik.Drucken
{
    /// <summary>
    /// Prints the statistics sheet for the active event, on as many pages as its rows need;
    /// creating an instance builds the page layout and sends it to the printer straight away.
    /// </summary>
    public class ZeichneStatistik
    {
        /// <summary>
        /// Active event, read once in the constructor; PrintPage takes its name for the header and
        /// its id for every count query.
        /// </summary>
        private readonly Anlass _anlass;
        /// <summary>
        /// Paper size in hundredths of an inch, as PaperSize reports it.
        /// </summary>
        private readonly int _pageWidth;
        private readonly int _pageHeight;
        /// <summary>
        /// Ratio of the paper size to the layout extent from ConvertX or ConvertY; every Drucken
        /// drawing call below receives both factors along with its layout coordinates.
        /// </summary>
        private readonly double _pageWidthFaktor;
        private readonly double _pageHeightFaktor;
        /// <summary>
        /// Format passed to ConvertX and ConvertY for the rule ends, the footer position and the
        /// page limit in Zeile.
        /// </summary>
        private readonly Drucken.PapierFormate _paperFormat;
        /// <summary>
        /// Document printed by the constructor; its PrintPage handler runs once per page while
        /// Print runs.
        /// </summary>
        private readonly PrintDocument MyPrintStatistik = new PrintDocument();
        /// <summary>
        /// Vertical steps added to currentY: _zeilenAbstand per table row, _titelAbstand after a
        /// heading or the entrant-count row, _blockAbstand after a block, _fussAbstand below the
        /// footer line.
        /// </summary>
        private readonly int _fussAbstand = 3;
        private readonly int _blockAbstand = 3;
        private readonly int _zeilenAbstand = 5;
        private readonly int _titelAbstand = 6;
        /// <summary>
        /// Layout units of the rows printed on the pages before; each page draws its rows that far
        /// higher up.
        /// </summary>
        private int _seitenStart;

        public ZeichneStatistik(Drucken.PapierFormate paperFormat)
        {
            try
            {
                _anlass = AnlassRepository.GetAktive();
                // Without an active event a warning is shown and the constructor returns before
                // the handler is attached, so nothing prints.
                if (_anlass == null)
                {
                    MessageBox.Show("Kein aktiver Anlass.", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Names are compared ignoring case, so a format value A4 matches a paper named A4
                // or a4. The first match wins; if none matches, the printer's default paper size
                // stays and the sizes below come from it.
                for (int i = 0; i <= MyPrintStatistik.PrinterSettings.PaperSizes.Count - 1; i++)
                {
                    if (MyPrintStatistik.PrinterSettings.PaperSizes[i].PaperName.ToLowerInvariant() == paperFormat.ToString().ToLowerInvariant())
                    {
                        MyPrintStatistik.DefaultPageSettings.PaperSize = MyPrintStatistik.PrinterSettings.PaperSizes[i];
                        break;
                    }
                }
                _paperFormat = paperFormat;
                this._pageWidth  = this.MyPrintStatistik.DefaultPageSettings.PaperSize.Width;
                this._pageHeight = this.MyPrintStatistik.DefaultPageSettings.PaperSize.Height;
                this._pageWidthFaktor = _pageWidth / Drucken.ConvertX(_paperFormat);
                this._pageHeightFaktor = _pageHeight / Drucken.ConvertY(_paperFormat);
                // The handler must be attached before Print, which raises PrintPage for each page.
                MyPrintStatistik.PrintPage += MyPrintStatistik_PrintPage;
                // The name is Statistik, the event name and today's long date in the current
                // culture, joined by underscores.
                CreateDocumentName(_anlass.AnlassBezeichnung);
                MyPrintStatistik.Print();
            }
            catch
            {
                // Exceptions from the queries or the printer reach the caller unchanged.
                throw;
            }
        }

        private void CreateDocumentName(string anlassName)
        {
            MyPrintStatistik.DocumentName = $"{"Statistik"}_{anlassName}_{DateTime.Now.ToLongDateString()}";
        }

        private void MyPrintStatistik_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The rows are drawn from the top of the first page on; Zeile shows on this page
            // only those that belong to it.
            int currentY = 11 - this._seitenStart;
            // This first call decides for the whole header. The event name, title, rule and
            // entrant-count row follow without their own Zeile call, so on later pages, where
            // currentY starts below 11, they are all clipped.
            this.Zeile(e, currentY);

            // Anlassname
            Drucken.ZeichneText(e, _anlass.AnlassBezeichnung, 10, Color.Black, FontStyle.Bold,
                Drucken.AusrichtungenX.Links, Drucken.AusrichtungenY.Oben, 10, currentY, this._pageWidth,
                this._pageWidthFaktor, this._pageHeightFaktor);
            // Header heights are 10 for the name, 5 each for the title and the rule, and 6 for the
            // count row, so on the first page the first Stich block starts 26 below the top, at
            // 37.
            currentY = currentY + 10;
            // Standardblatt
            Drucken.ZeichneText(e, "Statistische Angaben", 8, Color.Black, FontStyle.Bold, Drucken.AusrichtungenX.Links, Drucken.AusrichtungenY.Oben, 31, currentY, this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
            currentY = currentY + this._zeilenAbstand;

            // Linie
            Drucken.ZeichneLinie(e, 0.5F, Color.Black, 7, (int)Drucken.ConvertX(_paperFormat) - 7, currentY, currentY, this._pageWidthFaktor, this._pageHeightFaktor);
            // The count row draws its label left-aligned at x 31 and its value right-aligned at x
            // 160, the same columns the value rows below use.
            currentY = currentY + this._zeilenAbstand;
            
            // Anzahl Anlass Teilnehmer
            Drucken.ZeichneText(e, "Anzahl Anlass (Teilnehmer | Gruppen): ", 8, Color.Black, FontStyle.Regular,
                Drucken.AusrichtungenX.Links, Drucken.AusrichtungenY.Oben, 31, currentY, this._pageWidth,
            this._pageWidthFaktor, this._pageHeightFaktor);
            // Wert
            Drucken.ZeichneText(e, StatistikRepository.AnzahlAnlassTeilnehmer(_anlass.AnlassId).ToString() + " | " + StatistikRepository.AnzahlAnlassGruppen(_anlass.AnlassId).ToString(), 8, Color.Black, FontStyle.Regular,
                Drucken.AusrichtungenX.Rechts, Drucken.AusrichtungenY.Oben, 160, currentY, this._pageWidth,
                this._pageWidthFaktor, this._pageHeightFaktor);
            currentY = currentY + this._titelAbstand;

            // Stich

            IEnumerable<Stich> stiche = AnlassStichRepository.GetAllSticheBy(_anlass.AnlassId);
            // The Stich list is queried again on every page, as are all counts below, so rows keep
            // the same positions across pages only while the stored data stays the same.
            foreach (Stich stich in stiche)
            {
                // Linie
                this.Zeile(e, currentY);
                // Each row has its own Zeile call, so a page break can fall between any two rows
                // of a block.
                Drucken.ZeichneLinie(e, 0.5F, Color.Black, 7, (int)Drucken.ConvertX(_paperFormat) - 7, currentY, currentY, this._pageWidthFaktor, this._pageHeightFaktor);
                currentY = currentY + this._zeilenAbstand;

                // Stich
                this.Zeile(e, currentY);
                Drucken.ZeichneText(e, stich.StichName, 10, Color.Black, FontStyle.Bold,
                    Drucken.AusrichtungenX.Links, Drucken.AusrichtungenY.Oben, 31, currentY,
                    this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                currentY = currentY + this._titelAbstand;

                // Anzahl Teilnehmer

                this.Zeile(e, currentY);
                Drucken.ZeichneText(e, "Anzahl Schützen (Alle | Nur dieser | Anz. Gruppen | Nur dieser", 8, Color.Black, FontStyle.Regular,
                    Drucken.AusrichtungenX.Links, Drucken.AusrichtungenY.Oben, 31, currentY,
                    this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                // This count is reused below as the base of every award quota of this Stich.
                int anzahlTeilnehmerAlleStiche = StatistikRepository.AnzahlAnlassStichTeilnehmer(_anlass.AnlassId, stich.StichId);
                int anzahlTeilnehmerNurSemStich = StatistikRepository.AnzahlAnlassStichTeilnehmerNurDieserStich(_anlass.AnlassId, stich.StichId);
                int anzahlFahnenAlleStiche = StatistikRepository.AnzahlAnlassStichGruppen(_anlass.AnlassId, stich.StichId);
                int anzahlFahnenNurEinStich = StatistikRepository.AnzahlGruppenNurInDemStich(_anlass.AnlassId, stich.StichId);
                // Wert
                Drucken.ZeichneText(e, anzahlTeilnehmerAlleStiche.ToString() + " | " + anzahlTeilnehmerNurSemStich.ToString() + " | " + anzahlFahnenAlleStiche.ToString() + " | " + anzahlFahnenNurEinStich.ToString(), 8, Color.Black, FontStyle.Regular,
                    Drucken.AusrichtungenX.Rechts, Drucken.AusrichtungenY.Oben, 160, currentY,
                    this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                currentY = currentY + this._zeilenAbstand;


                // Kategorie
                IEnumerable<Kategorie> kategorien = KategorieRepository.GetByStich(stich.StichId);
                foreach (Kategorie kategorie in kategorien)
                {
                    // Name
                    this.Zeile(e, currentY);
                    Drucken.ZeichneText(e, kategorie.KategorieName, 8, Color.Black, FontStyle.Regular,
                    Drucken.AusrichtungenX.Links, Drucken.AusrichtungenY.Oben, 31, currentY,
                    this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                    // Wert
                    Drucken.ZeichneText(e, StatistikRepository.AnzahlAnlassStichKategorie(_anlass.AnlassId, stich.StichId, kategorie.KategorieId).ToString(), 8, Color.Black, FontStyle.Regular,
                        Drucken.AusrichtungenX.Rechts, Drucken.AusrichtungenY.Oben, 160, currentY,
                        this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                    currentY = currentY + this._zeilenAbstand;
                }
                // Adds a gap of 3 after the category rows; the same gap follows the weapon-type
                // rows.
                currentY = currentY + this._blockAbstand;


                // Waffentyp
                IEnumerable<WaffenTyp> waffenTypen = WaffenTypRepository.GetByStichId(stich.StichId);
                // Shots per entrant is fetched once per Stich. Each weapon-type row prints its
                // entrants and entrants times that number; for example, 20 entrants at 10 shots
                // gives 20 | 200.
                int anzahlSchussProTeilnehmer = StatistikRepository.AnzahlStichSchuss(stich.StichId);
                foreach (WaffenTyp waffenTyp in waffenTypen)
                {
                    // Name
                    this.Zeile(e, currentY);
                    Drucken.ZeichneText(e, "Teilnehmer mit (" + waffenTyp.WaffenTypNameKurz + " | Anzahl Schuss)", 8, Color.Black, FontStyle.Regular,
                        Drucken.AusrichtungenX.Links, Drucken.AusrichtungenY.Oben, 31, currentY,
                        this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                    // Wert
                    int anzahlTeilnehmer = StatistikRepository.AnzahlAnlassStichWaffenTypeTeilnehmer(_anlass.AnlassId, stich.StichId, waffenTyp.WaffenTypId);
                    Drucken.ZeichneText(e, anzahlTeilnehmer.ToString() + " | " + (anzahlTeilnehmer * anzahlSchussProTeilnehmer).ToString(), 8, Color.Black, FontStyle.Regular,
                        Drucken.AusrichtungenX.Rechts, Drucken.AusrichtungenY.Oben, 160, currentY,
                        this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                    currentY = currentY + this._zeilenAbstand;
                }
                currentY = currentY + this._blockAbstand;


                // Auszeichnung
                IEnumerable<Auszeichnung> auszeichnungen = AuszeichnungRepository.GetByStichId(stich.StichId);
                foreach (Auszeichnung auszeichnung in auszeichnungen)
                {
                    // Name
                    this.Zeile(e, currentY);
                    Drucken.ZeichneText(e, "Auszeichnung " + auszeichnung.AuszeichnungName, 8, Color.Black, FontStyle.Regular,
                        Drucken.AusrichtungenX.Links, Drucken.AusrichtungenY.Oben, 31, currentY,
                        this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                    // Wert
                    int anzahlMalAuszeichnung = StatistikRepository.AnzahlAuszeichnungen(_anlass.AnlassId, stich.StichId, -1, auszeichnung.AuszeichnungId);
                    // -1 is passed here as the weapon-type argument, where the per-weapon-type
                    // rows below pass a WaffenTypId.
                    Drucken.ZeichneText(e, anzahlMalAuszeichnung.ToString(), 8, Color.Black, FontStyle.Regular,
                        Drucken.AusrichtungenX.Rechts, Drucken.AusrichtungenY.Oben, 160, currentY,
                        this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                    currentY = currentY + this._zeilenAbstand;

                    // Name
                    this.Zeile(e, currentY);
                    // The quota divides the award count by one hundredth of the Stich's entrant
                    // count: 12 awards among 48 entrants gives 12 / 0.48 = 25.00%. With no
                    // entrants it prints 0 instead of dividing by zero, and N2 formats the number
                    // in the current culture.
                    Drucken.ZeichneText(e, "Auszeichnungsquote in %" + auszeichnung.AuszeichnungName, 8, Color.Black, FontStyle.Regular,
                        Drucken.AusrichtungenX.Links, Drucken.AusrichtungenY.Oben, 31, currentY,
                        this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                    // Wert
                    Drucken.ZeichneText(e, $"{(anzahlTeilnehmerAlleStiche == 0 ? 0 : anzahlMalAuszeichnung/(anzahlTeilnehmerAlleStiche/100D)):N2}%", 8, Color.Black, FontStyle.Regular,
                        Drucken.AusrichtungenX.Rechts, Drucken.AusrichtungenY.Oben, 160, currentY,
                        this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                    currentY = currentY + this._zeilenAbstand;


                    IEnumerable<WaffenTyp> waffenTypenWettkaempfer = WaffenTypRepository.GetByStichId(stich.StichId);
                    // Prints one row per weapon type of this Stich, each with the award count for
                    // that weapon type.
                    foreach (WaffenTyp waffenTypWettkaempfer in waffenTypen)
                    {
                        // Name
                        this.Zeile(e, currentY);
                        Drucken.ZeichneText(e, "Auszeichnung mit " + waffenTypWettkaempfer.WaffenTypNameKurz, 8, Color.Black, FontStyle.Regular,
                            Drucken.AusrichtungenX.Links, Drucken.AusrichtungenY.Oben, 31, currentY,
                            this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                        // Wert
                        Drucken.ZeichneText(e, StatistikRepository.AnzahlAuszeichnungen(_anlass.AnlassId, stich.StichId, waffenTypWettkaempfer.WaffenTypId, auszeichnung.AuszeichnungId).ToString(), 8, Color.Black, FontStyle.Regular,
                            Drucken.AusrichtungenX.Rechts, Drucken.AusrichtungenY.Oben, 160, currentY,
                            this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
                        currentY = currentY + this._zeilenAbstand;
                    }
                }
            }

            // Fusszeile, on every page
            e.Graphics.ResetClip();
            // ResetClip on the line above lifts any clipping that Zeile left, so the footer rule
            // 20 units above the layout bottom, and the date and time below it, show on every
            // page.
            currentY = (int)Drucken.ConvertY(_paperFormat) - 20;
            Drucken.ZeichneLinie(e, 0.5F, Color.Black, 7, (int)Drucken.ConvertX(_paperFormat) - 7, currentY, currentY, this._pageWidthFaktor, this._pageHeightFaktor);
            currentY = currentY + this._fussAbstand;
            // Date and time are read while each page is drawn, so they can differ between pages.
            Drucken.ZeichneText(e, DateTime.Now.ToShortDateString() + " / " + DateTime.Now.ToShortTimeString(), 6, Color.Black, FontStyle.Regular, Drucken.AusrichtungenX.Links, Drucken.AusrichtungenY.Oben, 10, currentY, this._pageWidth, this._pageWidthFaktor, this._pageHeightFaktor);
        }

        /// <summary>
        /// Called before each row. A page shows the rows from y 11 down to the last one that ends
        /// above the footer; the first row below it starts the next page, at y 11 there. The rows
        /// of the other pages are clipped away.
        /// </summary>
        private void Zeile(PrintPageEventArgs e, int currentY)
        {
            // A row counts as past the page once it starts more than _zeilenAbstand above the
            // footer line. If that limit is L, a row at L + 1 on the first page sets _seitenStart
            // to L - 10. On the next page currentY starts at 11 - (L - 10), so that row lands at
            // 11 again.
            if (!e.HasMorePages && currentY > (int)Drucken.ConvertY(_paperFormat) - 20 - this._zeilenAbstand)
            {
                // Only the first overflowing row of a page moves _seitenStart, since HasMorePages
                // is tested first and starts out false on each new page's event arguments.
                this._seitenStart += currentY - 11;
                e.HasMorePages = true;
            }
            // Rows above 11 belong to earlier pages and rows after the break belong to later ones;
            // an empty clip region keeps their drawing off this page.
            if (currentY < 11 || e.HasMorePages)
            {
                e.Graphics.SetClip(Rectangle.Empty);
            }
            else
            {
                // Rows within this page's range are drawn in full.
                e.Graphics.ResetClip();
            }
        }

    }
}
