/*
 * Plain row types that hold only public get/set properties; given a list of them,
 * MyDataGridView.InitColumns adds one text column per property, named and headed by the property
 * name, and then binds the list.
 */
namespace Wellavik.Data.Entity.GridView
{
    public class AuszeichnunglimiteView
    {
        public int AuszeichnungId { get; set; }
        public string AuszeichnungName { get; set; }
        public string AuszeichnungNameKurz { get; set; }
        public int KategorieId { get; set; }
        public int Resultat { get; set; }
    }

    /// <summary>
    /// Zeile der Schützenlisten: der Schütze mit dem Namen seines Vereins.
    /// </summary>
    public class VereinSchützeView
    {
        public int SchützeId { get; set; }
        public string Name { get; set; }
        public string Vorname { get; set; }
        public string VereinName { get; set; }
    }
}
