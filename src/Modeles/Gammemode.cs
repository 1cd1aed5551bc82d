/*
 * Declares three scale kinds, major, natural minor and harmonic minor, and sortgammename maps each
 * to a French label, returning "gamme inconnue" for any value outside the three, such as a cast
 * integer.
 */
namespace musique.Modeles
{
    public class gammemode
    {
        public enum sortegamme
        {
            majeure,  
            mineure_naturelle,
            mineure_harmonique
        }

        public static string sortgammename(sortegamme sg)
        {
            switch (sg)
            {
                case sortegamme.majeure:
                    return "gamme majeure";
                case sortegamme.mineure_harmonique:
                    return "gamme mineure harmonique";
                case sortegamme.mineure_naturelle:
                    return "gamme mineure naturelle";
                default:
                    return "gamme inconnue";
            }
        }

    }
}
