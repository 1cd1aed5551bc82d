/*
 * Holds help topics: each Helptopic has a keyword, an optional lexicon label, definition lines and
 * a list of topic elements. Helptopics.SetInstance installs one shared list, sorts it by label and
 * moves each topic's definition lines to the front of its topic elements as Topictext entries,
 * leaving Definition empty. findkey looks topics up by keyword in that shared list, and jsonstring
 * serializes it with indentation.
 */
namespace musique.Modeles
{
 
    public class Helptopic
    {
        string _keyword;
        List<string> _columnlist;
        List<List<string>> _rows;
        List<string> _definition;
        List<List<cellule>> _cellules;
        TableauListe _tableauliste;
        List<Topicelement> _topicelements = new List<Topicelement>();

        public List<Topicelement> topicelements
        { 
            get{ 
                return _topicelements; 
            }
            set
            {
                _topicelements = value;
            }
        }

        public Helptopic addefinition(List<string> l)
        {
            _definition = l;
            return this;
        }

        public string Keyword 
        { 
            get 
            { 
                return _keyword; 
            } 
            set
            { 
                _keyword = value; 
            }
        }
        string _lexique;
        string _test;
        public string Test
        {
            get
            {
                if (string.IsNullOrEmpty(this._test))
                    return "";
                else return _test;
            }
            set
            {
                this._test = value;
            }
        }
        public string Lexique {
            get
            {
                // Falls back to the keyword when no label is set, so sorting and display still
                // have text.
                if (string.IsNullOrEmpty(this._lexique))
                    return this._keyword;
                else
                    return this._lexique;
           }
            set { this._lexique = value; }
        }
        public string Lexiqueuppercase
        {
            get
            {
                // Capitalizes the first character; an empty Lexique makes Substring(0, 1) throw.
                string s = this.Lexique.Substring(0, 1).ToUpper() + this.Lexique.Substring(1, this.Lexique.Length - 1);
                return s;
            }
        }

        public List<string> Definition { get { return _definition; } set { this._definition = value; } }

    }

    public class Helptopics
    {
        static Helptopics _instance;
        List<Helptopic> _liste;
        public static void SetInstance(List<Helptopic> lst)
        {
            _instance = new Helptopics();
            _instance._liste = lst;
            // Sorts the caller's list in place, since _liste refers to the same list;
            // string.Compare uses culture-sensitive ordering.
            lst.Sort((a, b) => string.Compare(a.Lexique, b.Lexique));
            foreach (Helptopic ht in lst)
            {
                if (ht.Definition != null)
                {
                    int j = 0;
                    foreach(string s in ht.Definition)
                    {
                        Topictext tt = new Topictext();
                        tt.valeur = s;
                        // Inserting at j keeps the definition lines in their order, ahead of any
                        // elements already present.
                        ht.topicelements.Insert(j, tt);
                        j++;
                    }
                }
                // Clearing empties the caller's list too, so running SetInstance again on the same
                // topics does not add the lines twice.
                ht.Definition?.Clear();
            }
        }

        public static Helptopics instance
        {
            get
            {
                return _instance;
            }
        }

        public List<Helptopic> HelptopicList { get { return _liste; } }

        /// <summary>
        /// Needs SetInstance first, since instance is otherwise null. An unknown key returns a new
        /// topic whose apology sits in Definition, not in topicelements, as it never passes through
        /// SetInstance.
        /// </summary>
        public static Helptopic findkey(string s)
        {
            foreach (Helptopic ht in instance._liste)
            {
                if (ht.Keyword == s)
                    return ht;
            }
            Helptopic ht1 = new Helptopic() {Keyword = s};
            ht1.addefinition(new Liststringbuilder().
                addstring("Désolé , il n'y a pas d'aide pour la clé : " + s).liste);
            return ht1;
        }

        public List<Helptopic> liste { get { return _liste; } }

        public string jsonstring {
            get
            {
                System.Text.Json.JsonSerializerOptions jo = new() { WriteIndented = true };
                string jsonString = 
                    System.Text.Json.JsonSerializer.Serialize(_instance._liste, jo);
                return jsonString == null ? "" : jsonString;
            }
        }

    }
}
