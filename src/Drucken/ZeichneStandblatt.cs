/*
 * Prints a one-page sheet for one Schütze of the active Anlass. The constructor loads both
 * records, picks the printer paper size whose name matches the PapierFormate value, derives two
 * scale factors and starts printing at once. The PrintPage handler then draws the whole sheet
 * through the Drucken helpers, giving positions in the layout units of Drucken.ConvertX/ConvertY
 * together with the factors. The sheet holds a block of personal data, then one block per Stich of
 * the active Anlass, then a timestamp footer near the bottom. Each Stich block shows the group,
 * the weapon types with the used one crossed, one row of shot boxes per series filled from the
 * stored result text, and an award and total box.
 */
using Wellavik.Data.Entity;
using Wellavik.Data.Entity.GridView;
using Wellavik.Data.Repository;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using static Wellavik.Drucken.Drucken;

namespace Wellavik.Drucken
{
	/// <summary>
	/// Each instance prints exactly once, from its constructor; the constructor is its only public
	/// member.
	/// </summary>
	public class ZeichneStandblatt
	{
		private Anlass _anlass;
		private Schütze _schütze;
		private readonly int _pageWidth;
		private readonly int _pageHeight;
		/// <summary>
		/// Paper width in PaperSize units per layout unit from ConvertX; every drawing call
		/// receives it with the height factor so layout coordinates fit the chosen paper.
		/// </summary>
		private readonly double _pageWidthFaktor;
		private readonly double _pageHeightFaktor;
		private readonly PapierFormate _paperFormat;
		private readonly PrintPreviewDialog printPreviewDialog1 = new PrintPreviewDialog();
		private PrintDocument MyPrintStandblatt = new PrintDocument();

		/// <summary>
		/// Returns early without printing when no Anlass is active or the Schütze id is not found,
		/// leaving the size fields at 0. Because Print() runs here, creating an instance sends the
		/// sheet to the printer set in PrinterSettings.
		/// </summary>
		public ZeichneStandblatt(PapierFormate paperFormat, int schützeId)
		{
			try
			{
				_anlass = AnlassRepository.GetAktive();
				if (_anlass == null)
				{
					return;
				}

				// Paper names are compared case-insensitively with the enum name, so sizes
				// differing only in letter case still match. Without a match, the printer's
				// default paper size stays and supplies the width and height below.
				for (int i = 0; i <= MyPrintStandblatt.PrinterSettings.PaperSizes.Count - 1; i++)
				{
					if (MyPrintStandblatt.PrinterSettings.PaperSizes[i].PaperName.ToLowerInvariant() == paperFormat.ToString().ToLowerInvariant())
					{
						MyPrintStandblatt.DefaultPageSettings.PaperSize = MyPrintStandblatt.PrinterSettings.PaperSizes[i];
						break;
					}
				}

				_schütze = SchützeRepository.GetByKey(schützeId);
				if (_schütze == null)
				{
					return;
				}
				_paperFormat = paperFormat;
				_pageWidth = MyPrintStandblatt.DefaultPageSettings.PaperSize.Width;
				_pageHeight = MyPrintStandblatt.DefaultPageSettings.PaperSize.Height;
				// The width and height must be read after the paper size is chosen, or the factors
				// would describe the wrong sheet.
				_pageWidthFaktor = _pageWidth / Drucken.ConvertX(_paperFormat);
				_pageHeightFaktor = _pageHeight / Drucken.ConvertY(_paperFormat);
				// The handler must be attached before Print(), which raises PrintPage for each
				// page.
				MyPrintStandblatt.PrintPage += new PrintPageEventHandler(MyPrintStandblatt_PrintPage);
				CreateDocumentName(_schütze.Vorname, _schütze.Name, _schütze.Jahrgang, 1);
				MyPrintStandblatt.Print();
			}
			catch { throw; }
		}

		/// <summary>
		/// Builds Vorname_Name_Jahrgang_copy. For example, Jahrgang 1990 and copy 1 end the name in
		/// _1990_1.
		/// </summary>
		private void CreateDocumentName(string vorname, string nachname, int jahrgang, int copy)
		{
			MyPrintStandblatt.DocumentName = string.Format("{0}_{1}_{2}_{3}", vorname, nachname, jahrgang, copy);
		}

