/*
 * Exercises ObjectManager directly, on the Catalogo table through ElementoCatalogo and on the
 * Squadra table. It covers inserts and updates, composed queries, raw SQL, data adapters, the
 * three kinds of delete, the catalogue helpers and Catalogo.Validate. Each test begins with the
 * catalogue emptied and works only on the rows it writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CalcioWinner_DL;
using JALVIVEX;
using MSCommonClasses;
using MSUtilities;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A data class whose key property is not named as its column.
    /// </summary>
    [DbClass("Squadra")]
    public class SquadraConChiave
    {
        /// <summary>
        /// The key column ID is mapped to Chiave. The class has no base class, so the insert and
        /// delete in DeletesRemoveOnlyTheirRows work through these attributes alone.
        /// </summary>
        [DbProperty("ID", IsPrimaryKey = true, ToWrite = false)]
        public int Chiave { get; set; }

        [DbProperty("Nome")]
        public string Nome { get; set; }
    }

    public class JalvivexTests : IDisposable
    {
        private readonly ObjectManager _manager;

        public JalvivexTests()
        {
            _manager = new ObjectManager(TestDatabase.ConnectionString, DatabaseType.MOD_MYSQL);
            _manager.OpenConnection();
            // An empty instance given to Erase removes every row of its table, as the end of
            // DeletesRemoveOnlyTheirRows checks.
            _manager.Erase(new ElementoCatalogo());
        }

        public void Dispose()
        {
            _manager.CloseConnection();
        }

        /// <summary>
        /// The tests rely on Insert setting el.ID, which they then use as another row's IdPadre or
        /// in ID criteria.
        /// </summary>
        private ElementoCatalogo Nuovo(int codice, string descrizione, int idPadre)
        {
            ElementoCatalogo el = new ElementoCatalogo { CodiceCatalogo = codice, Descrizione = descrizione, IdPadre = idPadre };
            _manager.Insert(el);
            return el;
        }

        private List<string> Descrizioni(QueryComposer qry)
        {
            return _manager.LoadFromComposer(qry, typeof(ElementoCatalogo)).Select(o => ((ElementoCatalogo)o).Descrizione).ToList();
        }

        [Fact]
        public void InsertOrUpdateInsertsThenUpdates()
        {
            ElementoCatalogo el = new ElementoCatalogo { CodiceCatalogo = 1, Descrizione = "Prima" };
            _manager.InsertOrUpdate(el);
            // ID starts at 0 and is filled in by the insert.
            Assert.True(el.ID > 0);

            // Closed and opened again, the manager works on a new connection.
            _manager.CloseConnection();
            _manager.OpenConnection();
            el.Descrizione = "Seconda";
            // The same object a second time updates its row rather than adding one, so one row
            // with the new text remains.
            _manager.InsertOrUpdate(el);

            Assert.Single(_manager.LoadFromAll(typeof(ElementoCatalogo)));
            ElementoCatalogo letto = (ElementoCatalogo)_manager.LoadFromId(el.ID, typeof(ElementoCatalogo));
            Assert.Equal("Seconda", letto.Descrizione);
            // An ID with no row loads as null.
            Assert.Null(_manager.LoadFromId(el.ID + 1, typeof(ElementoCatalogo)));
        }

        [Fact]
        public void LoadFromComposerJoinsCriteriaAndOrders()
        {
            ElementoCatalogo alfa = Nuovo(1, "Alfa", 0);
            Nuovo(1, "Beta", 0);
            ElementoCatalogo gamma = Nuovo(2, "Gamma", 0);
            Nuovo(2, "Delta", 5);

            QueryComposer qry = new QueryComposer();
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.EQUAL, "CodiceCatalogo", 1);
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.NOTEQUAL, "IdPadre", 5);
            // The order text can carry a direction. Code 1 with IdPadre not 5 leaves Alfa and
            // Beta, which desc reverses.
            qry.AddOrderBy("Descrizione desc");
            Assert.Equal(new[] { "Beta", "Alfa" }, Descrizioni(qry));

            // CodiceCatalogo = 2 AND (IdPadre = 5 OR Descrizione = 'Alfa'): without the brackets Alfa would match.
            qry = new QueryComposer();
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.EQUAL, "CodiceCatalogo", 2);
            // OPEN and CLOSE take no column or value; they bracket the criteria added between
            // them.
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.OPEN, "", null);
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.EQUAL, "IdPadre", 5);
            qry.Add(ORMCriteriLogici.OR, ORMTipoOperatore.EQUAL, "Descrizione", "Alfa");
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.CLOSE, "", null);
            Assert.Equal(new[] { "Delta" }, Descrizioni(qry));

            qry = new QueryComposer();
            // IN takes its values as one comma-separated string of IDs.
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.IN, "ID", alfa.ID + "," + gamma.ID);
            qry.AddOrderBy("ID");
            Assert.Equal(new[] { "Alfa", "Gamma" }, Descrizioni(qry));

            qry = new QueryComposer();
            // The pattern's % matches any start, so only Delta, which ends in lta, is returned.
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.LIKE, "Descrizione", "%lta");
            Assert.Equal(new[] { "Delta" }, Descrizioni(qry));

            // A range on one column, the first of its rows only.
            qry = new QueryComposer();
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.MOREEQUAL, "CodiceCatalogo", 1);
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.LESSEQUAL, "CodiceCatalogo", 1);
            qry.AddOrderBy("Descrizione");
            // Code 1 as both bounds leaves Alfa and Beta; TopRecords keeps the first by
            // Descrizione.
            qry.TopRecords = 1;
            Assert.Equal(new[] { "Alfa" }, Descrizioni(qry));
            // The text after @ is the parameter name; the two bounds on one column must bind
            // separate parameters so that each keeps its own value.
            Assert.NotEqual(qry.Items[0].SqlDescr(true).Split('@')[1], qry.Items[1].SqlDescr(true).Split('@')[1]);

            qry = new QueryComposer();
            qry.OnlyCount = true;
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.MOREEQUAL, "CodiceCatalogo", 2);
            // OnlyCount makes the query count rows: Gamma and Delta have code 2.
            Assert.Equal(2, _manager.CountFromComposer(qry, typeof(ElementoCatalogo)));
        }

        [Fact]
        public void LoadFromSqlMapsRowsAndFlatReturnsTheReader()
        {
            Nuovo(3, "Uno", 0);
            Nuovo(3, "Due", 0);

            // LoadFromSql maps the rows of a hand-written query onto the given type; here the
            // table is Catalogo.
            List<object> items = _manager.LoadFromSql("SELECT * FROM Catalogo ORDER BY Descrizione", typeof(ElementoCatalogo));
            Assert.Equal(new[] { "Due", "Uno" }, items.Select(o => ((ElementoCatalogo)o).Descrizione));

            // The flat reader stays open until the caller closes it; Convert.ToInt64 accepts
            // whatever integer type the provider gives for COUNT.
            IDataReader reader = _manager.LoadFromSqlFlat("SELECT COUNT(*) FROM Catalogo");
            Assert.True(reader.Read());
            Assert.Equal(2L, Convert.ToInt64(reader[0]));
            reader.Close();
        }

        [Fact]
        public void DataAdapterFillsRowsForRowToObj()
        {
            // The constructor empties only the catalogue, so Squadra is emptied here to hold
            // exactly two rows.
            _manager.Erase(new Squadra());
            _manager.Insert(new Squadra { Nome = "Roma" });
            _manager.Insert(new Squadra { Nome = "Lazio" });

            QueryComposer qry = new QueryComposer();
            qry.AddOrderBy("Nome");
            DataSet ds = new DataSet();
            // Fill puts the query's rows in Tables[0]; RowToObj then copies each row's columns
            // into the object's mapped properties, the key included.
            _manager.LoadDataAdapterFromComposer(qry, typeof(Squadra)).Fill(ds);

            List<string> nomi = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                Squadra squadra = new Squadra();
                _manager.RowToObj(row, squadra);
                Assert.True(squadra.ID > 0);
                nomi.Add(squadra.Nome);
            }
            Assert.Equal(new[] { "Lazio", "Roma" }, nomi);
        }

        [Fact]
        public void DeletesRemoveOnlyTheirRows()
        {
            ElementoCatalogo a = Nuovo(1, "A", 0);
            ElementoCatalogo b = Nuovo(1, "B", 0);
            ElementoCatalogo c = Nuovo(2, "C", 0);
            Nuovo(2, "D", 7);

            // The where value of an update does not steer a later delete.
            _manager.WhereClauseValue = c.ID;
            _manager.InsertOrUpdate(c);
            // A is deleted by object, B by ID and D by its IdPadre of 7, which leaves only C.
            _manager.Delete(a);
            _manager.DeleteFromId(typeof(ElementoCatalogo), b.ID);
            QueryComposer qry = new QueryComposer();
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.EQUAL, "IdPadre", 7);
            _manager.DeleteFromComposer(qry, typeof(ElementoCatalogo));
            Assert.Equal(new[] { "C" }, _manager.LoadFromAll(typeof(ElementoCatalogo)).Select(o => ((ElementoCatalogo)o).Descrizione));

            _manager.Erase(new ElementoCatalogo());
            Assert.Empty(_manager.LoadFromAll(typeof(ElementoCatalogo)));

            _manager.Erase(new Squadra());
            SquadraConChiave squadra = new SquadraConChiave { Nome = "Roma" };
            _manager.Insert(squadra);
            // The delete finds the row through the ID column mapped to Chiave.
            _manager.Delete(squadra);
            Assert.Empty(_manager.LoadFromAll(typeof(Squadra)));
        }

        [Fact]
        public void EveryNazioneReadsBackFromItsOwnCode()
        {
            // GetEnumValueFromDB returns the first value whose code matches, so two Nazione values
            // sharing a code would fail here.
            foreach (Nazione nazione in Enum.GetValues(typeof(Nazione)))
                Assert.Equal(nazione, EnumUtils.GetEnumValueFromDB(typeof(Nazione), EnumUtils.GetDBValueValue(nazione)));
        }

        [Fact]
        public void CatalogueLoadsReadsAndEmptiesOneGroup()
        {
            ElementoCatalogo zeta = Nuovo(1, "Zeta", 0);
            ElementoCatalogo alfa = Nuovo(1, "Alfa", 0);
            ElementoCatalogo figlio = Nuovo(1, "Figlio", alfa.ID);
            Nuovo(2, "Altro", 0);

            // Code 1 with parent 0 gives Alfa and Zeta but not Figlio, whose parent is Alfa; the
            // result is keyed by ID.
            Dictionary<int, ElementoCatalogo> gruppo = _manager.CaricaCatalogo(1, 0);
            Assert.Equal(new[] { "Alfa", "Zeta" }, gruppo.Values.Select(e => e.Descrizione));
            Assert.Equal(zeta.ID, gruppo[zeta.ID].ID);
            // With 0 and -1 the call is not limited to parent 0: Figlio counts among the three
            // rows of code 1.
            Assert.Equal(3, _manager.CaricaCatalogo(0, -1).Count(e => e.Value.CodiceCatalogo == 1));

            Assert.Equal("Figlio", _manager.LeggiValoreCatalogo(1, figlio.ID).Descrizione);
            // Looked up under another code, the same ID gives null.
            Assert.Null(_manager.LeggiValoreCatalogo(2, figlio.ID));

            // Removes the rows of code 1 with parent 0, Alfa and Zeta; Figlio and Altro, which has
            // code 2, remain.
            _manager.SvuotaVoceCatalogo(1, 0);
            Assert.Equal(new[] { "Altro", "Figlio" }, _manager.CaricaCatalogo(0, -1).Values.Select(e => e.Descrizione));
        }

        [Fact]
        public void CatalogoValidateRefusesAnEmptyDescription()
        {
            Catalogo catalogo = new Catalogo();
            // Assert.Throws demands the exact type Exception, not a subclass; the message names
            // the empty property.
            Exception ex = Assert.Throws<Exception>(() => catalogo.Validate());
            Assert.Contains("Descrizione", ex.Message);

            catalogo.Descrizione = "Voce";
            // With a description set, Validate returns without throwing.
            catalogo.Validate();
        }
    }
}
