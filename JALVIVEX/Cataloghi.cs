/*
 * Declares a catalog element whose properties carry database names through DbClass and DbProperty
 * attributes, plus an empty Cataloghi class that has only a constructor. A new ElementoCatalogo
 * starts with zero numbers and empty strings. Its text form is its description, so a list that
 * shows the object shows that text.
 */
namespace JALVIVEX
{
    class Cataloghi
    {
        public Cataloghi()
        {
        }
    }

    [DbClass("Catalogo")]
    public class ElementoCatalogo
    {

        private int _codiceCatalogo;
        [DbProperty("CodiceCatalogo")]
        public int CodiceCatalogo
        {
            get { return _codiceCatalogo; }
            set { _codiceCatalogo = value; }
        }


        private int _id;
        /// <summary>
        /// ID is the only property flagged as primary key, and the only one with ToWrite set to
        /// false.
        /// </summary>
        [DbProperty("ID", IsPrimaryKey = true, ToWrite = false)]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _descrizione;
        [DbProperty("Descrizione")]
        public string Descrizione
        {
            get { return _descrizione; }
            set { _descrizione = value; }
        }

        private string _codiceUtente;
        [DbProperty("CodiceUtente")]
        public string CodiceUtente
        {
            get { return _codiceUtente; }
            set { _codiceUtente = value; }
        }


        private int _idPadre;
        [DbProperty("IdPadre")]
        public int IdPadre
        {
            get { return _idPadre; }
            set { _idPadre = value; }
        }



        public ElementoCatalogo()
        {
            _codiceCatalogo = 0;
            _id = 0;
            _descrizione = "";
            _codiceUtente = "";
            _idPadre = 0;
        }
        public override string ToString()
        {
            return _descrizione;
        }
    }


}
