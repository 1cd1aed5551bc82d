using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using musique.Modeles;

namespace musique.Composants
{
    public partial class Topictextviewer :Topicelementviewer
    {
    }
}
