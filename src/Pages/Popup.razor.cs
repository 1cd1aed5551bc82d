/*
 * Toast-style panel that is shown or hidden by switching a Bootstrap class between d-block and
 * d-none; the markup itself always stays in place. Owners reach an instance directly, through the
 * list it registers on, and call Show or Helpfortopic. Those methods set the header and body text,
 * mark the panel visible and force a re-render. The close button clears the text, hides the panel
 * and reports back through CloseHandler. The body renders ChildContent first, followed by
 * BodyText.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Linq.Expressions;
using musique.Modeles;

namespace musique.Pages
{
    public class Popup : ComponentBase
    {
        [Parameter]
        public bool IsVisible { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }
        [Parameter]
        public EventCallback<bool> IsVisibleChanged { get; set; }

        [Parameter]
        public EventCallback<Popup> CloseHandler { get; set; }//routine de fermeture

        /// <summary>
        /// Backing store for Liste. It is the owner's own list object, not a copy, so additions
        /// here are visible to the owner.
        /// </summary>
        List<Popup>? _popuplist;
        [Parameter]
        public string? HeaderText { get; set; }

        [Parameter]
        public string? BodyText { get; set; }
        [Parameter]
        public Dictionary<string, string>? Infos { get; set; }

        [Parameter]
        public object? Source { get; set; }

        [Parameter]
        public List<Popup>? Liste
        {
            get
            {

                return _popuplist;

            }
            // Runs on every assignment of the parameter, at each render of the owner, and appends
            // this instance to the owner's list once. The owner therefore finds popups only after
            // they have received their parameters.
            set
            {
                _popuplist = value;
                if (!_popuplist.Contains( this ))
                    _popuplist.Add( this );

            }

        }

        [Parameter]
        public string finder { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // d-none hides the panel through CSS only, so the header, button and content stay in
            // the DOM while hidden.
            string visibilite = IsVisible ? "d-block" : "d-none";
            builder.OpenElement( 0, "div" );
            builder.AddAttribute( 1, "class", "toast-container p-3 alert-primary  " + visibilite + "  " );
            builder.AddAttribute( 2, "data-bs-autohide", "true" );
            builder.AddAttribute( 3, "data-bs-delay", "5000" );
            builder.OpenElement( 4, "div" );
            builder.AddAttribute( 5, "class", "toast show" );
            builder.AddAttribute( 6, "role", "alert" );
            builder.AddAttribute( 7, "aria-live", "assertive" );
            builder.AddAttribute( 8, "aria-atomic", "true" );
            builder.OpenElement( 9, "div" );
            builder.AddAttribute( 10, "class", "toast-header" );
            builder.OpenElement( 11, "strong" );
            builder.AddAttribute( 12, "class", "me-auto" );
            builder.AddContent( 13, HeaderText );
            builder.CloseElement();
            builder.AddMarkupContent( 14, "\r\n            " );
            builder.OpenElement( 15, "button" );
            builder.AddAttribute( 16, "type", "button" );
            builder.AddAttribute( 17, "class", "btn btn-close" );
            builder.AddAttribute( 18, "aria-label", "Close" );
            // Close is bound with this component as the receiver, so a click also re-renders the
            // popup.
            builder.AddAttribute( 19, "onclick", EventCallback.Factory.Create<MouseEventArgs>( this, Close ) );
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent( 20, "\r\n\r\n        " );
            builder.OpenElement( 21, "div" );
            builder.AddAttribute( 22, "class", "toast-body" );
            builder.AddContent( 23, ChildContent );
            builder.AddMarkupContent( 24, "\r\n                     \r\n           \r\n            " );
            builder.AddContent( 25, BodyText );
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The header defaults to a row of dots when the caller gives none.
        /// </summary>
        public void Show(string bodyText, string headerText = "........")
        {
            HeaderText = headerText;
            BodyText = bodyText;
            IsVisible = true;
            StateHasChanged();
        }
        /// <summary>
        /// The header is built from the topic keyword. The body text is emptied so leftover text
        /// from an earlier Show does not appear under the ChildContent.
        /// </summary>
        public void Helpfortopic(Helptopic helptopic)
        {
            HeaderText = "Aide pour " + helptopic.Keyword;
            BodyText = "";
            IsVisible = true;
            StateHasChanged();
            
        }
        /// <summary>
        /// The text is cleared and IsVisible is reset before CloseHandler runs, so the owner sees
        /// the popup already closed. The handler is started without awaiting it. ChildContent is
        /// left as it is and is simply hidden until replaced.
        /// </summary>
        private void Close()
        {
            HeaderText = string.Empty;
            BodyText = string.Empty;
            IsVisible = false;
            CloseHandler.InvokeAsync( this );
            StateHasChanged();
        }
    }
}
