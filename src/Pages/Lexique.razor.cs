/*
 * Lists every help topic from the shared Helptopics store as a table row that pairs a clickable
 * HelpWord with its own Popup. Each Popup adds itself to popuplst when it receives the Liste
 * parameter, and it carries the topic keyword as finder. A click on a word searches that list for
 * the popup with the same key, gives it a Helpview body and shows it. Closing the popup calls back
 * into the originating word through Source, so the word becomes clickable again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;
using musique.Composants;
using musique.Modeles;

namespace musique.Pages
{
    [Route( "/lexique" )]
    public class Lexique : ComponentBase
    {
        List<Helptopic> htlist=new List<Helptopic>();
        List<Popup> popuplst = new List<Popup>();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent( 0, "<h3>Lexique</h3>\r\n" );
            builder.OpenElement( 1, "table" );
            foreach (var t in Helptopics.instance.liste)
            {
                builder.OpenElement( 2, "tr" );
                builder.OpenElement( 3, "td" );
                builder.OpenComponent<HelpWord>( 4 );
                builder.AddAttribute( 5, "Text", t.Lexiqueuppercase );
                builder.AddAttribute( 6, "Key", t.Keyword );
                builder.AddAttribute( 7, "Propagation", EventCallback.Factory.Create<HelpWord>( this, helpwordclicked ) );
                builder.AddAttribute( 8, "helptopic", t );
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent( 9, "\r\n             " );
                builder.OpenElement( 10, "td" );
                builder.OpenComponent<Popup>( 11 );
                builder.AddAttribute( 12, "CloseHandler", EventCallback.Factory.Create<Popup>( this, popupclosehandler ) );
                // Passing the shared list makes each Popup append itself in its Liste setter. This
                // is the only way helpwordclicked can reach the popups.
                builder.AddAttribute( 13, "Liste", popuplst );
                builder.AddAttribute( 14, "finder", t.Keyword );
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
        }

        /// <summary>
        /// Stops at the first popup whose finder equals the word's Key. If two topics share a
        /// keyword, the later ones are never filled.
        /// </summary>
        private void helpwordclicked(HelpWord hlp)
        {
            foreach (var p in this.popuplst)
            {
                if (p.finder == hlp.Key)
                {
                    // Source keeps the clicked word so popupclosehandler can reset that same
                    // HelpWord when the popup closes.
                    p.Source = hlp;
                    p.ChildContent = delegate (RenderTreeBuilder builder)
                    {
                                builder.OpenComponent<Helpview>(15);
                                builder.AddAttribute(16, "helptopic", hlp.helptopic);
                                builder.CloseComponent();
                    };
                    // Helpfortopic sets the header, empties BodyText and makes the popup visible,
                    // so the body shows only the Helpview assigned just above.
                    p.Helpfortopic( hlp.helptopic );

                    return;
                }
            }
        }
        /// <summary>
        /// Source is set only by helpwordclicked, so it holds the HelpWord that opened this popup.
        /// Resetting it clears that word's encours flag and redraws it as a link.
        /// </summary>
        private void popupclosehandler( Popup p )
        {
       ((HelpWord)p.Source).statehaschanged();
        }
    }
}
