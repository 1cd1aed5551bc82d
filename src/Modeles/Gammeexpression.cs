/*
 * Spells each target note relative to the base note at the same position: the constructor finds
 * the semitone gap, turns it into sharps or flats on the base note, and stores one NoteAlteree per
 * position while counting sharps, flats and their total. The other members read that list, for the
 * tonic, for the altered notes only, or for a comparison by name with another Gammeexpression.
 */
namespace musique.Modeles
{
    public class Gammeexpression
    {
        public List<Chromatiqueinfo> baseexpression { get; set; }
        public List<Chromatiqueinfo> notesaexprimer { get; set; }
        int _alterationscount = 0;
        int _diesecount = 0;
        int _bemolcount = 0;
        public int alterationscount{get {return _alterationscount;}}
        /// <summary>
        /// Sharps then flats, comma-separated: 2 sharps and 1 flat give "2#,1b"; none gives an
        /// empty string.
        /// </summary>
        public string alterationinfo
        {
            get
            {
                string s = "";
                if (_diesecount != 0)
                    s = _diesecount.ToString() + "#";
                if (_bemolcount != 0)
                {
                    if (s != "")
                        s += ",";
                    s += _bemolcount.ToString() + "b";
                }
                return s;
            }
        }
        public NoteAlteree tonique { get { return _noteslst[0]; } }
        List<NoteAlteree> _noteslst = new List<NoteAlteree>();
        string _alterationtype = "";
        /// <summary>
        /// Reads notesaexprimer at each index of baseexpression, so it must be at least as long; an
        /// empty baseexpression makes tonique throw.
        /// </summary>
        public Gammeexpression(List<Chromatiqueinfo> baseexpression,List<Chromatiqueinfo> notesaexprimer)
        {
            this.baseexpression = baseexpression;
            this.notesaexprimer = notesaexprimer;
            for(int i = 0;i < baseexpression.Count;i++)
            {
                int j = ((int)notesaexprimer[i].chromatique - (int)baseexpression[i].chromatique);
                // Gaps wrap into -6..6: a gap of 11 becomes -1, one flat; a gap of 1 is one sharp;
                // a gap of 0 takes the else branch and adds an unaltered note.
                if (j > 6)
                    j -= 12;
                if (j < -6)
                    j += 12;
                if(j < 0)
                {
                    int nr = 0;
                    while(j < 0)
                    {
                        nr++;
                        _bemolcount++;
                        j++;
                        _alterationscount++;
                    }
                    _noteslst.Add(new NoteAlteree(baseexpression[i].chromatique, 0, nr));
                }
                else
                {
                    int nr = 0;
                    while(j > 0)
                    {
                        nr++;
                        _diesecount++;
                        j--;
                        _alterationscount++;
                    }
                    _noteslst.Add(new NoteAlteree(baseexpression[i].chromatique,nr,0));
                }
            }
        }

        public List<NoteAlteree> alterreesuniquement
        {
            get
            {
                List<NoteAlteree> rt = new List<NoteAlteree>();
                foreach(NoteAlteree n in _noteslst)
                {
                    if (n.nbbemol != 0 | n.nbdiese != 0)
                        rt.Add(n);
                }
                return rt;
            }
        }

        public List<NoteAlteree> noteslst { get { return _noteslst; } }

        /// <summary>
        /// Returns names of this scale's notes absent from autregamme; contientnotealteree matches
        /// by name, so two notes with the same base and accidentals count as equal.
        /// </summary>
        public List<string> deltaalterations(Gammeexpression autregamme)
        {
            List<string> rt = new List<string>();
            foreach(NoteAlteree na in _noteslst)
            {
                if(!autregamme.contientnotealteree(na))
                    rt.Add(na.name);
            }
            return rt;
        }

        public bool contientnotealteree(NoteAlteree quelle)
        {
            foreach(NoteAlteree na in _noteslst)
            {
                if (string.Compare(quelle.name, na.name) == 0)
                    return true;
            }
            return false;
        }
    }
 }
