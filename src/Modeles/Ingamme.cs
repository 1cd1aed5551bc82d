/*
 * Records where a chromatic note sits in a scale: its index in the octave, whether it is a degree,
 * and its degree number, which is 0 for non-degrees and shows as an empty numeral.
 */
namespace musique.Modeles
{
    public class Ingamme
    {
        int _index = 0;
        int _degre;
        bool _isadegree = false;
        int _nextingamme = 0;
        int _intchiffreromain;

        /// <summary>
        /// Only 1 to 7 have numerals; every other value, including 0, yields an empty string.
        /// </summary>
        public static string romain(int i)
        {
            switch (i)
            {
                case 1:
                    return "I";
                case 2:
                    return "II";
                case 3:
                    return "III";
                case 4:
                    return "IV";
                case 5:
                    return "V";
                case 6:
                    return "VI";
                case 7:
                    return "VII";
                default:
                    return "";
            }
        }
        public Ingamme(int index,bool isadegree,int chiffreromain)
        {
            this._index = index;
            this._isadegree = isadegree;
            this._intchiffreromain = chiffreromain;
            this._nextingamme = 0;
        }
        public int Index { get { return _index; } }
        public bool isadegree 
        { 
            get 
            { 
                return _isadegree; 
            } 
        }

        public string ChiffreRomain
        {
            get
            {
                return romain(_intchiffreromain);
            }
        }

        public int degre 
        { 
            get 
            { 
                return _intchiffreromain; 
            } 
        }

        public string ChiffreRomaindecale(int ecart)
        {
            int j = _intchiffreromain; //1
            --j; // 0
            // Adds ecart plus one and wraps within 1..7: degree 1 with ecart 2 gives (7 + 0 + 2 +
            // 1) % 7 = 3, then 4, and degree 7 with ecart 0 gives (7 + 6 + 1) % 7 = 0, then 1.
            j = (7 + j + ecart +1) % 7;
            ++j;
            if (j > 7)
                j = 1;
            return musique.Modeles.ChiffreRomain.name(j);
        }

        public int NextInGamme
        {
            get
            {
                return _nextingamme;
            }
            set
            {
                this._nextingamme = value;
            }
        }
    }
}
