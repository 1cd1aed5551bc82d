/*
 * Renders one table row that shows a scale from the point of view chosen by affichequoi. The row
 * starts with a header cell holding a label or a help word, then has one cell per note of mygamme,
 * in order. The header cell also holds a Popup, whose reference is captured at render time. Help
 * words in the header raise Propagation, which fills that popup with a Helpview for their topic,
 * and closing the popup re-renders the help word that opened it. Note cells show names, roman
 * numerals, the third, the fifth, the triad, an accidental mark or a staff drawn by Notesurportee.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using musique.Pages;
using musique.Modeles;


namespace musique.Composants
{
    public class LigneGamme : ComponentBase
    {
        /// <summary>
        /// Scale whose Notesingamme give one cell each; chiffreromainrelative also reads its
        /// relative scale, and tierce, quinte and accord ask it for intervals through
        /// avecintervallede.
        /// </summary>
        [Parameter]
        public Gamme mygamme { get; set; }
        [Parameter]
        public quoi affichequoi { get; set; }
        /// <summary>
        /// Clef passed to every Notesurportee cell and named in the header; only the portee mode
        /// reads it.
        /// </summary>
        [Parameter]
        public Notes.Chromatiques cle { get; set; }


        /// <summary>
        /// Filled by the reference capture during rendering, so it is set only after the first
        /// render; popupfillhandler writes the help content into it.
        /// </summary>
        public Popup popupRef;

        /// <summary>
        /// Display modes; chiffreromain, chiffreromainrelative, nomdebase, nomhorsbase and
        /// alteration put no label in the header cell, only the popup.
        /// </summary>
        public enum quoi
        {
            chiffreromain,
            chiffreromainrelative,
            nom,
            nomdebase,
            nomhorsbase,
            nomanglosaxon,
            autresnoms,
            alteration,
            portee,
            tierce,
            quinte,
            accord
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers mark positions in this code, not in the output, so the loop below
            // reuses 28 to 54 for every note and the diff still matches cells by position.
            builder.OpenElement(0, "tr");
            builder.OpenElement(1, "td");
            builder.OpenComponent<Popup>(2);
            builder.AddAttribute(3, "CloseHandler", EventCallback.Factory.Create<Popup>(this, popupclosehandler));
            // Runs once the popup instance exists and stores it, so the handlers below can reach
            // the same popup on later clicks.
            builder.AddComponentReferenceCapture(4, reference => popupRef = (Popup)reference);
            builder.CloseComponent();
            switch (affichequoi)
            {
                case quoi.nom:
                    builder.AddMarkupContent(5, "<label>Note</label>");
                    break;
                case quoi.nomanglosaxon:
                    builder.AddMarkupContent(6, "<label>Lettre</label>");
                    break;
                case quoi.autresnoms:
                    builder.AddMarkupContent(7, "<label>Alias</label>");
                    break;
                case quoi.tierce:
                    // Its Propagation callback hands this help word to popupfillhandler, which
                    // opens the help for the topic found by Helptopics.findkey; the quinte and
                    // accord headers follow the same pattern with their own topics.
                    builder.OpenComponent<HelpWord>(8);
                    builder.AddAttribute(9, "Text", "Tierce");
                    builder.AddAttribute(10, "helptopic", Helptopics.findkey("tierce"));
                    builder.AddAttribute(11, "Propagation", EventCallback.Factory.Create<HelpWord>(this, popupfillhandler));
                    builder.CloseComponent();
                    builder.AddMarkupContent(12, "<br>\r\n                   ");
                    builder.AddMarkupContent(13, "<p>\r\n                    M majeure<br>\r\n                    m mineure<br></p>");
                    break;
                case quoi.quinte:
                    builder.OpenComponent<HelpWord>(14);
                    builder.AddAttribute(15, "Text", "Quinte");
                    builder.AddAttribute(16, "helptopic", Helptopics.findkey("quinte"));
                    builder.AddAttribute(17, "Propagation", EventCallback.Factory.Create<HelpWord>(this, popupfillhandler));
                    builder.CloseComponent();
                    builder.AddMarkupContent(18, "\r\n                    ");
                    builder.AddMarkupContent(19, "<p>Quinte <br>\r\n                    J juste<br>\r\n                    A Augmentée<br>\r\n                    D Diminuée\r\n                </p>");
                    break;
                case quoi.accord:
                    builder.OpenComponent<HelpWord>(20);
                    builder.AddAttribute(21, "Text", "Accord");
                    builder.AddAttribute(22, "helptopic", Helptopics.findkey("accord"));
                    builder.AddAttribute(23, "Propagation", EventCallback.Factory.Create<HelpWord>(this, popupfillhandler));
                    builder.CloseComponent();
                    builder.AddMarkupContent(24, "\r\n                    ");
                    builder.AddMarkupContent(25, "<p>Accord<br>\r\n                    P parfait<br>\r\n                    M majeure<br>\r\n                    m mineure\r\n                    </p>");
                    break;
                case quoi.portee:
                    // Header text followed by the clef's note name, so the row reads as the staff
                    // for that clef.
                    builder.AddMarkupContent(26, "<span>portée en clé de </span>");
                    builder.AddContent(27, Notes.GetNoteName(cle));
                    break;
            }
            builder.CloseElement();
            // One cell per note of the scale; the tr opened above stays open until the loop ends.
            foreach (Noteingamme ng in mygamme.Notesingamme)
            {
                builder.OpenElement(28, "td");
                builder.AddAttribute(29, "class", cssclass(affichequoi));
                switch (affichequoi)
                {
                    case quoi.nom:
                        builder.AddContent(30, ng.note.nom);
                        break;
                    // Each alias is followed by a line break; a note with no aliases gives an
                    // empty cell.
                    case quoi.autresnoms:
                        foreach (string autre in ng.note.autresnoms)
                        {
                            builder.AddContent(31, autre);
                            builder.AddMarkupContent(32, " <br>");
                        }
                        break;
                    case quoi.portee:
                        builder.OpenComponent<Notesurportee>(33);
                        builder.AddAttribute(34, "noteaplacer", ng);
                        builder.AddAttribute(35, "cle", cle);
                        builder.CloseComponent();
                        break;
                    // nomhorsbase shows only notes that are not degrees and nomdebase only
                    // degrees, so the two rows split the notes between them.
                    case quoi.nomhorsbase:
                        if (!ng.estundegre)
                        {
                            builder.AddContent(36, ng.note.nom);
                        }
                        break;
                    case quoi.nomdebase:
                        if (ng.estundegre)
                        {
                            builder.AddContent(37, ng.note.nom);
                        }
                        break;
                    case quoi.nomanglosaxon:
                        builder.AddContent(38, ng.note.nomanglosaxon);
                        break;
                    case quoi.chiffreromain:
                        builder.AddContent(39, ng.info.ChiffreRomain);
                        break;
                    case quoi.chiffreromainrelative:
                        {
                            // Keeps the last note of the relative scale that compares equal to
                            // this one with ==; nothing is printed when there is no match or when
                            // the match is not a degree there.
                            Noteingamme relative = null;
                            foreach (Noteingamme r in mygamme.relative.Notesingamme)
                            {
                                if (r.note == ng.note)
                                {
                                    relative = r;
                                }
                            }
                            if (relative != null && relative.estundegre)
                            {
                                builder.AddContent(40, relative.info.ChiffreRomain);
                            }
                            break;
                        }
                    case quoi.tierce:
                        // Thirds and fifths are shown only for degrees: the interval found by
                        // avecintervallede gives the note name, a line break, then its hauteur.
                        if (ng.estundegre)
                        {
                            Intervalles tierce = mygamme.avecintervallede(ng, 3);
                            builder.AddContent(41, tierce.Noteingamme.note.nom);
                            builder.AddMarkupContent(42, " <br>");
                            builder.AddContent(43, tierce.hauteur);
                        }
                        break;
                    case quoi.quinte:
                        if (ng.estundegre)
                        {
                            Intervalles quinte = mygamme.avecintervallede(ng, 5);
                            builder.AddContent(44, quinte.Noteingamme.note.nom);
                            builder.AddMarkupContent(45, " <br>");
                            builder.AddContent(46, quinte.hauteur);
                        }
                        break;
                    case quoi.accord:
                        {
                            // Unlike tierce and quinte, no degree check here, so every note gets a
                            // triad: itself, its third and its fifth, one per line.
                            Intervalles tierce = mygamme.avecintervallede(ng, 3);
                            Intervalles quinte = mygamme.avecintervallede(ng, 5);
                            builder.AddContent(47, ng.note.nom);
                            builder.AddMarkupContent(48, "<br>");
                            builder.AddContent(49, tierce.Noteingamme.note.nom);
                            builder.AddMarkupContent(50, "<br>");
                            builder.AddContent(51, quinte.Noteingamme.note.nom);
                            builder.AddMarkupContent(52, "<br>");
                            // Builds the quality code: P when the fifth is perfect, then M or m
                            // for a major or minor third. A perfect fifth with a minor third gives
                            // Pm; a fifth that is not perfect with a minor third gives only m.
                            string nature = "";
                            if (quinte.getnature == Intervalles.nature.quintejuste)
                            {
                                nature += "P";
                            }
                            if (tierce.getnature == Intervalles.nature.tiercemajeure)
                            {
                                nature += "M";
                            }
                            if (tierce.getnature == Intervalles.nature.tiercemineure)
                            {
                                nature += "m";
                            }
                            builder.AddContent(53, nature);
                            break;
                        }
                    case quoi.alteration:
                        // A star marks only the degrees whose chromatic value Notes.alteree
                        // reports as altered.
                        if (ng.estundegre && Notes.alteree(ng.note.GetChromatique))
                        {
                            builder.AddMarkupContent(54, "<span>*</span>");
                        }
                        break;
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Records the help word as Source so that popupclosehandler can find it, sets the popup
        /// body to a Helpview for the same topic, then asks the popup to show that topic.
        /// </summary>
        private void popupfillhandler(HelpWord hlp)
        {
            popupRef.Source = hlp;
            popupRef.ChildContent = builder =>
            {
                builder.OpenComponent<Helpview>(0);
                builder.AddAttribute(0, "helptopic", hlp.helptopic);
                builder.CloseComponent();
            };
            popupRef.Helpfortopic(hlp.helptopic);
        }
        /// <summary>
        /// Re-renders the help word that popupfillhandler recorded, so Source must hold a HelpWord
        /// by the time the popup closes.
        /// </summary>
        private void popupclosehandler()
        {
            ((HelpWord)popupRef.Source).statehaschanged();
        }

        /// <summary>
        /// Every cell gets a dark border, and four modes add an alert colour; for example,
        /// nomdebase gives "border border-dark alert-success ". All other modes keep only the
        /// border classes.
        /// </summary>
        private string cssclass(quoi q)
        {
            string res = "border border-dark";
            switch (q)
            {
                case (quoi.chiffreromain):
                    res += " alert-warning";
                    break;
                case quoi.nomdebase:
                    res += " alert-success ";
                    break;
                case quoi.nomhorsbase:
                    res += " alert-danger ";
                    break;
                case quoi.chiffreromainrelative:
                    res += " alert-dark ";
                    break;
            }
            return res;
        }
    }
}
