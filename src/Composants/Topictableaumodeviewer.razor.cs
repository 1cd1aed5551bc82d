/*
 * Edits a table topic in place: findtableau takes the table out of the current topic element,
 * clicks go through selectcell, and the other helpers change that table's rows and cells. They
 * share tableau and selectedcell, so findtableau must run before any editing, and the width and
 * content accessors need a selected cell.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using musique.Modeles;

namespace musique.Composants
{
    public partial class Topictableaumodeviewer : Topicelementviewer
    {
        string blanc = "\u00A0";
        void findtableau()
        {
            // The types are compared exactly, so a derived type matches neither branch and tableau
            // keeps its earlier value.
            if (topicelement.GetType() == typeof(Topictableau))
            {
                tableau = ((Topictableau)topicelement).tableau;
            }
            if (topicelement.GetType() == typeof(Topictableaumode))
            {
                tableau = ((Topictableaumode)topicelement).tableaumode;
            }
            // The viewer is reused when another table is chosen: a cell of the table shown before
            // is no longer selected.
            if (tableau != null && !tableau.containscell(selectedcell))
                selectedcell = null;
        }
        private int selectedcelllargeur
        {
            get =>
                selectedcell.largeur;
            set
            {
                // A value of 0 is ignored; any other width becomes a difference, e.g. width 1 set
                // to 3 calls colspanplus(2).
                if (value != 0)
                {
                    int diff = value - selectedcell.largeur;
                    colspanplus(diff);
                }

            }
        }
        /// <summary>
        /// Widening by n adds n "*" cells to every other row; narrowing adds |n| cells to the
        /// selected cell's own row. E.g. width 3 with n = -2 pads that row by two cells and leaves
        /// width 1.
        /// </summary>
        private void colspanplus(int n)
        {
            foreach (var row in tableau.rowlist)
            {
                if (row.cellsinrow.Contains(selectedcell))
                {
                    if (n < 0)
                    {
                        // Runs from n up to 0 exclusive, so it adds |n| cells: n = -1 adds one
                        // cell.
                        for (int i = n; i < 0; i++)
                        {
                            var cell = row.AddCell();
                            cell.content = "*";
                        }
                    }
                }
                else
                {
                    if (n > 0)
                    {
                        for (int i = 1; i <= n; i++)
                        {
                            var cell = row.AddCell();
                            cell.content = "*";
                        }
                    }
                }
            }
            selectedcell.largeur = selectedcell.largeur + n;
        }
        private void ajoutercolonne()
        {
            foreach (var row in tableau.rowlist)
            {
                var cell = row.AddCell();
                cell.content = blanc;
            }
        }

        private void ajouterligne()
        {
            // Read before the row is appended; that many blank cells fill the new row, and none
            // when it is 0.
            int maxcolcount = tableau.maxcolcount;
            var row = tableau.AddTabRow();



            for (int i = 1; i <= maxcolcount; i++)
            {
                var cell = row.AddCell();
                cell.content = blanc;
            }
        }
        Tableau tableau { get; set; }


        cellule selectedcell { get; set; }
        bool selectedcellmodeedition { get; set; }
        /// <summary>
        /// Another cell of the table gets selected; the selected one is released unless edit mode
        /// is on. Cells not in the table, or no table at all, change nothing.
        /// </summary>
        private void selectcell(cellule cell)
        {
            if (tableau != null)
            {
                if (tableau.containscell(cell))
                {
                    if (cell != selectedcell)
                    {
                        selectedcell = cell;
                    }
                    else
                    {
                        if (!selectedcellmodeedition)
                            selectedcell = null;
                    }
                    // else do notthing 
                }
            }
        }
        private string selectedcellcontent
        {
            get => selectedcell.content;
            set
            {
                selectedcell.content = value;
                // Leaving edit mode lets the next click on this cell deselect it.
                selectedcellmodeedition = false;
            }
        }
        void selecttonique(TableauMode tab, NoteAlteree na)
        {
            ((TableauMode)tableau).setexemple(na);

        }
    }
}
