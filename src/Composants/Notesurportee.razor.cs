/*
 * Draws an SVG staff around the clef, with one scale note placed at every octave that fits and a
 * sharp or flat sign for each spelling Notes.alterations returns for it. The cle setter fixes the
 * vertical frame: the extent, the clef line and the limits of the zones above and below the staff.
 * preparation derives the width from the spellings and the height from that frame. BuildRenderTree
 * then draws lines on even steps and circles whose positions and fill colours come from getypos.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

using musique.Modeles;
namespace musique.Composants
{
    public class Notesurportee : ComponentBase

    {
        /// <summary>
        /// Pixel y of a note centre and its zone: 1 above the staff, 0 on it, -1 below, which
        /// couleurnote turns into a fill colour.
        /// </summary>
        private class infopos
        {
            public int y { get; set; }
            public int portee { get; set; }
            public infopos(int qy, int qportee)
            {
                y = qy;
                portee = qportee;
            }
        };
        /// <summary>
        /// Pixels per diatonic step; lines fall on every second step, so staff lines are 16 pixels
        /// apart.
        /// </summary>
        private int ecartnote = 8;
        private int alterationwidth = 15;
        private int diametrenote = 12;
        private int marge = 10;

        private const string couleurportee = "stroke:rgb(0,0,255)";
        private const string couleurporteesup = "stroke:rgb(255,0,0)";
        private const string couleurporteeinf = "stroke:rgb(0,255,0)";
        private int demiligneportee;
        private int positiondelacle;

        private int svgheight;
        private int svgwidth;
        private int rayonnote;
        Noteingamme mynoteingamme;
        private int indicecle;
        [Parameter]
        public Noteingamme noteaplacer
        {
            // Recomputes only when a different object arrives; if this runs before the cle setter,
            // etendueportee is still zero, and the height stays zero until preparation runs again.
            set
            {
                if (mynoteingamme != value)
                {
                    mynoteingamme = value;
                    preparation();
                }
            }
        }
        private int porteeinf;
        private int porteesup;
        private int etendueportee;
        private int ecartsup;
        private int ecartinf;
        private int maxnote;
        private int minnote;
        List<Notes.alteration> alterations;

        [Parameter]
        public Notes.Chromatiques cle { set { indicecle = Notes.encleut(value);
                if (value == Notes.Chromatiques.sol) { porteesup = 6; porteeinf = -2; }
                int hauteurdebaseportee = 7;
                int ecartmin = 8; 
                positiondelacle = porteesup + hauteurdebaseportee + 1;
                maxnote = porteesup + hauteurdebaseportee;
                minnote = porteeinf - ecartmin;
                etendueportee = maxnote - minnote;
            } 
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "text-align:center");
            builder.AddMarkupContent(2, "<br>\r\n");
            builder.OpenElement(3, "svg");
            builder.AddAttribute(4, "width", svgwidth);
            builder.AddAttribute(5, "height", svgheight);
            builder.AddAttribute(6, "style", "text-align:center");
            // With sol this draws steps 0 to 22: red above step 8, green below step 16, and blue
            // on steps 8 to 16, which gives five staff lines; step 14, the clef note's line, is
            // drawn thicker.
            for (int ligne = 0; ligne < etendueportee; ligne++)
            {
                if (ligne % 2 == 0)
                {
                    int y = ecartnote * ligne;
                    string style;
                    if (ligne < positiondelacle - porteesup)
                    {
                        style = couleurporteesup + ";stroke-width:2";
                    }
                    else if (ligne > positiondelacle - porteeinf)
                    {
                        style = couleurporteeinf + ";stroke-width:2";
                    }
                    else if (ligne == positiondelacle)
                    {
                        style = couleurportee + ";stroke-width:4";
                    }
                    else
                    {
                        style = couleurportee + ";stroke-width:2";
                    }
                    builder.OpenElement(7, "line");
                    builder.AddAttribute(8, "x1", "0");
                    builder.AddAttribute(9, "y1", y);
                    builder.AddAttribute(10, "x2", svgwidth);
                    builder.AddAttribute(11, "y2", y);
                    builder.AddAttribute(12, "style", style);
                    builder.CloseElement();
                }
            }
            // Each spelling gets a column: its sign at xdebut, the circle centred half a diameter
            // after the sign (or after xdebut for a natural), and the next column starts at that
            // circle's right edge. For a sharp then a flat: sharp at 10, circle at 31, flat at 37,
            // circle at 58.
            int xdebut = marge;
            int xnote = 0;
            foreach (Notes.alteration alt in alterations)
            {
                foreach (infopos pos in getypos(alt))
                {
                    xnote = xdebut;
                    switch (alt.typealteration)
                    {
                        case Notes.typealteration.diese:
                            builder.OpenElement(13, "svg");
                            builder.OpenElement(14, "text");
                            builder.AddAttribute(15, "font-size", "20");
                            builder.AddAttribute(16, "x", xdebut);
                            // Text is positioned by its baseline, so the sign is lowered 5 pixels
                            // to sit level with the circle's centre.
                            builder.AddAttribute(17, "y", decalagealterationy(pos.y));
                            builder.AddContent(18, "#");
                            builder.CloseElement();
                            builder.CloseElement();
                            xnote = xdebut + alterationwidth;
                            break;
                        case Notes.typealteration.bemol:
                            builder.OpenElement(19, "svg");
                            builder.OpenElement(20, "text");
                            builder.AddAttribute(21, "font-size", "20");
                            builder.AddAttribute(22, "x", xdebut);
                            builder.AddAttribute(23, "y", decalagealterationy(pos.y));
                            builder.AddContent(24, "b");
                            builder.CloseElement();
                            builder.CloseElement();
                            xnote = xdebut + alterationwidth;
                            break;
                        case Notes.typealteration.becarre:
                            break;
                    }
                    xnote += diametrenote / 2;
                    builder.OpenElement(25, "circle");
                    builder.AddAttribute(26, "cx", xnote);
                    builder.AddAttribute(27, "cy", pos.y);
                    builder.AddAttribute(28, "r", rayonnote);
                    builder.AddAttribute(29, "stroke", "black");
                    builder.AddAttribute(30, "stroke-width", "2");
                    builder.AddAttribute(31, "fill", couleurnote(pos.portee));
                    builder.CloseElement();
                }
                xdebut = xnote + diametrenote / 2;
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Runs after the parameters are assigned, so this call sees the frame set by the cle
        /// setter; rayonnote must be set before the first render draws circles.
        /// </summary>
        protected override async  Task OnInitializedAsync()
        {
            rayonnote = diametrenote / 2;
            preparation();
        }
        /// <summary>
        /// Width is two margins plus, for each spelling, one diameter and a sign width unless the
        /// spelling is a natural: one natural gives 10 + 12 + 10 = 32, and a sharp plus a flat give
        /// 74. Height is etendueportee steps of ecartnote.
        /// </summary>
        private void preparation()
        {
            alterations = Notes.alterations(mynoteingamme.note.GetChromatique);
            svgwidth = marge;
            foreach (Notes.alteration a in alterations)
            {
                if (a.typealteration != Notes.typealteration.becarre)
                {
                    svgwidth += alterationwidth;
                }
                svgwidth += diametrenote;
            }
            svgwidth += marge;
            svgheight = etendueportee * ecartnote;
            StateHasChanged();
        }

        private string couleurnote(int c)
        {
            switch (c) { case (0): return "blue"; case (-1): return "green"; case (1): return "red"; default: return "white"; }
        }
        private int decalagealterationx(int x)
        {
            return (x - 8);
        }
        private int decalagealterationy(int x)
        {
            return (x + 5);
        }

        /// <summary>
        /// Classes a step offset from the clef note; offsets equal to porteesup or porteeinf still
        /// count as on the staff.
        /// </summary>
        private int portionportee(int x) {
            if (x > porteesup) { return 1; }
            if (x < porteeinf) { return -1; }
            return 0;
        }
        /// <summary>
        /// Offset 0 lands on positiondelacle, the thick line; each step higher lowers y by 8
        /// pixels.
        /// </summary>
        private int posnote(int qecartcle) {
            return ((positiondelacle - qecartcle) * ecartnote);
        }
        /// <summary>
        /// Places the note at its offset from the clef note, then repeats it 7 steps higher while
        /// the offset is at most maxnote, and 7 steps lower while it is above minnote+1. With sol
        /// and offset 2 this gives steps 2, 9 and -5, at y 96, 40 and 152, filled blue, red and
        /// green.
        /// </summary>
        private List<infopos> getypos(Notes.alteration alt) {
            int ecartligne,ecartcle;
            List<infopos> res = new List<infopos>();
            ecartcle = Notes.encleut(alt.chromatique)-indicecle;//on demande a placer les notes en sol car on affiche ou serait la note en sol
            ecartligne = ecartcle;
            ecartsup = ecartligne - porteesup;
            ecartinf = ecartligne - porteeinf;
            ecartligne = ecartcle;
            res.Add(new infopos(posnote(ecartligne),portionportee(ecartligne)));
            ecartligne = ecartcle + 7;
            while (ecartligne <=maxnote) {
               res.Add(new infopos(posnote(ecartligne),portionportee(ecartligne)));
               ecartligne += 7;
            }
            ecartligne = ecartcle - 7;
            while (ecartligne > minnote+1)
            {
                res.Add(new infopos(posnote(ecartligne),portionportee(ecartligne)));
                ecartligne -= 7;
            }
            return res;
        }

    }
}
