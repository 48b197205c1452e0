/*
 * Turns database rows into a season's in-memory shape. CaricaCampionatiLega lists a league's
 * Campionato rows. CaricaCampionato then takes one of them, reads its Incontro rows and groups
 * them into rounds keyed by number, loading every team they name into the season's Squadre map.
 * Program.Main and the tests open the connection before either call.
 */
using System.Collections.Generic;
using JALVIVEX;
using MSCommonClasses;

namespace CalcioWinner_DL
{
    /// <summary>
    /// Loads the leagues' seasons with their rounds, matches and teams.
    /// </summary>
    public class DLManager : ObjectManager
    {
        public DLManager(string ConnectionString, DatabaseType DatabaseType)
            : base(ConnectionString, DatabaseType)
        {
        }

        /// <summary>
        /// The seasons of one league, ordered by season.
        /// </summary>
        public List<object> CaricaCampionatiLega(Lega lega)
        {
            QueryComposer qry = new QueryComposer();
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.EQUAL, "Lega", lega);
            qry.AddOrderBy("Stagione");
            return LoadFromComposer(qry, typeof(Campionato));
        }

        /// <summary>
        /// Fills the season's rounds, matches and teams, replacing what an earlier call loaded.
        /// </summary>
        public void CaricaCampionato(Campionato campionato)
        {
            // Clearing first makes a second call rebuild the season instead of appending each
            // match again to the rounds it already holds, as the reload test checks.
            campionato.Giornate.Clear();
            campionato.Squadre.Clear();

            QueryComposer qry = new QueryComposer();
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.EQUAL, "IdCampionato", campionato.ID);
            // Round first, then ID, so within a round Incontri keeps the matches' ID order.
            qry.AddOrderBy("NumeroGiornata", "ID");

            foreach (IncontroCampionato incontro in LoadFromComposer(qry, typeof(IncontroCampionato)))
            {
                GiornataCampionato giornata = campionato.GetGiornata(incontro.NumeroGiornata);
                if (giornata == null)
                {
                    giornata = new GiornataCampionato();
                    giornata.Numero = incontro.NumeroGiornata;
                    campionato.Giornate.Add(giornata.Numero, giornata);
                }
                giornata.Incontri.Add(incontro);

                CaricaSquadra(campionato, incontro.IdSquadraCasa);
                CaricaSquadra(campionato, incontro.IdSquadraOspite);
            }
        }

        private void CaricaSquadra(Campionato campionato, int id)
        {
            // A team met in several matches is read from the database only the first time it
            // appears.
            if (campionato.GetSquadra(id) == null)
                campionato.Squadre.Add(id, (Squadra)LoadFromId(id, typeof(Squadra)));
        }
    }
}
