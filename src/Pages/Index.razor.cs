/*
 * Renders the root page's title, greeting and survey prompt, and on initialisation downloads the
 * help-topic array from a JSON data file through the injected HttpClient. The result goes into the
 * shared Helptopics store, which the glossary page reads when it renders. A null response stores
 * an empty list instead.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using musique.Modeles;
using musique.Shared;
using System.Linq;

namespace musique.Pages
{
    [Route( "/" )]
    public class Index : ComponentBase
    {
        [Inject]
        private IJSRuntime JS { get; set; }
        [Inject]
        private HttpClient http { get; set; }
        private Helptopic[]? topiclst;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>( 0 );
            builder.AddAttribute( 1, "ChildContent", (RenderFragment)(titre => titre.AddContent( 2, "Index" )) );
            builder.CloseComponent();
            builder.AddMarkupContent( 3, "\r\n\r\n" );
            builder.AddMarkupContent( 4, "<h1>Hello, world!</h1>\r\n\r\nWelcome to your new app.\r\n\r\n" );
            builder.OpenComponent<SurveyPrompt>( 5 );
            builder.AddAttribute( 6, "Title", "How is Blazor working for you?" );
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            // GetFromJsonAsync throws on a non-success status or malformed JSON. It yields null
            // only when the body is a JSON null.
            topiclst = await http.GetFromJsonAsync<Helptopic[]>( "sample-data/musicelementhelp1.json" );

            // The store is always given a list, never null, so readers can enumerate it without
            // checking.
            if (topiclst != null) Helptopics.SetInstance( topiclst.ToList() );
            else Helptopics.SetInstance( new List<Helptopic>() );
        }
    }
}
