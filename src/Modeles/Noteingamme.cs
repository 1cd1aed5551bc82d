/*
 * Pairs a chromatic note with its Ingamme placement in a scale; estundegre and info forward that
 * placement so Gamme can test or read degrees without unpacking it.
 */
namespace musique.Modeles
{
    public class Noteingamme
    {
        Notes notes;
        Ingamme ingamme;
        public Noteingamme(Notes thisnote,Ingamme thisingamme)
        {
            this.notes = thisnote;
            this.ingamme = thisingamme;
        }

        public Notes note {
            get
            {
                return notes;
            }
        }

        public bool estundegre
        {
            get
            {
               return ingamme.isadegree;
            }
        }

        public Noteingamme tierce
        {
            get
            {
                return this;
            }
        }

        public Ingamme info
        {
            get
            {
                return ingamme;
            }
        }
    }
}
