using System.Text.Json.Serialization;

namespace musique.Modeles
{
    /// <summary>
    /// One element of a help topic. The kind is written with the element, so a saved help file
    /// reads back with its texts, tables and mode tables.
    /// </summary>
    [JsonPolymorphic]
    [JsonDerivedType(typeof(Topictext), "texte")]
    [JsonDerivedType(typeof(Topictableau), "tableau")]
    [JsonDerivedType(typeof(Topictableaumode), "tableaumode")]
    public class Topicelement
    {
        /// <summary>
        /// Selection in the help editor; not saved.
        /// </summary>
        [JsonIgnore]
        public bool isselected { get; set; }
    }

    public class Topictext : Topicelement
    {
        public string valeur { get; set; }
    }

    public class Topictableau : Topicelement
    {
        public Tableau tableau { get; set; }
    }

    public class Topictableaumode : Topicelement
    {
        public TableauMode tableaumode { get; set; }
    }
}
