/*
 * Maps one row of the Incontro table: each property names the column it is read from and written
 * to. ID is the key the database assigns, so it is not written on insert. A match links to its
 * season by IdCampionato and to its two Squadra rows by their IDs.
 */
using JALVIVEX;

namespace CalcioWinner_DL
{
    /// <summary>
    /// One match of a season's round. Equals is not overridden: the form keys its rows by the
    /// object itself.
    /// </summary>
    [DbClass("Incontro")]
    public class IncontroCampionato : ORMObject
    {
        private int _id;
        [DbProperty("ID", IsPrimaryKey = true, ToWrite = false)]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _idCampionato;
        [DbProperty("IdCampionato")]
        public int IdCampionato
        {
            get { return _idCampionato; }
            set { _idCampionato = value; }
        }

        /// <summary>
        /// The round number that CaricaCampionato groups matches by.
        /// </summary>
        private int _numeroGiornata;
        [DbProperty("NumeroGiornata")]
        public int NumeroGiornata
        {
            get { return _numeroGiornata; }
            set { _numeroGiornata = value; }
        }

        private int _idSquadraCasa;
        [DbProperty("IdSquadraCasa")]
        public int IdSquadraCasa
        {
            get { return _idSquadraCasa; }
            set { _idSquadraCasa = value; }
        }

        private int _idSquadraOspite;
        [DbProperty("IdSquadraOspite")]
        public int IdSquadraOspite
        {
            get { return _idSquadraOspite; }
            set { _idSquadraOspite = value; }
        }

        /// <summary>
        /// A match not yet played can also hold 0 here, as Dati.Incontro writes it, so the goals
        /// alone do not tell such a match from a 0-0 draw.
        /// </summary>
        private int _golCasa;
        [DbProperty("GolCasa")]
        public int GolCasa
        {
            get { return _golCasa; }
            set { _golCasa = value; }
        }

        private int _golOspite;
        [DbProperty("GolOspite")]
        public int GolOspite
        {
            get { return _golOspite; }
            set { _golOspite = value; }
        }

        /// <summary>
        /// Set independently of the goals; its default, NonDefinito, makes the match's round not
        /// Valida.
        /// </summary>
        private Risultato _risultato;
        [DbProperty("Risultato")]
        public Risultato Risultato
        {
            get { return _risultato; }
            set { _risultato = value; }
        }
    }
}
