/*
 * Holds one table cell: its width and height in cells, a title flag and its text; a new cell is 1
 * by 1, not a title, with empty text.
 */
using Microsoft.AspNetCore.Components;
using System.Linq.Expressions;

namespace musique.Modeles
{



    public class cellule 
    {

        public int largeur { get; set; }
        public int hauteur { get; set; }
        public bool istitre
        {
            get; set;
        }
        public string content
        {
            get; set;
        }

        public cellule()
        {
            
            largeur = 1;
            hauteur = 1;
            istitre = false;
            content = "";
        }
    }
}
