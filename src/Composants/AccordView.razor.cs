/*
 * Builds the harmonisation table for a seven-note scale, with one column per degree. The rows show
 * the root, third, fifth and seventh note names, their interval labels, a chord symbol and a Roman
 * numeral, followed by a footer of degree numerals. Chord tones come from stacking thirds inside
 * the scale with index arithmetic modulo seven. Chord quality is read from the interval labels
 * NoteAlteree.intervalle returns: "b3", "b7" and "b5". Nothing is drawn when the scale is null or
 * empty.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using musique.Modeles;

namespace musique.Composants
{
    public class AccordView : ComponentBase
    {
        [Parameter]
        public List<NoteAlteree>? currentgamme { get; set; }
        [Parameter]
        public gammemode.sortegamme naturegamme { get; set; }

        /// <summary>
        /// Declared in the reverse of display order, because the rendering loop inserts each value
        /// at the front of its row list.
        /// </summary>
        enum typeligne
        {
             note, tierce,quinte, septieme  ,accordunisson ,accordtierce, accordquinte,accordseptieme, accorddegre, accordromain
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            
            // This checks only for at least one note, but the column loop reads indexes 0 to 6, so
            // the list must hold seven notes.
            if (currentgamme != null && currentgamme.Count > 0)
            {
                builder.OpenElement( 0, "h3" );
                builder.AddMarkupContent( 1, "tonalité de " );
                builder.AddContent( 2, currentgamme[0].name );
                builder.CloseElement();
                builder.AddMarkupContent( 3, "\r\n        " );
                builder.OpenElement( 4, "h3" );
                builder.AddContent( 5, gammemode.sortgammename( naturegamme ) );
                builder.CloseElement();
                builder.OpenElement( 6, "table" );
                builder.AddAttribute( 7, "class", "table-bordered border-2 " );
                builder.AddMarkupContent( 8, "<caption class=\"alert-primary\">Harmonisation de la gamme</caption>" );
                var lstlignes=new List<typeligne>();
                foreach (var v in Enum.GetValues(typeof(typeligne )))
                {
                   // Inserting at index 0 reverses the enum. The rows then run from top to bottom:
                   // Roman numeral, chord symbol, seventh, fifth, third and unison intervals, then
                   // seventh, fifth, third and root notes.
                   lstlignes.Insert( 0, (typeligne)v );
                }

                foreach (var v in lstlignes)
                {
                    builder.OpenElement( 9, "tr" );

                    for (int i = 0; i < 7; i++)
                    {
                        string s = "";
                        string style = "";
                        // With j = i - 1, (j+3)%7, (j+5)%7 and (j+7)%7 equal (i+2)%7, (i+4)%7 and
                        // (i+6)%7, the scale steps a third, fifth and seventh above degree i. For
                        // example, i = 4 gives indexes 6, 1 and 3. Since j is never below -1,
                        // every sum stays non-negative.
                        int j = i - 1;
                        switch (v)
                        {
                            case typeligne.note:
                                s = currentgamme[i].name;
                                style = "note";
                                break;
                            case typeligne.tierce:
                                s = currentgamme[(j + 3) % 7].name;
                                style = "tierce";
                                break;
                            case typeligne.quinte:
                                s= currentgamme[(j+5)% 7].name;
                                style = "quinte";
                                break;
                            case typeligne.septieme:
                                s = currentgamme[(j + 7) % 7].name;
                                style = "septième";
                                break;
                            case typeligne.accordtierce:
                                s= NoteAlteree.intervalle( currentgamme[i], currentgamme[(j + 3)%7] ).Notationaccord;
                                style = "3";
                                break;
                            case typeligne.accordquinte:
                                s  = NoteAlteree.intervalle( currentgamme[i], currentgamme[(j + 5)%7] ).Notationaccord;
                                style = "5"       ;
                                break;
                            case typeligne.accordseptieme:
                                s  = NoteAlteree.intervalle( currentgamme[i], currentgamme[(j + 7)%7] ).Notationaccord;
                                style= "7";

                                break;
                            case typeligne.accordunisson:
                                s= "1";
                                style = "1";
                                break;
                            // Builds the symbol from anglosaxonname. It adds "m" when the third is
                            // "b3", "7" when the seventh is "b7", and "maj7" for any other
                            // seventh, then appends "(5b)" when the fifth is "b5". A chord with
                            // all three flat intervals on a root named B therefore reads
                            // "Bm7(5b)".
                            case typeligne.accorddegre:
                                s= NoteAlteree.intervalle( currentgamme[i], currentgamme[(j + 3)%7] ).Notationaccord;
                                if (s == "b3")
                                {
                                    // accord mineur
                                    s = currentgamme[i].anglosaxonname + "m";

                                }
                                else
                                {
                                    s = currentgamme[i].anglosaxonname;
                                }
                                if (NoteAlteree.intervalle( currentgamme[i], currentgamme[(j + 7)%7] ).Notationaccord == "b7")
                                {
                                    s = s + "7";
                                }
                                else
                                {
                                    s = s + "maj7";
                               }
                                if (NoteAlteree.intervalle( currentgamme[i], currentgamme[(j + 5)%7] ).Notationaccord == "b5")
                                {
                                    s = s + "(5b)";

                                }
                                // An empty style leaves this row's header cell blank. The
                                // Roman-numeral row, which never sets style, is blank for the same
                                // reason.
                                style = ""              ;
                                break;
                            // A minor third ("b3") selects the lower-case numeral, and any other
                            // third the upper-case one. i + 1 turns the zero-based column into
                            // degree 1 to 7.
                            case typeligne.accordromain:
                               s = NoteAlteree.intervalle( currentgamme[i], currentgamme[(j + 3)%7] ).Notationaccord;
                                if (s == "b3")
                                {
                                    // tonalité mineure
                                    s = ChiffreRomain.minusculname( i + 1 );

                                }
                                else
                                {
                                    s = ChiffreRomain.name( i + 1 );

                                }
                                break;
                        }
                        // The header cell is emitted only before the first column, so each row's
                        // label is the style computed for degree one.
                        if (i == 0)
                        {
                            builder.OpenElement( 10, "th" );
                            builder.AddAttribute( 11, "class", "border-2 border-dark" );
                            builder.AddContent( 12, style );
                            builder.CloseElement();
                        }
                        builder.OpenElement( 13, "td" );
                        builder.AddAttribute( 14, "class", "border-2 border-dark" );
                        builder.AddContent( 15, s );
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                // The footer always uses upper-case numerals 1 to 7, whatever the chord quality
                // shown above it.
                builder.OpenElement( 16, "tr" );
                builder.AddAttribute( 17, "class", "border-2" );
                builder.AddMarkupContent( 18, "<th>degré</th>" );
                for (int i = 1; i < 8; i++)
                {
                    builder.OpenElement( 19, "th" );
                    builder.AddAttribute( 20, "class", "border-2" );
                    builder.AddContent( 21, ChiffreRomain.name(i) );
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }
        }
    }
}
