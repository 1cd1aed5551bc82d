/*
 * Models a table as rows of cells, where a cell may span several columns through its largeur, so a
 * row's width is the sum of its cells' spans. Tableau takes its width from its widest row and can
 * pad narrower rows with blank cells. Rows and cells are appended through AddTabRow and AddCell,
 * which return the new item for the caller to fill.
 */
using System.Text.Json.Serialization;

namespace musique.Modeles
{
    public class TabRow
    {
        public List<cellule> cellsinrow { get; set; } = new List<cellule>();

        public cellule AddCell()
        {
            cellule c = new cellule();
            cellsinrow.Add(c);
            return c;
        }
    }

    public class Tableau
    {
        public List<TabRow> rowlist { get; set; } = new List<TabRow>();

        public TabRow AddTabRow()
        {
            TabRow r = new TabRow();
            rowlist.Add(r);
            return r;
        }

        public bool containscell(cellule c)
        {
            foreach (TabRow r in rowlist)
            {
                if (r.cellsinrow.Contains(c))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sums the spans, so cells of largeur 1 and 2 make a row 3 wide.
        /// </summary>
        static int largeurligne(TabRow r)
        {
            int n = 0;
            foreach (cellule c in r.cellsinrow)
                n += c.largeur;
            return n;
        }

        /// <summary>
        /// The widest row, each cell counted by its span. Setting a larger value widens every
        /// narrower row with blank cells; a smaller one removes nothing.
        /// </summary>
        [JsonIgnore]
        public int maxcolcount
        {
            get
            {
                int max = 0;
                foreach (TabRow r in rowlist)
                    max = Math.Max(max, largeurligne(r));
                return max;
            }
            set
            {
                foreach (TabRow r in rowlist)
                {
                    // Adds one cell per missing column, counting up from the row's current width:
                    // a row 3 wide set to 5 gets two cells, and a row already 5 or wider gets
                    // none.
                    for (int i = largeurligne(r); i < value; i++)
                        r.AddCell().content = "\u00A0";
                }
            }
        }
    }

    /// <summary>
    /// Only Helptopic names it.
    /// </summary>
    public class TableauListe
    {
    }
}
