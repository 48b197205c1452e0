using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JALVIVEX;
using MSCommonClasses;
using Xunit;

namespace Tests
{
    public class JalvivexTests : IDisposable
    {
        private readonly ObjectManager _manager;

        public JalvivexTests()
        {
            _manager = new ObjectManager(TestDatabase.ConnectionString, DatabaseType.MOD_MYSQL);
            _manager.OpenConnection();
            _manager.Erase(new ElementoCatalogo());
        }

        public void Dispose()
        {
            _manager.CloseConnection();
        }

        private ElementoCatalogo Nuovo(int codice, string descrizione, int idPadre = 0)
        {
            ElementoCatalogo el = new ElementoCatalogo { CodiceCatalogo = codice, Descrizione = descrizione, IdPadre = idPadre };
            _manager.Insert(el);
            return el;
        }

        [Fact]
        public void InsertOrUpdateInsertsThenUpdates()
        {
            ElementoCatalogo el = new ElementoCatalogo { CodiceCatalogo = 1, Descrizione = "Prima" };
            _manager.InsertOrUpdate(el);
            Assert.True(el.ID > 0);

            el.Descrizione = "Seconda";
            _manager.InsertOrUpdate(el);

            List<object> tutti = _manager.LoadFromAll(typeof(ElementoCatalogo));
            Assert.Single(tutti);
            ElementoCatalogo letto = (ElementoCatalogo)_manager.LoadFromId(el.ID, typeof(ElementoCatalogo));
            Assert.Equal("Seconda", letto.Descrizione);
            Assert.Null(_manager.LoadFromId(el.ID + 1, typeof(ElementoCatalogo)));
        }
    }
}
