/*
 * Collects strings fluently: addstring appends and returns the same builder for chaining, and
 * liste exposes the live list, not a copy.
 */
namespace musique.Modeles
{
    public class Liststringbuilder
    {
        List<string> _list;
        public Liststringbuilder()
        {
            _list = new List<string>();
        }
        public Liststringbuilder addstring(string value)
        {
            _list.Add(value);
            return this;
        }

        public List<string> liste { get { return _list; } }
    }
}