		/// <summary>
		/// The handler never sets HasMorePages, so everything is drawn on one page. Rows are mostly
		/// 6 layout units apart, labels start at x 10 and values at x 47.
		/// </summary>
		private void MyPrintStandblatt_PrintPage(object sender, PrintPageEventArgs e)
		{
			int y = 11;
			// Titel
			Drucken.ZeichneText(e, _anlass.AnlassBezeichnung, 10f, Color.Black, FontStyle.Bold, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
			y += 8;
			Drucken.ZeichneLinie(e, 0.5f, Color.Black, 7, 140, y, y, _pageWidthFaktor, _pageHeightFaktor);
			y += 6;
			Drucken.ZeichneText(e, "e-Mail", 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
			if (_schütze.EMail != null)
			{
				Drucken.ZeichneText(e, _schütze.EMail.Trim(), 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 47, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
			}
			y += 6;
			Drucken.ZeichneText(e, "Name / Vorname", 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
			// If either name part is null, a bold error text takes the place of the name.
			if (_schütze.Name == null || _schütze.Vorname == null)
			{
				Drucken.ZeichneText(e, "Error fehlerhafte Eingabe", 8f, Color.Black, FontStyle.Bold, AusrichtungenX.Links, AusrichtungenY.Oben, 47, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
			}
			else
			{
				Drucken.ZeichneText(e, _schütze.Name.Trim() + " " + _schütze.Vorname.Trim(), 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 47, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
			}

			Drucken.ZeichneText(e, "Lizenz", 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 111, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
			if (_schütze.Lizenz != null)
			{
				Drucken.ZeichneText(e, _schütze.Lizenz.Trim(), 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 123, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
			}
			y += 6;
			Drucken.ZeichneText(e, "Strasse / Nr", 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
			if (_schütze.Strasse != null)
			{
				if (_schütze.StrassenNr != null)
				{
					Drucken.ZeichneText(e, _schütze.Strasse.Trim() + " " + _schütze.StrassenNr.Trim(), 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 47, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
				}
				else
				{
					Drucken.ZeichneText(e, _schütze.Strasse.Trim(), 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 47, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
				}
			}
			y += 6;
			Drucken.ZeichneText(e, "PLZ / Ort", 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
			// The address line is drawn only for a PLZ of at least 1000 with a known Ort.
			// Otherwise only the label appears.
			if (_schütze.PLZ >= 1000 && _schütze.Ort != null)
			{
				Drucken.ZeichneText(e, _schütze.PLZ.ToString() + " " + _schütze.Ort.Trim(), 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 47, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
			}
			y += 6;
			// Jahrgang und Kategory
			var catByJg = KategorieRepository.GetByJahrgang(DateTime.Now.Year - _schütze.Jahrgang);
			try
			{
				Drucken.ZeichneText(e, "Jahrgang / Kategorie", 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
				if (catByJg != null)
				{
					Drucken.ZeichneText(e, _schütze.Jahrgang.ToString() + " " + catByJg.KategorieName + " (" + catByJg.KategorieNameKurz + ")", 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 47, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
				}
				else
				{
					Drucken.ZeichneText(e, "Error fehlerhafte Eingabe", 8f, Color.Black, FontStyle.Bold, AusrichtungenX.Links, AusrichtungenY.Oben, 47, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
				}
			}
			finally { catByJg?.Dispose(); }

			y += 6;
			// A missing Verein leaves only the label. The using disposes the record after drawing.
			using (var verein = VereinRepository.GetByKey(_schütze.VereinId))
			{
				Drucken.ZeichneText(e, "Verein", 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
				if (verein != null)
				{
					Drucken.ZeichneText(e, verein.VereinName, 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 47, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
				}
			}

			y += 6;
			// Stiche Loop
			var stiche = StichRepository.GetAllByActiveAnlass();
			// Each Stich block starts with a separator line. y keeps growing through all blocks.
			foreach (var stich in stiche)
			{
				Drucken.ZeichneLinie(e, 0.5f, Color.Black, 7, 140, y, y, _pageWidthFaktor, _pageHeightFaktor);
				y += 6;
				// A Stich with a null name gets only the separator line and a 6-unit gap.
				if (stich != null && stich.StichName != null)
				{
					Drucken.ZeichneText(e, stich.StichName, 9f, Color.Black, FontStyle.Bold, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
					y += 6;
					Drucken.ZeichneText(e, "Gruppe:", 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
					Drucken.ZeichneText(e, "Waffe:", 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 96, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
					y += 4;
					// Gruppe des Schützen in Stich
					using (var groupSchütze = GruppeSchützeRepository.GetGruppeSchützeBy(_anlass.AnlassId, stich.StichId, _schütze.SchützeId))
					{
						if (groupSchütze != null)
						{
							using (var gruppe = GruppeRepository.GetByKey(groupSchütze.GruppeId))
							{
								Drucken.ZeichneText(e, gruppe.GruppeName, 8f, Color.Black, FontStyle.Bold, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
							}
						}
						else
						{
							Drucken.ZeichneText(e, "Einzelschütze", 8f, Color.Black, FontStyle.Bold, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
						}
					}

					// Resultat des Schützen in Stich
					var resultat = ResultatRepository.GetResultat(_anlass.AnlassId, stich.StichId, _schütze.SchützeId);
					var ringtotal = 0;
					char cTrenner = "|".ToCharArray()[0];
					char cTrennerSerien = ";".ToCharArray()[0];
					char cTrennerRinge = ":".ToCharArray()[0];
					string[] serieErg = null;
					// ResultatText is split on '|' into one part per series. Each part is split on
					// ';' into a header and one entry per shot. Header and shot entries are split
					// on ':'.
					if (resultat != null) { serieErg = resultat.ResultatText.Split(cTrenner); }
					// Waffen im Stich
					int x = 96;
					var waffenTypen = WaffenTypRepository.GetByStichId(stich.StichId);
					// Each weapon type takes 10 units: label at x, a 3x3 circle at x+5. For
					// example, the first label is at 96 with its circle at 101, and the second
					// label at 106 with its circle at 111.
					foreach (var waffenTyp in waffenTypen)
					{
						Drucken.ZeichneText(e, waffenTyp.WaffenTypNameKurz, 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, x, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
						x += 5;
						Drucken.ZeichneKreis(e, 0.3f, Color.Black, x, y, 3f, 3f, _pageWidthFaktor, _pageHeightFaktor);
						if (resultat != null)
						{
							// Two diagonals over the circle's box cross only the weapon type
							// stored in the result.
							if (waffenTyp.WaffenTypId == resultat.WaffenTypId)
							{
								Drucken.ZeichneLinie(e, 0.5f, Color.Black, x, x + 3, y, y + 3, _pageWidthFaktor, _pageHeightFaktor);
								Drucken.ZeichneLinie(e, 0.5f, Color.Black, x, x + 3, y + 3, y, _pageWidthFaktor, _pageHeightFaktor);
							}
						}
						x += 5;
					}
					y += 6;
					// Serien des Stichs
					var serien = SerieRepository.GetStichId(stich.StichId);
					foreach (var serie in serien)
					{
						// Ausgabe der Serienbezeichnung
						Drucken.ZeichneText(e, serie.SerieBezeichnung, 7f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y + 1, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
						x = 50;
						string[] serieRing = null;
						// SortNr indexes the '|' parts directly, so a series with SortNr 0 reads
						// the first part.
						if (resultat != null && serieErg != null) { serieRing = serieErg[serie.SortNr].Split(cTrennerSerien); }
						bool wertung = true;
						string[] serieKopf = null;
						if (resultat != null && serieRing != null) { serieKopf = serieRing[0].Split(cTrennerRinge); }
						if (resultat != null && serieKopf != null)
						{
							// A third header field of "1" clears wertung. Only series with that
							// flag add their shot values to ringtotal, so the total sums just
							// those series.
							if (serieKopf[2] == "1")
							{
								wertung = false;
							}
						}
						// Ausgabe der Ringe
						for (int ringNo = 1; ringNo <= serie.AnzahlSchuss; ringNo++)
						{
							Drucken.ZeichneRechteck(e, 0.3f, Color.Black, x, y, 7f, 7f, _pageWidthFaktor, _pageHeightFaktor);
							string[] ring = null;
							// Shot entry ringNo is read from the same index, since entry 0 is the
							// header. The drawn value is field 1 of the entry. For example, a part
							// "a:b:1;s:9;s:10" with two shots shows 9 and 10 and adds 19.
							if (resultat != null && serieRing != null) { ring = serieRing[ringNo].Split(cTrennerRinge); }
							if (resultat != null && ring != null) { Drucken.ZeichneText(e, ring[1], 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, x + 1, y + 2, _pageWidth, _pageWidthFaktor, _pageHeightFaktor); }
							if (wertung == false) { ringtotal += int.Parse(ring[1].ToString()); }
							x += 7;
						}
						y += 7;
					}
					// Auszeichnung
					if (resultat == null)
					{
						// Moving back 7 puts the Ausz. and Total boxes on the last series row,
						// with their labels 3 units above. With no series, they land on the Waffe
						// row instead.
						y -= 7;
						// Titel ohne Ergebnis
						Drucken.ZeichneText(e, "Ausz.", 7f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, (int)Drucken.ConvertX(_paperFormat) - 16, y - 3, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
						// Boxes sit 17 and 26 units left of the layout width. Each box is 7 wide,
						// so a 2-unit gap separates Total from Ausz.
						Drucken.ZeichneRechteck(e, 0.3f, Color.Black, (int)Drucken.ConvertX(_paperFormat) - 17, y, 7f, 7f, _pageWidthFaktor, _pageHeightFaktor);
						// Total
						Drucken.ZeichneText(e, "Total", 7f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, (int)Drucken.ConvertX(_paperFormat) - 26, y - 3, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
						Drucken.ZeichneRechteck(e, 0.3f, Color.Black, (int)Drucken.ConvertX(_paperFormat) - 26, y, 7f, 7f, _pageWidthFaktor, _pageHeightFaktor);
						y += 7;
					}
					else
					{
						y -= 7;
						// Titel wenn Ergebnis
						Drucken.ZeichneText(e, "Ausz.", 7f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, (int)Drucken.ConvertX(_paperFormat) - 16, y - 3, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
						Drucken.ZeichneRechteck(e, 0.3f, Color.Black, (int)Drucken.ConvertX(_paperFormat) - 17, y, 7f, 7f, _pageWidthFaktor, _pageHeightFaktor);
						// Auszeichnung
						var auszeichnungen = AuszeichnunglimiteViewRepository.GetBy(stich.StichId, resultat.WaffenTypId, _schütze.Jahrgang);
						// Only the first limit the total reaches, in GetBy's order, is drawn: the
						// award MyStichResultat gives the result. GetBy is null without limits.
						foreach (AuszeichnunglimiteView ausz in auszeichnungen ?? new List<AuszeichnunglimiteView>())
						{
							if (ringtotal >= ausz.Resultat)
							{
								Drucken.ZeichneText(e, ausz.AuszeichnungNameKurz, 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, (int)Drucken.ConvertX(_paperFormat) - 16, y + 2, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
								break;
							}
						}
						// Total
						Drucken.ZeichneText(e, "Total", 7f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, (int)Drucken.ConvertX(_paperFormat) - 26, y - 3, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
						Drucken.ZeichneRechteck(e, 0.3f, Color.Black, (int)Drucken.ConvertX(_paperFormat) - 26, y, 7f, 7f, _pageWidthFaktor, _pageHeightFaktor);
						// The total is written one unit inside its box, at the same offset used
						// for shot values.
						Drucken.ZeichneText(e, ringtotal.ToString(), 8f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, (int)Drucken.ConvertX(_paperFormat) - 25, y + 2, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
						y += 7;
					}
					// Leaves a 6-unit gap before the next Stich block's separator line.
					y += 6;
				}
			}
			// The footer sits 20 units above the layout height, no matter how far the Stich blocks
			// reached. The footer date and time use the current culture's short formats.
			y = (int)Drucken.ConvertY(_paperFormat) - 20;
			Drucken.ZeichneLinie(e, 0.5f, Color.Black, 7, 140, y, y, _pageWidthFaktor, _pageHeightFaktor);
			y += 3;
			Drucken.ZeichneText(e, DateTime.Now.ToShortDateString() + " / " + DateTime.Now.ToShortTimeString(), 6f, Color.Black, FontStyle.Regular, AusrichtungenX.Links, AusrichtungenY.Oben, 10, y, _pageWidth, _pageWidthFaktor, _pageHeightFaktor);
		}
	}
}
