/*
 * Maps a Squadra row to its database-assigned ID and its name; CaricaCampionato keys each season's
 * teams by that ID.
 */
using JALVIVEX;

namespace CalcioWinner_DL
{
    [DbClass("Squadra")]
    public class Squadra : ORMObject
    {
        private int _id;
        [DbProperty("ID", IsPrimaryKey = true, ToWrite = false)]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _nome = "";
        [DbProperty("Nome")]
        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
    }
}
