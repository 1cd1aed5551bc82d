/*
 * Maps a scale degree from 1 to 7 to its Roman numeral, in upper case or in lower case.
 */
namespace musique.Modeles
{
    public class ChiffreRomain
    {
        static public string name(int i)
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
            }
            // Any number outside 1 to 7, including 0 and negatives, gives an empty string rather
            // than an error.
            return "";
        }
        static public string minusculname(int i)
        {
            switch (i)
            {
                case 1:
                    return "i";
                case 2:
                    return "ii";
                case 3:
                    return "iii";
                case 4:
                    return "iv";
                case 5:
                    return "v";
                case 6:
                    return "vi";
                case 7:
                    return "vii";
            }
            // Same range rule as name: outside 1 to 7 the result is empty.
            return "";
        }

    }

}
