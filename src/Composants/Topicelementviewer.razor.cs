/*
 * Chooses the viewer for one topic element by its runtime type and passes the element and
 * modecreation on to it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;

using musique.Modeles;
namespace musique.Composants
{
    public class Topicelementviewer : ComponentBase
    {



        [Parameter]
        public Topicelement topicelement { get; set; }
        [Parameter]
        public List<Topicelement> topicelements { get; set; }
        [Parameter]
        public bool modecreation { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // GetType equality, unlike is, means subclasses of these types match neither branch;
            // an element of any other type renders nothing.
            if (topicelement.GetType() == typeof(Topictableaumode) || topicelement.GetType() == typeof(Topictableau))
            {
                builder.OpenComponent<Topictableaumodeviewer>(0);
                builder.AddAttribute(1, "topicelement", topicelement);
                builder.AddAttribute(2, "modecreation", modecreation);
                builder.CloseComponent();
            }
            if (topicelement.GetType() == typeof(Topictext))
            {
                builder.OpenComponent<Topictextviewer>(3);
                builder.AddAttribute(4, "topicelement", topicelement);
                builder.AddAttribute(5, "modecreation", modecreation);
                builder.CloseComponent();
            }
        }
    }
}
