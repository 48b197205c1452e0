using System.Collections.Generic;
using JALVIVEX;

namespace CalcioWinner_DL
{
    /// <summary>
    /// One season of a league. Its rounds and teams are filled by DLManager.CaricaCampionato.
    /// </summary>
    [DbClass("Campionato")]
    public class Campionato : ORMObject
    {
        private int _id;
        [DbProperty("ID", IsPrimaryKey = true, ToWrite = false)]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private Lega _lega;
        [DbProperty("Lega")]
        public Lega Lega
        {
            get { return _lega; }
            set { _lega = value; }
        }

        private string _stagione = "";
        [DbProperty("Stagione")]
        public string Stagione
        {
            get { return _stagione; }
            set { _stagione = value; }
        }

        private Dictionary<int, GiornataCampionato> _giornate = new Dictionary<int, GiornataCampionato>();
        /// <summary>
        /// The rounds by their number.
        /// </summary>
        public Dictionary<int, GiornataCampionato> Giornate
        {
            get { return _giornate; }
        }

        private Dictionary<int, Squadra> _squadre = new Dictionary<int, Squadra>();
        /// <summary>
        /// The teams that play in the season, by their ID.
        /// </summary>
        internal Dictionary<int, Squadra> Squadre
        {
            get { return _squadre; }
        }

        /// <summary>
        /// Null when the season has no such round.
        /// </summary>
        public GiornataCampionato GetGiornata(int numero)
        {
            GiornataCampionato ret = null;
            _giornate.TryGetValue(numero, out ret);
            return ret;
        }

        public Squadra GetSquadra(int id)
        {
            Squadra ret = null;
            _squadre.TryGetValue(id, out ret);
            return ret;
        }

        public override string ToString()
        {
            return _stagione;
        }
    }
}
