/*
 * Renders a two-column table of interval names. It has a title row, the column headings "étendue"
 * and "dit(e)", a blank separator row, then one row per dictionary entry with the key as the span
 * and the value as its name. Rows follow the dictionary's enumeration order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;

namespace musique.Composants;

public class Intervalledef : ComponentBase
{
    [Parameter]
    public Dictionary<string, string> dict { get; set; }
    [Parameter]
    public int degres { get; set; }
    [Parameter]
    public bool accord { get; set; }
    [Parameter]
    public string Info { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement( 0, "table" );
        builder.OpenElement( 1, "thead" );
        builder.OpenElement( 2, "tr" );
        builder.OpenElement( 3, "th" );
        builder.AddAttribute( 4, "colspan", "2" );
        string titre = "";
        // degres 0 means the caller supplies the title through Info. Any other value describes a
        // span of that many successive degrees; for example, 3 gives "…ensemble de 3 degrés
        // successifs".
        if (degres == 0)
        {
            titre = Info;
        }
        else
        {
            titre = "intervalle entre les deux notes extrêmes d'un ensemble de " + degres.ToString() + " degrés successifs";
        }
        builder.AddContent( 5, titre );
        builder.AddMarkupContent( 6, "\r\n                                    <hr>" );
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent( 7, "\r\n                            " );
        builder.AddMarkupContent( 8, "<tr><th>\r\n                                    étendue\r\n                                </th>\r\n                                <th>\r\n                                    dit(e)\r\n                                </th></tr>" );
        builder.CloseElement();
        builder.AddMarkupContent( 9, "\r\n                        " );
        builder.AddMarkupContent( 10, "<tr><td colspan=\"2\"></td></tr>" );
        // With a null dictionary, only the title and heading rows are rendered.
        if (dict != null)
        {
            foreach (var paire in dict)
            {
                builder.OpenElement( 11, "tr" );
                builder.OpenElement( 12, "td" );
                builder.AddContent( 13, paire.Key );
                builder.CloseElement();
                builder.AddMarkupContent( 14, "\r\n                                    " );
                builder.OpenElement( 15, "td" );
                builder.AddContent( 16, paire.Value );
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        // Closes the table. The entry rows sit directly under it after the thead, with no tbody
        // element.
        builder.CloseElement();
    }
}
