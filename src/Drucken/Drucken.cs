/*
 * Draws printed pages and starts print jobs. The text, line, rectangle and ellipse helpers take
 * layout coordinates, multiply them by width and height factors passed in along with a PrintPage
 * event, and draw on e.Graphics. ConvertX and ConvertY give A-series paper sizes in millimetres.
 * The public entry points construct ZeichneStatistik or ZeichneStandblatt. The group and club
 * methods ask for confirmation first, then call SchützeDrucken per member.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Wellavik.Data.Entity;
using Wellavik.Data.Repository;

namespace Wellavik.Drucken
{
    public static class Drucken
    {
        #region "Public Members"
        /// <summary>
        /// Declared in A-series order; ConvertX and ConvertY map each value to its sheet size.
        /// </summary>
        public enum PapierFormate
        {
            A0,
            A1,
            A2,
            A3,
            A4,
            A5,
            A6,
            A7,
            A8,
            A9,
            A10
        }
        #endregion

        #region "FormatTools"
        internal enum AusrichtungenX
        {
            Links,
            Zentriert,
            Rechts
        }

        internal enum AusrichtungenY
        {
            Oben,
            Zentriert,
            Unten
        }

        /// <summary>
        /// Short side of the sheet in millimetres per ISO 216, for example 210 for A4. An int cast
        /// to PapierFormate outside A0 to A10 gives 0.
        /// </summary>
        internal static double ConvertX(PapierFormate paperFormat)
        {
            switch (paperFormat)
            {
                case PapierFormate.A0:
                    return 841.0;
                case PapierFormate.A1:
                    return 594.0;
                case PapierFormate.A2:
                    return 420.0;
                case PapierFormate.A3:
                    return 297.0;
                case PapierFormate.A4:
                    return 210.0;
                case PapierFormate.A5:
                    return 148;
                case PapierFormate.A6:
                    return 105;
                case PapierFormate.A7:
                    return 74;
                case PapierFormate.A8:
                    return 52;
                case PapierFormate.A9:
                    return 37;
                case PapierFormate.A10:
                    return 26;
            }

            return 0.0;
        }

        /// <summary>
        /// Long side in millimetres, for example 297 for A4. Each format's long side equals the
        /// short side of the next larger format.
        /// </summary>
        internal static double ConvertY(PapierFormate paperFormat)
        {
            switch (paperFormat)
            {
                case PapierFormate.A0:
                    return 1189.0;
                case PapierFormate.A1:
                    return 841.0;
                case PapierFormate.A2:
                    return 594.0;
                case PapierFormate.A3:
                    return 420.0;
                case PapierFormate.A4:
                    return 297.0;
                case PapierFormate.A5:
                    return 210.0;
                case PapierFormate.A6:
                    return 148;
                case PapierFormate.A7:
                    return 105;
                case PapierFormate.A8:
                    return 74;
                case PapierFormate.A9:
                    return 52;
                case PapierFormate.A10:
                    return 37;
            }

            return 0.0;
        }

        /// <summary>
        /// x and y are scaled by the factors, then shifted so the point marks the text's left edge,
        /// centre or right edge, and its top, centre or bottom. The size comes from MeasureString
        /// with pageWidth as the maximum width. Example: x 100, factor 2.0 and text 60 wide give
        /// Links 200, Zentriert 170, Rechts 140.
        /// </summary>
        internal static void ZeichneText(PrintPageEventArgs e, string textVaue, float fontSize, Color stiftFarbe, FontStyle fontStyle, AusrichtungenX ausrichtungX, AusrichtungenY ausrichtungY, int x, int y, int pageWidth, double pageWidthFaktor, double pageHeightFaktor)
        {
            int newPosX, newPosY;

            using Font fnt = new Font("Arial", fontSize, fontStyle);

            SizeF textSize = e.Graphics.MeasureString(textVaue, fnt, pageWidth);

            switch (ausrichtungX)
            {
                case AusrichtungenX.Links:
                    newPosX = (int)(x * pageWidthFaktor);
                    break;
                case AusrichtungenX.Zentriert:
                    newPosX = (int)((x * pageWidthFaktor) - (textSize.Width / 2));
                    break;
                case AusrichtungenX.Rechts:
                    newPosX = (int)((x * pageWidthFaktor) - textSize.Width);
                    break;
                default:
                    newPosX = (int)(x * pageWidthFaktor);
                    break;
            }

            switch (ausrichtungY)
            {
                case AusrichtungenY.Oben:
                    newPosY = (int)(y * pageHeightFaktor);
                    break;
                case AusrichtungenY.Zentriert:
                    newPosY = (int)((y * pageHeightFaktor) - (textSize.Height / 2));
                    break;
                case AusrichtungenY.Unten:
                    newPosY = (int)((y * pageHeightFaktor) - textSize.Height);
                    break;
                default:
                    newPosY = (int)(y * pageHeightFaktor);
                    break;
            }

            // Mono's libgdiplus places printed text in points (1/72 in) whatever the PageUnit,
            // while lines and boxes keep the 1/100 in of the page, so the text is scaled back.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Example: a scaled position of 200 becomes 144.
                newPosX = (int)(newPosX * 0.72);
                newPosY = (int)(newPosY * 0.72);
            }

            using SolidBrush pinsel = new SolidBrush(stiftFarbe);
            e.Graphics.DrawString(textVaue, fnt, pinsel, new Point(newPosX, newPosY));

        }

        /// <summary>
        /// Pen width is scaled by the width factor only. Endpoints are truncated to whole units
        /// after scaling, while the rectangle and ellipse helpers keep float positions.
        /// </summary>
        internal static void ZeichneLinie(PrintPageEventArgs e, float stiftBreite, Color stiftFarbe, int x1, int x2, int y1, int y2, double pageWidthFaktor, double pageHeightFaktor)
        {
            using Pen stift = new Pen(stiftFarbe, (float)(stiftBreite * pageWidthFaktor));
            e.Graphics.DrawLine(stift, new Point((int)(x1 * pageWidthFaktor), (int)(y1 * pageHeightFaktor)), new Point((int)(x2 * pageWidthFaktor), (int)(y2 * pageHeightFaktor)));
        }

        /// <summary>
        /// Draws a rectangle from its top-left corner x, y and its size, each scaled. With unequal
        /// factors, a square in layout units becomes a rectangle.
        /// </summary>
        internal static void ZeichneRechteck(PrintPageEventArgs e, float stiftBreite, Color stiftFarbe, float x, float y, float width, float height, double pageWidthFaktor, double pageHeightFaktor)
        {
            using Pen stift = new Pen(stiftFarbe, (float)(stiftBreite * pageWidthFaktor));
            e.Graphics.DrawRectangle(stift, (float)(x * pageWidthFaktor), (float)(y * pageHeightFaktor), (float)(width * pageWidthFaktor), (float)(height * pageHeightFaktor));
        }

        /// <summary>
        /// Draws an ellipse inscribed in the scaled box x, y, width, height; it is a circle only
        /// when the scaled width and height match.
        /// </summary>
        internal static void ZeichneKreis(PrintPageEventArgs e, float stiftBreite, Color stiftFarbe, float x, float y, float width, float height, double pageWidthFaktor, double pageHeightFaktor)
        {
            using Pen stift = new Pen(stiftFarbe, (float)(stiftBreite * pageWidthFaktor));
            e.Graphics.DrawEllipse(stift, (float)(x * pageWidthFaktor), (float)(y * pageHeightFaktor), (float)(width * pageWidthFaktor), (float)(height * pageHeightFaktor));
        }
        #endregion

        /// <summary>
        /// Only constructs ZeichneStatistik for an A4 sheet; the instance is dropped right
        /// afterwards, and exceptions propagate.
        /// </summary>
        public static void StatistikDrucken()
        {
            try
            {
                ZeichneStatistik zes = new ZeichneStatistik(PapierFormate.A4);

                zes = null;
            }
            catch { throw; }
        }

        /// <summary>
        /// Constructs ZeichneStandblatt for an A5 sheet with the given shooter id; nothing is
        /// returned.
        /// </summary>
        public static void SchützeDrucken(int schützeId)
        {
            try
            {
                ZeichneStandblatt zst = new ZeichneStandblatt(PapierFormate.A5, schützeId);

                zst = null;
            }
            catch { throw; }
        }

        /// <summary>
        /// Returns silently, before asking anything, when there is no active event or the id is 0
        /// or less. After a Yes, it prints each membership entry of the group in the active event.
        /// The dictionary keyed by SchützeId makes a shooter listed more than once print only once.
        /// </summary>
        public static void GruppeDrucken(int gruppeId)
        {
            Dictionary<int, int> dicSchützenGedruckt = new Dictionary<int, int>();
            try
            {
                // The using disposes the Anlass on every path, including the early returns.
                using (Anlass a = AnlassRepository.GetAktive())
                {
                    if (a == null) { return; }

                    if (gruppeId <= 0) { return; }

                    if (MessageBox.Show("Sollen wirklich alle Standblätter der Mitglieder der Gruppe gedruckt werden? ", "Druckauftrag", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        foreach (GruppeSchütze gs in GruppeSchützeRepository.GetByGruppeId(gruppeId, a.AnlassId))
                        {
                            if (!dicSchützenGedruckt.ContainsKey(gs.SchützeId))
                            {
                                SchützeDrucken(gs.SchützeId);
                                dicSchützenGedruckt.Add(gs.SchützeId, gs.SchützeId);
                            }
                        }
                    }
                }
            }
            catch { throw; }
            finally { dicSchützenGedruckt.Clear(); }
        }

        /// <summary>
        /// Unlike GruppeDrucken, this neither looks up the active event nor skips repeats. After a
        /// Yes, each shooter GetByVereinId returns is printed once per occurrence.
        /// </summary>
        public static void VereinDrucken(int vereinId)
        {
            try
            {
                if (vereinId <= 0) { return; }

                if (MessageBox.Show("Sollen wirklich alle Standblätter der Mitglieder des Vereins gedruckt werden? ", "Druckauftrag", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    foreach (Schütze s in SchützeRepository.GetByVereinId(vereinId))
                    {
                        SchützeDrucken(s.SchützeId);
                    }
                }
            }
            catch { throw; }
        }
    }
}
