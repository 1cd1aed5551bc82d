/*
 * Glossary term that renders its text with a "?" marker and a click handler, then switches to
 * plain text while its help is open. A click sets encours and sends the component itself through
 * Propagation. The owner must later call statehaschanged to restore the clickable form.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using musique.Modeles;

namespace musique.Composants
{
    public class HelpWord : ComponentBase
    {
        /// <summary>
        /// True from a click until statehaschanged runs. While it is set, no onclick is rendered,
        /// so repeated clicks cannot reopen the help.
        /// </summary>
        private bool encours=false;
        /// <summary>
        /// text d'affichage
        /// </summary>
        [Parameter]
        public string Text { get; set; }
        /// <summary>
        /// pour repérer le terme dans la liste
        /// </summary>
        [Parameter]
        public string Key { get; set; }
        [Parameter]
        public Helptopic helptopic { get; set; }
        /// <summary>
        /// routine de retour de clic
        /// </summary>
        [Parameter]
        public EventCallback<HelpWord> Propagation { get; set; }

        /// <summary>
        /// The two branches use different sequence numbers, so Blazor treats the plain span and the
        /// clickable span as distinct elements when it switches between them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (encours)
            {
                builder.OpenElement( 0, "span" );
                builder.AddContent( 1, Text );
                builder.CloseElement();
                return;
            }
            builder.OpenElement( 2, "span" );
            builder.AddAttribute( 3, "class", "alert-primary" );
            builder.AddAttribute( 4, "onclick", EventCallback.Factory.Create<MouseEventArgs>( this, propager ) );
            builder.AddContent( 5, Text );
            builder.AddContent( 6, " ?  " );
            builder.CloseElement();
        }

        /// <summary>
        /// Called by the owner when the popup closes. It clears the flag and requests a render so
        /// the link reappears.
        /// </summary>
        public void statehaschanged()
        {
            this.encours = false;
            StateHasChanged();
        }
        /// <summary>
        /// The click callback was created with this component as the receiver, so Blazor re-renders
        /// it after this method and the plain span replaces the link.
        /// </summary>
        private void propager()
        {
            this.encours = true;
            Propagation.InvokeAsync( this );

        }
    }
}
