using System.Collections.Generic;
using CalcioWinner_DL;
using JALVIVEX;

namespace Tests
{
    /// <summary>
    /// Builds the tests' seasons: in memory for the rules, or written to the test database.
    /// </summary>
    static class Dati
    {
        /// <summary>
        /// A match with its result from the goals; null goals mean a match not yet played.
        /// </summary>
        public static IncontroCampionato Incontro(int giornata, int casa, int ospite, int? golCasa, int? golOspite)
        {
            IncontroCampionato incontro = new IncontroCampionato
            {
                NumeroGiornata = giornata,
                IdSquadraCasa = casa,
                IdSquadraOspite = ospite,
                GolCasa = golCasa ?? 0,
                GolOspite = golOspite ?? 0,
            };
            if (golCasa.HasValue)
                incontro.Risultato = golCasa > golOspite ? Risultato.Vittoria : golCasa == golOspite ? Risultato.Nulla : Risultato.Sconfitta;
            return incontro;
        }

        /// <summary>
        /// A season in memory, its rounds grouped from the matches.
        /// </summary>
        public static Campionato InMemoria(params IncontroCampionato[] incontri)
        {
            Campionato campionato = new Campionato();
            foreach (IncontroCampionato incontro in incontri)
            {
                if (campionato.GetGiornata(incontro.NumeroGiornata) == null)
                    campionato.Giornate.Add(incontro.NumeroGiornata, new GiornataCampionato { Numero = incontro.NumeroGiornata });
                campionato.GetGiornata(incontro.NumeroGiornata).Incontri.Add(incontro);
            }
            return campionato;
        }

        /// <summary>
        /// Empties the data layer's tables of the test database.
        /// </summary>
        public static void Svuota(ObjectManager manager)
        {
            manager.Erase(new IncontroCampionato());
            manager.Erase(new Campionato());
            manager.Erase(new Squadra());
        }

        public static List<Squadra> Squadre(ObjectManager manager, params string[] nomi)
        {
            List<Squadra> squadre = new List<Squadra>();
            foreach (string nome in nomi)
            {
                Squadra squadra = new Squadra { Nome = nome };
                manager.Insert(squadra);
                squadre.Add(squadra);
            }
            return squadre;
        }

        /// <summary>
        /// Writes a season and its matches; the matches' team numbers are indexes into squadre.
        /// </summary>
        public static Campionato Scrivi(ObjectManager manager, Lega lega, string stagione, List<Squadra> squadre, params IncontroCampionato[] incontri)
        {
            Campionato campionato = new Campionato { Lega = lega, Stagione = stagione };
            manager.Insert(campionato);
            foreach (IncontroCampionato incontro in incontri)
            {
                incontro.IdCampionato = campionato.ID;
                incontro.IdSquadraCasa = squadre[incontro.IdSquadraCasa].ID;
                incontro.IdSquadraOspite = squadre[incontro.IdSquadraOspite].ID;
                manager.Insert(incontro);
            }
            return campionato;
        }
    }
}
