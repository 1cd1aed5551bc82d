/*
 * Displays one help topic: each definition line as a paragraph, then a table with one row per
 * topic element, drawn by Topicelementviewer and optionally numbered. Clicking a row forwards that
 * element through onselecttopicelement, but only when the parent supplied a handler. Until
 * helptopic is set, only a waiting message is shown.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using musique.Modeles;

namespace musique.Composants
{                                         
    public class Helpview : ComponentBase
    {
        [Parameter]
        public Helptopic? helptopic { get; set; }

        [Parameter]
        public bool avecindicateur { get; set; }

        [Parameter]
        public EventCallback<Topicelement> onselecttopicelement { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (helptopic != null)
            {
                if (helptopic.Definition != null)
                {
                    foreach (string ligne in helptopic.Definition)
                    {
                        builder.OpenElement( 0, "p" );
                        builder.AddContent( 1, ligne );
                        builder.CloseElement();
                    }
                }
                builder.OpenElement( 2, "table" );
                builder.AddAttribute( 3, "class" );
                builder.AddMarkupContent( 4, "<thead></thead>\r\n    " );
                builder.OpenElement( 5, "tbody" );
                if (helptopic.topicelements != null)
                {
                    // The counter is incremented before it is shown, so row numbers start at 1.
                    int compteur = 0;
                    foreach (var te in helptopic.topicelements)
                    {
                        compteur++;
                        builder.OpenElement( 28, "tr" );
                        // The foreach variable is scoped to each iteration in C#, so each row's
                        // lambda passes its own element.
                        builder.AddAttribute( 29, "onclick", EventCallback.Factory.Create<MouseEventArgs>( this, () => elementclicked( te ) ) );
                        // The number column appears only when avecindicateur is true. Otherwise
                        // each row has a single cell.
                        if (avecindicateur)
                        {
                            builder.OpenElement( 30, "td" );
                            builder.AddContent( 31, compteur );
                            builder.CloseElement();
                        }
                        builder.OpenElement( 32, "td" );
                        builder.OpenComponent<Topicelementviewer>( 33 );
                        builder.AddAttribute( 34, "topicelement", te );
                        builder.AddAttribute( 35, "topicelements", helptopic.topicelements );
                        builder.CloseComponent();
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                }
                builder.CloseElement();
                builder.CloseElement();
                // Returning here keeps the waiting message out of a rendered topic.
                return;
            }
            builder.AddMarkupContent( 36, "<p>en attente</p>" );
        }

        protected override async Task OnInitializedAsync()
        {
            StateHasChanged();
        }
        private void selecttonique( TableauMode tab, NoteAlteree na)
        {
            tab.setexemple( na );
        }
        /// <summary>
        /// Without a bound handler, clicking a row does nothing. Lexique's Helpview, for example,
        /// binds none.
        /// </summary>
        private void elementclicked(Topicelement t)
        {
            if (this.onselecttopicelement.HasDelegate)
            {
                this.onselecttopicelement.InvokeAsync( t );
            }
        }
    }
}
