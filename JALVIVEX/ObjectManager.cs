/*
 * Maps objects to database tables by reflection: properties carrying a DbPropertyAttribute name
 * the columns, and ORMCache supplies each type's table name and key. Each public operation asks
 * GetCommand for a new command on the one shared connection. It then picks a builder for the
 * configured DatabaseType to fill the SQL text and parameters, runs the command and disposes it.
 * Access and SQL Server go through OleDb, MySQL through ODBC. Outgoing values pass through
 * GetValueForProperty and incoming rows through ReaderToObj. The command path never opens the
 * connection, so OpenConnection must come before any call that executes SQL; CloseConnection drops
 * the connection until GetCommand builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using MSUtilities;
using MSCommonClasses;
namespace JALVIVEX
{
    /// <summary>
    /// Gestione completa delle operazioni di interazione col database
    /// </summary>
    public class ObjectManager
    {
        /// <summary>
        /// Chooses both the ADO.NET provider and which family of BuildQuery methods every operation
        /// calls. It is set only in the constructor, so one instance always speaks a single
        /// dialect.
        /// </summary>
        private DatabaseType _databaseType;

        /// <summary>
        /// Connection string handed to each new OleDbConnection or OdbcConnection, in the
        /// constructor or in GetCommand.
        /// </summary>
        private string _connectionString;
        
        IDbConnection _connection = null;
        
        /// <summary>
        /// Holds the reader of the most recent query. The load methods close it in their finally
        /// blocks. LoadFromSqlFlat returns it still open, and CountFromComposer and
        /// DeleteFromComposer close whatever reader the field last held, not one they opened
        /// themselves.
        /// </summary>
        IDataReader _reader = null;
        
        /// <summary>
        /// Override for the key parameter of the UPDATE builders. When it is non-null and its
        /// string form is non-empty, it replaces the object's own key value in the WHERE clause.
        /// </summary>
        object _whereClauseValue;
        
        /// <summary>
        /// Setting this does not touch a connection that already exists; the new string takes
        /// effect only when a connection is created after CloseConnection has cleared the current
        /// one.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                _connectionString = value;
            }
        }
        
        /// <summary>
        /// Valore utilizzato per l'operazione di UPDATE della clausola where
        /// </summary>
        public object WhereClauseValue
        {
            get
            {
                return _whereClauseValue;
            }
            // The value stays in effect for every later update, including those reached through
            // InsertOrUpdate, until it is set back to null or an empty string.
            set
            {
                _whereClauseValue = value;
            }
        }
        /// <summary>
        /// Contructor.
        /// </summary>
        /// <param name="ConnectionString">Stringa di connessione</param>
        /// <param name="DatabaseType">Tipo di database associato al gestore di database attualmente in utilizzo</param>
        public ObjectManager(string ConnectionString, DatabaseType DatabaseType)
        {
            // Starting empty makes the UPDATE builders fall back to the object's own key value.
            this._whereClauseValue = "";
            this._connectionString = ConnectionString;
            this._databaseType = DatabaseType;
            switch (this._databaseType)
            {
                // Access and SQL Server share OleDb, so they share the connection class, the
                // command class and positional parameter binding. The connection is created here
                // but not opened.
                case MSCommonClasses.DatabaseType.MOD_ACCDB2007:
                case MSCommonClasses.DatabaseType.MOD_MSSQL:
                    if (_connection == null)
                        _connection = new OleDbConnection(this._connectionString);
                    break;
                // MySQL goes through ODBC, which also binds ? placeholders by the order in which
                // parameters are added.
                case MSCommonClasses.DatabaseType.MOD_MYSQL:
                    if (_connection == null)
                        _connection = new OdbcConnection(this._connectionString);
                    break;
            }

            
        }
        /// <summary>
        /// Apre la connessione ad un database configurato in precedenza
        /// </summary>
        public void OpenConnection()
        {
            // After CloseConnection there is no connection: GetCommand creates a new one.
            if (this._connection == null)
                this.GetCommand().Dispose();
            // The open is skipped when the connection is already open, so repeated calls only open
            // it once.
            if (this._connection != null)
            {
                if (this._connection.State != ConnectionState.Open)
                    this._connection.Open();
            }
        }
        /// <summary>
        /// Chiude la connessione verso il database
        /// </summary>
        public void CloseConnection()
        {
            if (this._connection != null)
            {
                if (this._connection.State != ConnectionState.Closed)
                {
                    // Errors from Close are ignored so that the Dispose and the clearing of the
                    // field below still happen.
                    try
                    {
                        this._connection.Close();
                    }
                    catch
                    {
                    }
                }
                this._connection.Dispose();
                // Clearing the field makes the next GetCommand or OpenConnection build a new
                // connection from the current connection string.
                this._connection = null;
            }
        }
        /// <summary>
        /// Provvede ad eseguire le operazioni di inserimento o aggiornamento sul database nella tabella definita per l'oggetto con i parametri impostati
        /// nella sua definizione.
        /// </summary>
        /// <param name="Object">Oggetto da salvare</param>
        public void InsertOrUpdate(object Object)
        {
            Type objType = Object.GetType();

            // ORMCache supplies the key property name for the type; the key's current value alone
            // decides between insert and update.
            KeyInfo ki = ORMCache.GetTableKeyInfo(objType);
            PropertyInfo pi = objType.GetProperty(ki.KeyPropertyName);

            object value = pi.GetValue(Object, null);
            if (value != null)
            {
                try
                {
                    // The key must convert to an int. A positive value means the record exists and
                    // is updated; zero or a negative value means a new record. For example, a key
                    // of 0 leads to Insert, which then writes the generated identity back into the
                    // key. A value that does not convert, or falls outside int range, throws here,
                    // and the catch passes the exception on.
                    int Id = Convert.ToInt32(value);
                    if (Id > 0) this.Update(Object);
                    else this.Insert(Object);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
                this.Insert(Object);
        }
        /// <summary>
        /// Consente la cancellazione dal database dell'oggetto specificato. 
        /// L'operazione di delete viene eseguita componendo opportunamente una ISTRUZIONE SQL alla quale viene assegnato il valore della chiave
        /// dell'oggetto stesso.
        /// Problema: NO transazioni
        /// </summary>
        /// <param name="Object"></param>
        public void Delete(object Object)
        {
            // Every command operation follows this pattern: a new command, a dialect-specific
            // builder that fills text and parameters, one execution and disposal in finally. Each
            // call is its own statement with no transaction, so deleting several objects in a row
            // is not atomic.
            IDbCommand cmd = this.GetCommand();
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                    this.BuildQueryDeleteMSAccess(Object, cmd);
                    break;
                case DatabaseType.MOD_MSSQL:
                    this.BuildQueryDeleteMSSQL(Object, cmd);
                    break;
                case DatabaseType.MOD_MYSQL:
                    this.BuildQueryDeleteMYSQL(Object, cmd);
                    break;
            }


            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                cmd = null;
            }
        }
        /// <summary>
        /// Cancella un record dalla tabella associata all'oggetto passato che ha come chiave passata nel parametro Id specificato
        /// </summary>
        /// <param name="ObjectType">Tipo dell'oggetto da cercare</param>
        /// <param name="Id">Chiave relativa al record da cancellare</param>
        public void DeleteFromId(Type ObjectType, int Id)
        {
            // Deletes by key without loading the object. The Id goes into the parameter unchanged,
            // so a value with no matching row deletes nothing.
            IDbCommand cmd = this.GetCommand();
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                    this.BuildQueryDeleteMSAccess(ObjectType, Id, cmd);
                    break;
                case DatabaseType.MOD_MSSQL:
                    this.BuildQueryDeleteMSSQL(ObjectType, Id, cmd);
                    break;
                case DatabaseType.MOD_MYSQL:
                    this.BuildQueryDeleteMYSQL(ObjectType, Id, cmd);
                    break;
            }


            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                cmd = null;
            }
        }

        /// <summary>
        /// Consente la cancellazione di una o più righe di per le tabelle associate al database senza alcun tipo di condizione dichiarando di svuotare la tabella
        /// </summary>
        /// <param name="Object"></param>
        public void Erase(object Object)
        {
            // Removes every row of the object's table. The object only supplies its type; none of
            // its property values are read.
            IDbCommand cmd = this.GetCommand();
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                    this.BuildQueryEraseMSAccess(Object, cmd);
                    break;
                case DatabaseType.MOD_MSSQL:
                    this.BuildQueryEraseMSSQL(Object, cmd);
                    break;
                case DatabaseType.MOD_MYSQL:
                    this.BuildQueryEraseMYSQL(Object, cmd);
                    break;
            }

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                cmd = null;
            }
        }

        /// <summary>
        /// Consente il caricamento di un oggetto utilizzando il suo identificativo (chiave).
        /// Problema: NO transazioni
        /// </summary>
        /// <param name="Id">Chiave del record da caricare</param>
        /// <param name="ObjectType">Tipo dell'oggetto da caricare</param>
        public object LoadFromId(long Id, Type ObjectType)
        {
            object obj = null;
            // The property list is fetched once and reused by ReaderToObj. Public, non-public and
            // static properties are all included, so any of them carrying a DbPropertyAttribute is
            // filled.
            PropertyInfo[] propInfos = ObjectType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
            IDbCommand cmd = this.GetCommand();
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                    this.BuildQueryLoadFromIdMSAccess(ObjectType, Id, cmd);
                    break;
                case DatabaseType.MOD_MSSQL:
                    this.BuildQueryLoadFromIdMSSQL(ObjectType, Id, cmd);
                    break;
                case DatabaseType.MOD_MYSQL:
                    this.BuildQueryLoadFromIdMYSQL(ObjectType, Id, cmd);
                    break;
            }


            try
            {
                this._reader = cmd.ExecuteReader();
                // Returns null when no row matches. When several rows match, only the first one
                // read is mapped.
                if (ReaderHasRows(this._reader))
                {
                    // The instance is created with the parameterless constructor, and the first
                    // row is read before ReaderToObj copies its columns into it.
                    obj = Activator.CreateInstance(ObjectType);
                    this._reader.Read();
                    this.ReaderToObj(this._reader, obj, propInfos);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The reader is closed before the command is disposed. The field keeps the closed
                // reader.
                if (this._reader != null)
                    this._reader.Close();
                cmd.Dispose();
                cmd = null;
            }
            return obj;
        }
        /// <summary>
        /// Loads every row of the type's table into new instances and returns an empty list when
        /// the table has no rows.
        /// </summary>
        public List<object> LoadFromAll(Type ObjectType)
        {
            List<object> items = new List<object>();
            PropertyInfo[] propInfos = ObjectType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
            IDbCommand cmd = this.GetCommand();
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                    this.BuildQueryLoadAllMSAccess(ObjectType, -1, cmd);
                    break;
                case DatabaseType.MOD_MSSQL:
                    this.BuildQueryLoadAllMSSQL(ObjectType, -1, cmd);
                    break;
                case DatabaseType.MOD_MYSQL:
                    this.BuildQueryLoadAllMYSQL(ObjectType, -1, cmd);
                    break;
            }


            try
            {
                this._reader = cmd.ExecuteReader();
                if (ReaderHasRows(this._reader))
                {
                    if (ReaderHasRows(this._reader))
                    {
                        // Each row gets its own instance, so ObjectType needs a parameterless
                        // constructor for Activator.CreateInstance.
                        while (this._reader.Read())
                        {
                            object obj = Activator.CreateInstance(ObjectType);
                            this.ReaderToObj(this._reader, obj, propInfos);
                            items.Add(obj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (this._reader != null)
                    this._reader.Close();
                cmd.Dispose();
                cmd = null;
            }
            return items;
        }

        /// <summary>
        /// Esegue la ricerca di oggetti applicando i criteri specificati con il QueryComposer passato
        /// </summary>
        /// <param name="Composer">Query di ricerca</param>
        /// <param name="ObjectType">Tipo dell'oggetto su cui eseguire la ricerca</param>
        /// <returns>Restituisce una lista di dati in formato generico (vuota se non c'è nessun dato)</returns>
        public List<object> LoadFromComposer(QueryComposer Composer, Type ObjectType)
        {
            List<object> items = new List<object>();
            // A null Composer gives select * over the whole table. ReaderToObj looks up every
            // attributed column by name, so a composer with OnlyCount set, whose result has one
            // count column, does not map here; counts go through CountFromComposer.
            PropertyInfo[] propInfos = ObjectType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
            IDbCommand cmd = this.GetCommand();
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                    this.BuildQueryLoadFromComposerMSAccess(Composer, ObjectType, cmd);
                    break;
                case DatabaseType.MOD_MSSQL:
                    this.BuildQueryLoadFromComposerMSSQL(Composer, ObjectType, cmd);
                    break;
                case DatabaseType.MOD_MYSQL:
                    this.BuildQueryLoadFromComposerMYSQL(Composer, ObjectType, cmd);
                    break;
            }


            try
            {
                this._reader = cmd.ExecuteReader();
                if (ReaderHasRows(this._reader))
                {
                    while (this._reader.Read())
                    {
                        object obj = Activator.CreateInstance(ObjectType);
                        this.ReaderToObj(this._reader, obj, propInfos);
                        items.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (this._reader != null)
                	this._reader.Close();
                cmd.Dispose();
                cmd = null;
            }
            return items;
        }
        /// <summary>
        /// Restituisce il numero di occorrenze trovate 
        /// </summary>
        /// <param name="Composer"></param>
        /// <param name="ObjectType"></param>
        /// <returns></returns>
        public int CountFromComposer(QueryComposer Composer, Type ObjectType)
        {
            string count = "";
            // Reuses the load builders and keeps only the first column of the first row. For a
            // true count, the composer needs OnlyCount set and TopRecords at zero, because
            // TopRecords takes precedence. Otherwise the scalar is whatever the first column of
            // the first selected row holds.
            IDbCommand cmd = this.GetCommand();
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                    this.BuildQueryLoadFromComposerMSAccess(Composer, ObjectType, cmd);
                    break;
                case DatabaseType.MOD_MSSQL:
                    this.BuildQueryLoadFromComposerMSSQL(Composer, ObjectType, cmd);
                    break;
                case DatabaseType.MOD_MYSQL:
                    this.BuildQueryLoadFromComposerMYSQL(Composer, ObjectType, cmd);
                    break;
            }


            try
            {
                count = cmd.ExecuteScalar().ToString();
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This closes whatever reader the field last held from an earlier call;
                // ExecuteScalar opens none of its own here.
                if (this._reader != null)
                    this._reader.Close();
                cmd.Dispose();
                cmd = null;
            }
            return Convert.ToInt32(count);
        }

        /// <summary>
        /// Invia alla base dati la query sql passata e restituisce un tipo di dato List&lt;object&gt;
        /// i dati restituiti risponderanno all'oggetto passato come tipo Object
        /// </summary>
        /// <param name="sql">le query D.M.L.</param>
        /// <param name="ObjectType">Tipo di dato del risultato della query</param>
        /// <returns></returns>
        public List<object> LoadFromSql(string sql, Type ObjectType)
        {
            // Runs caller-supplied SQL with no parameters and maps each row as the other loaders
            // do. The select list must include a column for every property carrying a
            // DbPropertyAttribute, because ReaderToObj looks each one up by name.
            List<object> items = new List<object>();
            PropertyInfo[] propInfos = ObjectType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
            IDbCommand cmd = this.GetCommand();
            cmd.CommandText = sql;
           
            try
            {
                this._reader = cmd.ExecuteReader();
                if (ReaderHasRows(this._reader))
                {
                    while (this._reader.Read())
                    {
                        object obj = Activator.CreateInstance(ObjectType);
                        this.ReaderToObj(this._reader, obj, propInfos);
                        items.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (this._reader != null)
                    this._reader.Close();
                cmd.Dispose();
                cmd = null;
            }
            return items;
        }

        /// <summary>
        /// Returns the reader without closing it, so the caller must read and close it. Until then
        /// it is also the reader that a later CountFromComposer or DeleteFromComposer would close
        /// through the shared field.
        /// </summary>
        public IDataReader LoadFromSqlFlat(string sql)
        {
            IDbCommand cmd = this.GetCommand();
            cmd.CommandText = sql;
            try
            {
              
                this._reader = cmd.ExecuteReader();
               
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                cmd = null;
            }
           return this._reader;
        }
        /// <summary>
        /// Restituisce un DataAdapter relativo alla query presente nel QueryComposer selezionato
        /// </summary>
        /// <param name="Composer"></param>
        /// <param name="ObjectType"></param>
        /// <returns>IDataAdapter</returns>
        public IDataAdapter LoadDataAdapterFromComposer(QueryComposer Composer, Type ObjectType)
        {
            // Builds the same SELECT as LoadFromComposer but does not run it. The returned adapter
            // wraps this command, which is not disposed here, so it stays usable for a later Fill.
            IDbCommand cmd = this.GetCommand();
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                    this.BuildQueryLoadFromComposerMSAccess(Composer, ObjectType, cmd);
                    break;
                case DatabaseType.MOD_MSSQL:
                    this.BuildQueryLoadFromComposerMSSQL(Composer, ObjectType, cmd);
                    break;
                case DatabaseType.MOD_MYSQL:
                    this.BuildQueryLoadFromComposerMYSQL(Composer, ObjectType, cmd);
                    break;
            }

            try
            {
                // The casts hold because GetCommand creates an OleDbCommand for Access and SQL
                // Server and an OdbcCommand for MySQL.
                switch (this._databaseType)
                {
                    case DatabaseType.MOD_ACCDB2007:
                    case DatabaseType.MOD_MSSQL:
                        OleDbDataAdapter da = new OleDbDataAdapter((OleDbCommand)cmd);
                        return da;
                    case DatabaseType.MOD_MYSQL:
                        OdbcDataAdapter odDa = new OdbcDataAdapter((OdbcCommand)cmd);
                        return odDa;
                }
              
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached only for a database type outside the three handled cases.
            return null;
        }
        //****************************************************************
        //***************************** PRIVATI **************************
        //****************************************************************
        /// <summary>
        /// Aggiorna il record nella pertinente tabella
        /// </summary>
        /// <param name="Object"></param>
        private void Update(object Object)
        {
            // Reached only through InsertOrUpdate when the key is positive. The WHERE value comes
            // from the key property unless WhereClauseValue is set.
            IDbCommand cmd = this.GetCommand();
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                    this.BuildQueryUpdateMSAccess(Object, cmd);
                    break;
                case DatabaseType.MOD_MSSQL:
                    this.BuildQueryUpdateMSSQL(Object, cmd);
                    break;
                case DatabaseType.MOD_MYSQL:
                    this.BuildQueryUpdateMYSQL(Object, cmd);
                    break;
            }

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                cmd = null;
            }
        }
        /// <summary>
        /// Inserisce un nuovo record nella pertinente tabella
        /// </summary>
        /// <param name="Object">Oggetto da inserire</param>
        public void Insert(object Object)
        {
            // Public, so callers can force an insert whatever the key holds. After the INSERT, the
            // generated identity is written into the key property.
            IDbCommand cmd = this.GetCommand();
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                    this.BuildQueryInsertMSAccess(Object, cmd);
                    break;
                case DatabaseType.MOD_MSSQL:
                    this.BuildQueryInsertMSSQL(Object, cmd);
                    break;
                case DatabaseType.MOD_MYSQL:
                    this.BuildQueryInsertMYSQL(Object, cmd);
                    break;
            }


            try
            {
                cmd.ExecuteNonQuery();
                //
                //Dopo l'inserimento viene letto l'identificativo appena generato e assegnato alla chiave dell'oggetto
                //
                if (this._databaseType == DatabaseType.MOD_ACCDB2007 ||
                    this._databaseType == DatabaseType.MOD_MSSQL ||
                    this._databaseType == DatabaseType.MOD_MYSQL)
                {
                    // Reusing this command keeps the identity query on the connection that ran the
                    // INSERT, which @@IDENTITY depends on. The condition above covers all three
                    // handled database types.
                    cmd.CommandText = "SELECT @@IDENTITY";
                    // The result is parsed through its string form, so the identity must fit in an
                    // int. For example, a new identity of 42 becomes 42 on the object's key
                    // property.
                    int id = int.Parse(cmd.ExecuteScalar().ToString());
                    Type objType = Object.GetType();
                    KeyInfo ki = ORMCache.GetTableKeyInfo(objType);
                    PropertyInfo pi = objType.GetProperty(ki.KeyPropertyName);
                    try
                    {
                        // If the key property has no usable setter or cannot take an int, SetValue
                        // throws; that error is ignored, the object keeps its old key and the
                        // inserted row stays.
                        pi.SetValue(Object, id, null);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                cmd = null;
            }
        }
        /// <summary>
        /// Cancella i record dalla pertinente tabella secondo la condizione posta in where definita con il QueryComposer passato
        /// </summary>
        /// <param name="Composer">Query di ricerca</param>
        /// <param name="ObjectType">Tipo dell'oggetto su cui eseguire la ricerca</param>
        public void DeleteFromComposer(QueryComposer Composer, Type ObjectType)
        {
            // Deletes every row matching the composer's criteria. With a null composer or no
            // criteria the statement has no WHERE and empties the table.
            IDbCommand cmd = this.GetCommand();
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                    this.BuildQueryDeleteFromComposerMSAccess(Composer, ObjectType, cmd);
                    break;
                case DatabaseType.MOD_MSSQL:
                    this.BuildQueryDeleteFromComposerMSSQL(Composer, ObjectType, cmd);
                    break;
                case DatabaseType.MOD_MYSQL:
                    this.BuildQueryDeleteFromComposerMYSQL(Composer, ObjectType, cmd);
                    break;
            }


            try
            {
                cmd.ExecuteNonQuery();
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the reader left in the field by an earlier query; this delete opens no
                // reader of its own.
                if (this._reader != null)
                	this._reader.Close();
                cmd.Dispose();
                cmd = null;
            }
        }

        //****************************************************************
        //*********************** DatabaseType MSAccess ***************
        //****************************************************************
        
        /// <summary>
        /// Costruisce la query di inserimento di un oggetto nel database in questione.
        /// </summary>
        /// <param name="Object">Oggetto da inserire</param>
        private void BuildQueryInsertMSAccess(object Object, IDbCommand command)
        {
            // Builds INSERT INTO table(columns) VALUES (@columns) from the properties whose
            // attribute has ToWrite set. For example, properties mapped to NOME and ETA give
            // INSERT INTO T(NOME,ETA)  VALUES (@NOME,@ETA), with two parameters added in that same
            // order.
            string fieldName = "";
            string fieldNameString = "";
            string fieldValues = "";
            Type objType = Object.GetType();
            string tableName = ORMCache.GetTableName(Object.GetType());

            fieldNameString = "(";
            fieldValues = " VALUES (";

            PropertyInfo[] propInfos = objType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
            foreach (PropertyInfo mProp in propInfos)
            {
                object[] attributes = mProp.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes)
                {
                    if (attribute is DbPropertyAttribute)
                    {
                        if (((DbPropertyAttribute)attribute).ToWrite)
                        {
                            object o = this.GetValueForProperty(mProp.GetValue(Object, null), mProp, (DbPropertyAttribute)attribute);
                            // A property whose converted value is null is left out of both the
                            // column list and the values, so the INSERT does not mention that
                            // column at all.
                            if (o != null)
                            {
                                fieldName = ((DbPropertyAttribute)attribute).DbField;
                                fieldNameString += fieldName + ",";
                                DbParameter param = (DbParameter)command.CreateParameter();
                                param.ParameterName = "@" + fieldName;
                                param.Value = o;
                                param.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param);
                                fieldValues += "@" + fieldName + ",";
                            }
                            else
                            {
                                // GetValueForProperty returns null for an Image only when its JPEG
                                // conversion threw, because a null Image becomes an empty string.
                                // In that case this branch writes an empty string.
                                if (mProp.PropertyType == typeof(Image))
                                {
                                    fieldName = ((DbPropertyAttribute)attribute).DbField;
                                    fieldNameString += fieldName + ",";
                                    DbParameter param = (DbParameter)command.CreateParameter();
                                    param.ParameterName = "@" + fieldName;
                                    param.Value = "";
                                    param.Direction = ParameterDirection.Input;
                                    command.Parameters.Add(param);
                                    fieldValues += "@" + fieldName + ",";
                                }
                            }
                        }
                    }
                }
            }
            // Cutting the last character drops the trailing comma. This expects at least one
            // column, since with none the opening parenthesis would be cut instead.
            fieldNameString = fieldNameString.Substring(0, fieldNameString.Length - 1) + ")";
            fieldValues = fieldValues.Substring(0, fieldValues.Length - 1) + ")";
            command.CommandText = "INSERT INTO " + tableName + fieldNameString + " " + fieldValues;
        }
        /// <summary>
        /// Costruisce la query di cancellazione di un record inserito dell'oggetto nel database in questione.
        /// </summary>
        /// <param name="Object"></param>
        private void BuildQueryDeleteMSAccess(object Object, IDbCommand command)
        {
            // The key value passes through GetValueForProperty without an attribute, so a DateTime
            // or enum key is converted but never encrypted.
            string qry = "";
            Type objType = Object.GetType();
            KeyInfo ki = ORMCache.GetTableKeyInfo(objType);
            PropertyInfo piKey = objType.GetProperty(ki.KeyPropertyName);
            string tableName = ORMCache.GetTableName(Object.GetType());
            qry = "DELETE FROM " + tableName;
            if (Object != null)
            {
                qry += " WHERE " + ki.KeyFieldName + "=@" + ki.KeyFieldName;
                DbParameter param = (DbParameter)command.CreateParameter();
                param.ParameterName = "@" + ki.KeyFieldName;
                object o = this.GetValueForProperty(piKey.GetValue(Object, null), piKey, null);
                param.Value = o;
                param.Direction = ParameterDirection.Input;
                command.Parameters.Add(param);
            }
            command.CommandText = qry;
        }
        /// <summary>
        /// costruisce una query di cancellazione partendo dalla tipologia di oggetto e l'id definito nel paramero passato
        /// ATTENZIONE CON IL CORRETTO valore del campo "KEY" relativo alla tabella
        /// </summary>
        /// <param name="ObjectType">Tipologia di oggetto che definisce la tabella di recupero</param>
        /// <param name="Id">Key relativa al record della tabella</param>
        /// <param name="command">Istruzione sql</param>
        private void BuildQueryDeleteMSAccess(Type ObjectType, int Id, IDbCommand command)
        {
            // The Id goes into the parameter as given, with no conversion. For example,
            // DeleteFromId(typeof(X), 5) yields DELETE FROM table WHERE key=@key with the value 5.
            string qry = "";
            KeyInfo ki = ORMCache.GetTableKeyInfo(ObjectType);
            PropertyInfo piKey = ObjectType.GetProperty(ki.KeyFieldName);
            string tableName = ORMCache.GetTableName(ObjectType);
            qry = "DELETE FROM " + tableName;
                qry += " WHERE " + ki.KeyFieldName + "=@" + ki.KeyFieldName;
                DbParameter param = (DbParameter)command.CreateParameter();
                param.ParameterName = "@" + ki.KeyFieldName;
                param.Value = Id;
                param.Direction = ParameterDirection.Input;
                command.Parameters.Add(param);
            command.CommandText = qry;
        }
       
        /// <summary>
        /// Costruisce la istruzione SQL per la cancellazione dei record senza alcuna condizione.
        /// </summary>
        /// <param name="Object"></param>
        private void BuildQueryEraseMSAccess(object Object, IDbCommand command)
        {
            // Only the table name is used; the statement has no WHERE, so every row of the table
            // is deleted.
            string qry = "";
            Type objType = Object.GetType();
            KeyInfo ki = ORMCache.GetTableKeyInfo(objType);
            PropertyInfo piKey = objType.GetProperty(ki.KeyFieldName);
            string tableName = ORMCache.GetTableName(Object.GetType());
            qry = "DELETE FROM " + tableName;
            command.CommandText = qry;
        }

        /// <summary>
        /// Costruisce la query di aggiornamento di un oggetto nel database in questione.
        /// </summary>
        /// <param name="Object"></param>
        private void BuildQueryUpdateMSAccess(object Object, IDbCommand command)
        {
            // Builds UPDATE table SET col=@col,... WHERE key=@key. Parameters are added in the
            // same order as their placeholders appear, SET columns first and the key last, which
            // positional binding needs.
            string fieldName = "";
            string qry = "";
            string tableName = ORMCache.GetTableName(Object.GetType());
            qry = "UPDATE " + tableName + " SET ";
            //
            //Lettura delle proprietà dell'oggetto con l'ausilio del metodo GetProperties. Per 
            //ognuna di esse verranno cercati gli attributi associati, con i quali sarà possibile
            //permettere la costruzione della query
            //
            foreach (PropertyInfo mProp in Object.GetType().GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public))
            {
                object[] attributes = mProp.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes)
                {
                    if (attribute is DbPropertyAttribute)
                    {
                        if (((DbPropertyAttribute)attribute).ToWrite)
                        {
                            object o = this.GetValueForProperty(mProp.GetValue(Object, null), mProp, (DbPropertyAttribute)attribute);
                            // A null converted value leaves the column out of the SET list, so
                            // this UPDATE never sets a column to NULL; an Image whose conversion
                            // failed is the one exception, handled below.
                            if (o != null)
                            {
                                fieldName = ((DbPropertyAttribute)attribute).DbField;
                                qry += fieldName + "=@" + fieldName + ",";
                                //Parametrizzazione
                                DbParameter param = (DbParameter)command.CreateParameter();
                                param.ParameterName = "@" + fieldName;
                                param.Value = o;
                                param.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param);
                            }
                            else
                            {
                                if (mProp.PropertyType == typeof(Image))
                                {
                                    fieldName = ((DbPropertyAttribute)attribute).DbField;
                                    // This branch writes ? rather than @name. Both kinds of
                                    // placeholder are matched by position, in the order the
                                    // parameters are added.
                                    qry += fieldName + " = ? ,";
                                    DbParameter param = (DbParameter)command.CreateParameter();
                                    param.ParameterName = "@" + fieldName;
                                    param.Value = "";
                                    param.Direction = ParameterDirection.Input;
                                    command.Parameters.Add(param);
                                }
                            }
                        }
                    }
                }
            }
            // Removes the trailing comma. This expects at least one SET column; with none, the
            // last character of the SET keyword text is cut instead.
            qry = qry.Substring(0, qry.Length - 1);
            //
            //Recupero delle informazioni sulla chiave, per poterla valorizzare come parametro e con
            //il corretto campo del database
            //
            KeyInfo ki = ORMCache.GetTableKeyInfo(Object.GetType());
            PropertyInfo propKey = Object.GetType().GetProperty(ki.KeyPropertyName);
            //
            // si aggiunge il parametro relativo ai valori del DB
            //
            qry += " WHERE " + ki.KeyFieldName + "=@" + ki.KeyFieldName;
            //
            //Nuova versione con parametri
            //
            DbParameter param1 = (DbParameter)command.CreateParameter();
            param1.ParameterName = "@" + ki.KeyFieldName;
            // WhereClauseValue wins when it is set, so the update can target a row other than the
            // one named by the object's current key. For example, with the key property at 12 and
            // WhereClauseValue 7, the WHERE matches row 7.
            if (this._whereClauseValue == null || this._whereClauseValue.ToString().Length == 0)
                param1.Value = this.GetValueForProperty(propKey.GetValue(Object, null), propKey, null);
            else
                param1.Value = this._whereClauseValue;
            param1.Direction = ParameterDirection.Input;
            command.Parameters.Add(param1);
            command.CommandText = qry;
        }
        /// <summary>
        /// Costruisce una query di caricamento di un oggetto dal database in questione.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private void BuildQueryLoadFromIdMSAccess(Type type, long Id, IDbCommand command)
        {
            string qry = "";
            //
            //Recupero delle informazioni sulla chiave, per poterla valorizzare come parametro e con
            //il corretto campo del database
            //
            KeyInfo ki = ORMCache.GetTableKeyInfo(type);
            PropertyInfo propKey = type.GetProperty(ki.KeyPropertyName);
            //
            //La query di caricamento restituisce il record della tabella con la chiave indicata. 
            //
            string tableName = ORMCache.GetTableName(type);
            //nella versione parameterizzata posso utilizzare lo stesso nome del parametro
            qry = "select * FROM " + tableName + " WHERE " + ki.KeyFieldName + " = @" + ki.KeyFieldName + "_1" ;
            // The _1 suffix matches the name used in the text. The (int) cast is unchecked, so an
            // Id above int.MaxValue wraps; for example, 4294967297 becomes 1.
            DbParameter param = (DbParameter)command.CreateParameter();
            param.ParameterName = "@" + ki.KeyFieldName + "_1";
            param.Value = (int)Id;
            param.Direction = ParameterDirection.Input;
            command.Parameters.Add(param);
            command.CommandText = qry;
        }
        /// <summary>
        /// Costruisce una query di caricamento di tutti i record presenti nella tabella associata a TYPE
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private void BuildQueryLoadAllMSAccess(Type type, long Id, IDbCommand command)
        {
            // Builds select * FROM table with no filter, no ordering and no parameters.
            string qry = "";
            //
            //Recupero delle informazioni sulla chiave, per poterla valorizzare come parametro e con
            //il corretto campo del database
            //
            KeyInfo ki = ORMCache.GetTableKeyInfo(type);
            PropertyInfo propKey = type.GetProperty(ki.KeyPropertyName);
            //
            //La query di caricamento restituisce tutti i record appartenenti alla tabella. 
            //
            string tableName = ORMCache.GetTableName(type);
            qry = "select * FROM " + tableName;
            command.CommandText = qry;
        }
         /// <summary>
        /// Costruisce la query di ricerca di elementi presenti nel database corrente.
        /// </summary>
        /// <param name="Composer">Parametri di ricerca</param>
        /// <param name="ObjectType">Tipo dell'oggetto da cercare</param>
        /// <returns>Istruzione sql</returns>
        private void BuildQueryLoadFromComposerMSAccess(QueryComposer Composer, Type ObjectType, IDbCommand command)
        {
            // Builds a SELECT from the composer: a head, an optional WHERE built from
            // Composer.Items, then the ordering text. Each ordinary criterion gets a numbered
            // @column_n parameter whose value is converted by GetValueForProperty.
            string tableName = ORMCache.GetTableName(ObjectType);
            int id = 0;
            string qry = "";
            qry = "select * FROM " + tableName;
            
            // The head is chosen in this order: TopRecords above zero gives select top N *,
            // otherwise OnlyCount gives select count(*), otherwise select *. So TopRecords 10 with
            // OnlyCount also set still yields select top 10 *.
            if (Composer != null)
            {
                if (Composer.TopRecords > 0)
                    qry = "select top " + Composer.TopRecords.ToString() + " * FROM ";
                else if (Composer.OnlyCount)
                    qry = "select count(*) FROM ";
                else
                    qry = "select * FROM ";
                qry += tableName;
                // With no criteria no WHERE is written, but the ordering text below is still
                // appended.
                if (Composer.Items.Count > 0)
                {
                    qry += " WHERE ";
                    bool first = true;
                    bool paren = false;
                    foreach (ORMCriteria crit in Composer.Items)
                    {
                        // OPEN writes its own logical operator and then an opening parenthesis,
                        // even when it is the first item, and sets paren so the next criterion
                        // writes no operator of its own.
                        if (crit.Operatore == ORMTipoOperatore.OPEN)
                        {
                            qry += crit.CriterioLogicoSql + "(";
                            paren = true;
                        }
                        else if (crit.Operatore == ORMTipoOperatore.CLOSE)
                        {
                            // CLOSE only writes the closing parenthesis and does not advance the
                            // parameter numbering.
                            qry += ")";
                            paren = false;
                        }
                        else
                        {
                        

                        // The counter advances only for real criteria, so parameter names stay
                        // unique even when one column is filtered twice: two criteria on PREZZO
                        // give @PREZZO_1 and @PREZZO_2.
                        id += 1;
                        // crit.fieldName names a property of ObjectType, not a column. The column
                        // comes from that property's first DbPropertyAttribute; without one,
                        // dbField stays empty.
                        PropertyInfo mProp = ObjectType.GetProperty(crit.fieldName);
                        object[] attributes = mProp.GetCustomAttributes(true);
                        string dbField = "";
                        DbPropertyAttribute attrib = null;
                        foreach (Attribute attribute in attributes)
                        {
                            if (attribute is DbPropertyAttribute)
                            {
                                dbField = ((DbPropertyAttribute)attribute).DbField;
                                attrib = (DbPropertyAttribute)attribute;
                                break;
                            }
                        }
                        // A criterion's logical operator is written before every criterion except
                        // the first one and one directly after an opening parenthesis. Trace for A
                        // EQUAL 1, then OPEN with L, then B EQUAL 2, then C EQUAL 3 with M, then
                        // CLOSE: WHERE  A op @A_1 L( B op @B_2 M C op @C_3).
                        if (!first && !paren)
                            qry += crit.CriterioLogicoSql;
                        if (crit.Operatore != ORMTipoOperatore.IN)
                        {
                            qry += " " + dbField + " " + crit.OperatoreSql + " @" + dbField + "_" + id.ToString();
                            // The criterion value is converted the same way as the property's own
                            // value, so a DateTime becomes a day number and an encrypted string
                            // field is compared against the encrypted form of the value.
                            object obj = GetValueForProperty(crit.fieldValue, mProp, attrib);
                            //Parametrizzazione
                            DbParameter param1 = (DbParameter)command.CreateParameter();
                            param1.ParameterName = "@" + dbField + "_" + id.ToString();
                            param1.Value = obj;
                            param1.Direction = ParameterDirection.Input;
                            command.Parameters.Add(param1);
                        }
                        else
                        {
                            // For IN, the converted value's ToString goes into the text inside
                            // parentheses, with no parameter and no counter use for a name. For a
                            // property type that needs no conversion, the string 1,2,3 gives the
                            // column, the operator text, then (1,2,3).
                            qry += " " + dbField + " " + crit.OperatoreSql + " (" + GetValueForProperty(crit.fieldValue, mProp, attrib).ToString() + ")";
                        }
                        first = false;
                        paren = false;
                        }
                    }
                }
                // The ordering text is appended exactly as the composer returns it, with no
                // separator added here.
                qry += Composer.OrderByClause;
            }
            command.CommandText = qry;
        }
        /// <summary>
        /// Costruisce la query di ricerca di elementi presenti nel database corrente
        /// da cancellare.
        /// </summary>
        /// <param name="Composer">Parametri di ricerca</param>
        /// <param name="ObjectType">Tipo dell'oggetto da cercare</param>
        /// <returns>Istruzione sql</returns>
        private void BuildQueryDeleteFromComposerMSAccess(QueryComposer Composer, Type ObjectType, IDbCommand command)
        {
            // Uses the same WHERE construction as the load builder with delete FROM as the head;
            // TopRecords and OnlyCount are ignored. The ordering text is appended here too.
            string tableName = ORMCache.GetTableName(ObjectType);
            int id = 0;
            string qry = "";
            qry = "delete FROM " + tableName;

            if (Composer != null)
            {
                if (Composer.Items.Count > 0)
                {
                    qry += " WHERE ";
                    bool first = true;
                    bool paren = false;
                    foreach (ORMCriteria crit in Composer.Items)
                    {
                        if (crit.Operatore == ORMTipoOperatore.OPEN)
                        {
                            qry += crit.CriterioLogicoSql + "(";
                            paren = true;
                        }
                        else if (crit.Operatore == ORMTipoOperatore.CLOSE)
                        {
                            qry += ")";
                            paren = false;
                        }
                        else
                        {
                            id += 1;
                            PropertyInfo mProp = ObjectType.GetProperty(crit.fieldName);
                            object[] attributes = mProp.GetCustomAttributes(true);
                            string dbField = "";
                            DbPropertyAttribute attrib = null;
                            foreach (Attribute attribute in attributes)
                            {
                                if (attribute is DbPropertyAttribute)
                                {
                                    dbField = ((DbPropertyAttribute)attribute).DbField;
                                    attrib = (DbPropertyAttribute)attribute;
                                    break;
                                }
                            }
                            // Same operator rule as the load builder: no logical operator before
                            // the first criterion or right after an opening parenthesis.
                            if (!first && !paren)
                                qry += crit.CriterioLogicoSql;
                            if (crit.Operatore != ORMTipoOperatore.IN)
                            {
                                qry += " " + dbField + " " + crit.OperatoreSql + " @" + dbField + "_" + id.ToString();
                                object obj = GetValueForProperty(crit.fieldValue, mProp, attrib);
                                //Parametrizzazione
                                DbParameter param1 = (DbParameter)command.CreateParameter();
                                param1.ParameterName = "@" + dbField + "_" + id.ToString();
                                param1.Value = obj;
                                param1.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param1);
                            }
                            else
                            {
                                // IN values are written into the text here too, so the delete
                                // matches on whatever list text the converted value produces.
                                qry += " " + dbField + " " + crit.OperatoreSql + " (" + GetValueForProperty(crit.fieldValue, mProp, attrib).ToString() + ")";
                            }
                            first = false;
                            paren = false;
                        }
                    }
                }
                qry += Composer.OrderByClause;
            }
            command.CommandText = qry;
        }


        //****************************************************************
        //*********************** DatabaseType MSSQL ***************
        //****************************************************************

        /// <summary>
        /// Costruisce la query di inserimento di un oggetto nel database in questione.
        /// </summary>
        /// <param name="Object">Oggetto da inserire</param>
        private void BuildQueryInsertMSSQL(object Object, IDbCommand command)
        {
            // Uses ? placeholders, which OleDb matches strictly by the order in which parameters
            // are added, so the names set below play no part in binding. Unlike the Access and
            // MySQL inserts, every ToWrite property gets a column, even when its value is null.
            string fieldName = "";
            string fieldNameString = "";
            string fieldValues = "";
            Type objType = Object.GetType();
            string tableName = ORMCache.GetTableName(Object.GetType());

            fieldNameString = "(";
            fieldValues = " VALUES (";

           PropertyInfo[] propInfos = objType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
            foreach (PropertyInfo mProp in propInfos)
            {
                object[] attributes = mProp.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes)
                {
                    if (attribute is DbPropertyAttribute)
                    {
                        if (((DbPropertyAttribute)attribute).ToWrite)
                        {
                            object o = this.GetValueForProperty(mProp.GetValue(Object, null), mProp, (DbPropertyAttribute)attribute);
                            if (o != null)
                            {
                                fieldName = ((DbPropertyAttribute)attribute).DbField;
                                fieldNameString += fieldName + ",";
                                //
                                //Parametrizzazione, i parametri vengono inseriti dopo
                                //
                                DbParameter param = (DbParameter)command.CreateParameter();
                                param.ParameterName = fieldName;
                                param.Value = o;
                                param.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param);
                                fieldValues += " ? ,";
                            }
                            else
                            {
                                fieldName = ((DbPropertyAttribute)attribute).DbField;
                                fieldNameString += fieldName + ",";
                                //Parametrizzazione
                                DbParameter param = (DbParameter)command.CreateParameter();
                                param.ParameterName = fieldName;
                                // An Image whose conversion failed gets an empty string; any other
                                // null value is sent as DBNull, so the column is set to NULL.
                                param.Value = mProp.PropertyType == typeof(Image) ? (object)"" : DBNull.Value;
                                param.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param);
                                fieldValues += " ? ,";
                            }
                        }
                    }
                }
            }
            // Cutting the last character drops the trailing comma from each list; this expects at
            // least one ToWrite property.
            fieldNameString = fieldNameString.Substring(0, fieldNameString.Length - 1) + ")";
            fieldValues = fieldValues.Substring(0, fieldValues.Length - 1) + ")";
            command.CommandText = "INSERT INTO " + tableName + fieldNameString + " " + fieldValues;
        }

        /// <summary>
        /// Costruisce la query di cancellazione di un record inserito dell'oggetto nel database in questione.
        /// </summary>
        /// <param name="Object"></param>
        private void BuildQueryDeleteMSSQL(object Object, IDbCommand command)
        {
            // Same as the Access version except for the ? placeholder, filled by the single
            // parameter in position.
            string qry = "";
           
            Type objType = Object.GetType();
            KeyInfo ki = ORMCache.GetTableKeyInfo(objType);
            PropertyInfo piKey = objType.GetProperty(ki.KeyPropertyName);
            string tableName = ORMCache.GetTableName(Object.GetType());
            qry = "DELETE FROM " + tableName;
            if (Object != null)
            {
                qry += " WHERE " + ki.KeyFieldName + "= ? ";
                DbParameter param = (DbParameter)command.CreateParameter();
                param.ParameterName = ki.KeyFieldName;
                object o = this.GetValueForProperty(piKey.GetValue(Object, null), piKey, null);
                param.Value = o;
                param.Direction = ParameterDirection.Input;
                command.Parameters.Add(param);
            }
            command.CommandText = qry;
        }
        /// <summary>
        /// costruisce una query di cancellazione partendo dalla tipologia di oggetto e l'id definito nel paramero passato
        /// ATTENZIONE CON IL CORRETTO valore del campo "KEY" relativo alla tabella
        /// </summary>
        /// <param name="ObjectType">Tipologia di oggetto che definisce la tabella di recupero</param>
        /// <param name="Id">Key relativa al record della tabella</param>
        /// <param name="command">Istruzione sql</param>
        private void BuildQueryDeleteMSSQL(Type ObjectType, int Id, IDbCommand command)
        {
            // The Id is sent as an int with no conversion; the key column must hold that raw
            // value.
            string qry = "";
            KeyInfo ki = ORMCache.GetTableKeyInfo(ObjectType);
            PropertyInfo piKey = ObjectType.GetProperty(ki.KeyFieldName);
            string tableName = ORMCache.GetTableName(ObjectType);
            qry = "DELETE FROM " + tableName;
            qry += " WHERE " + ki.KeyFieldName + "= ?";
            DbParameter param = (DbParameter)command.CreateParameter();
            param.ParameterName = ki.KeyFieldName;
            param.Value = Id;
            param.Direction = ParameterDirection.Input;
            command.Parameters.Add(param);
            command.CommandText = qry;
        }

        /// <summary>
        /// Costruisce la istruzione SQL per la cancellazione dei record senza alcuna condizione.
        /// </summary>
        /// <param name="Object"></param>
        private void BuildQueryEraseMSSQL(object Object, IDbCommand command)
        {
            // Only the table name is used; the DELETE has no WHERE, so it empties the table.
            string qry = "";
            Type objType = Object.GetType();
            KeyInfo ki = ORMCache.GetTableKeyInfo(objType);
            PropertyInfo piKey = objType.GetProperty(ki.KeyFieldName);
            string tableName = ORMCache.GetTableName(Object.GetType());
            qry = "DELETE FROM " + tableName;
            command.CommandText = qry;
        }


        /// <summary>
        /// Costruisce la query di aggiornamento di un oggetto nel database in questione.
        /// </summary>
        /// <param name="Object"></param>
        private void BuildQueryUpdateMSSQL(object Object, IDbCommand command)
        {
            // Differs from the Access version only in using ? for every placeholder. The key
            // parameter is added last because it fills the last placeholder, the one in the WHERE.
            string fieldName = "";
            string qry = "";
            string tableName = ORMCache.GetTableName(Object.GetType());
            qry = "UPDATE " + tableName + " SET ";
            //
            //Lettura delle proprietà dell'oggetto con l'ausilio del metodo GetProperties. Per 
            //ognuna di esse verranno cercati gli attributi associati, con i quali sarà possibile
            //permettere la costruzione della query
            //
            foreach (PropertyInfo mProp in Object.GetType().GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public))
            {
                object[] attributes = mProp.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes)
                {
                    if (attribute is DbPropertyAttribute)
                    {
                        if (((DbPropertyAttribute)attribute).ToWrite)
                        {
                            object o = this.GetValueForProperty(mProp.GetValue(Object, null), mProp, (DbPropertyAttribute)attribute);
                            // As in the other updates, a null converted value leaves the column
                            // out; only this dialect's insert writes DBNull.
                            if (o != null)
                            {
                                fieldName = ((DbPropertyAttribute)attribute).DbField;
                                qry += fieldName + " = ? ,";
                                DbParameter param = (DbParameter)command.CreateParameter();
                                param.ParameterName = fieldName;
                                param.Value = o;
                                param.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param);
                            }
                            else
                            {
                                if (mProp.PropertyType == typeof(Image))
                                {
                                    fieldName = ((DbPropertyAttribute)attribute).DbField;
                                    qry += fieldName + " = ? ,";
                                    DbParameter param = (DbParameter)command.CreateParameter();
                                    param.ParameterName = "@" + fieldName;
                                    param.Value = "";
                                    param.Direction = ParameterDirection.Input;
                                    command.Parameters.Add(param);
                                }
                            }
                        }
                    }
                }
            }
            qry = qry.Substring(0, qry.Length - 1);
            //
            //Recupero delle informazioni sulla chiave, per poterla valorizzare come parametro e con
            //il corretto campo del database
            //
            KeyInfo ki = ORMCache.GetTableKeyInfo(Object.GetType());
            PropertyInfo propKey = Object.GetType().GetProperty(ki.KeyPropertyName);
            //
            // si aggiunge il parametro relativo ai valori del DB
            //
            qry += " WHERE " + ki.KeyFieldName + " =  ?";
            //
            //Nuova versione con parametri
            //
            DbParameter param1 = (DbParameter)command.CreateParameter();
            param1.ParameterName = ki.KeyFieldName;
            // Same WhereClauseValue rule as the other updates: a non-empty override replaces the
            // object's key value.
            if (this._whereClauseValue == null || this._whereClauseValue.ToString().Length == 0)
                param1.Value = this.GetValueForProperty(propKey.GetValue(Object, null), propKey, null);
            else
                param1.Value = this._whereClauseValue;
            param1.Direction = ParameterDirection.Input;
            command.Parameters.Add(param1);
            command.CommandText = qry;
        }

        /// <summary>
        /// Costruisce una query di caricamento di un oggetto dal database in questione.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private void BuildQueryLoadFromIdMSSQL(Type type, long Id, IDbCommand command)
        {
            // Unlike the Access builder, the Id is sent as a long, with no cast to int.
            string qry = "";
            //
            //Recupero delle informazioni sulla chiave, per poterla valorizzare come parametro e con
            //il corretto campo del database
            //
            KeyInfo ki = ORMCache.GetTableKeyInfo(type);
            PropertyInfo propKey = type.GetProperty(ki.KeyPropertyName);
            //
            //La query di caricamento restituisce il record della tabella con la chiave indicata. 
            //
            string tableName = ORMCache.GetTableName(type);
            qry = "select * FROM " + tableName + " WHERE " + ki.KeyFieldName + " = ? ";
            DbParameter param = (DbParameter)command.CreateParameter();
            param.ParameterName = ki.KeyFieldName ;
            param.Value = Id;
            param.Direction = ParameterDirection.Input;
            command.Parameters.Add(param);
            command.CommandText = qry;
        }

        /// <summary>
        /// Costruisce una query di caricamento di tutti i record presenti nella tabella associata a TYPE
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private void BuildQueryLoadAllMSSQL(Type type, long Id, IDbCommand command)
        {
            // Builds select * FROM table with no filter, no ordering and no parameters.
            string qry = "";
            //
            //Recupero delle informazioni sulla chiave, per poterla valorizzare come parametro e con
            //il corretto campo del database
            //
            KeyInfo ki = ORMCache.GetTableKeyInfo(type);
            PropertyInfo propKey = type.GetProperty(ki.KeyPropertyName);
            //
            //La query di caricamento restituisce tutti i record appartenenti alla tabella. 
            //
            string tableName = ORMCache.GetTableName(type);
            qry = "select * FROM " + tableName;
            command.CommandText = qry;
        }
        /// <summary>
        /// Costruisce la query di ricerca di elementi presenti nel database corrente.
        /// </summary>
        /// <param name="Composer">Parametri di ricerca</param>
        /// <param name="ObjectType">Tipo dell'oggetto da cercare</param>
        /// <returns>Istruzione sql</returns>
        private void BuildQueryLoadFromComposerMSSQL(QueryComposer Composer, Type ObjectType, IDbCommand command)
        {
            // Same head and WHERE rules as the Access builder, but the placeholders are ? and each
            // parameter is named after its bare column. The counter still advances but is not used
            // in any name, and repeated names are allowed because binding is by position.
            string tableName = ORMCache.GetTableName(ObjectType);
            int id = 0;
            string qry = "";
            qry = "select * FROM " + tableName;
            if (Composer != null)
            {
                if (Composer.TopRecords > 0)
                    qry = "select top " + Composer.TopRecords.ToString() + " * FROM ";
                else if (Composer.OnlyCount)
                    qry = "select count(*) FROM ";
                else
                    qry = "select * FROM ";
                qry += tableName;
                if (Composer.Items.Count > 0)
                {
                    qry += " WHERE ";
                    bool first = true;
                    bool paren = false;
                    foreach (ORMCriteria crit in Composer.Items)
                    {
                        if (crit.Operatore == ORMTipoOperatore.OPEN)
                        {
                            qry += crit.CriterioLogicoSql + "(";
                            paren = true;
                        }
                        else if (crit.Operatore == ORMTipoOperatore.CLOSE)
                        {
                            qry += ")";
                            paren = false;
                        }
                        else
                        {
                            id += 1;
                            PropertyInfo mProp = ObjectType.GetProperty(crit.fieldName);
                            object[] attributes = mProp.GetCustomAttributes(true);
                            string dbField = "";
                            DbPropertyAttribute attrib = null;
                            foreach (Attribute attribute in attributes)
                            {
                                if (attribute is DbPropertyAttribute)
                                {
                                    attrib = (DbPropertyAttribute)attribute;
                                    dbField = ((DbPropertyAttribute)attribute).DbField;
                                    break;
                                }
                            }
                            // The logical operator is skipped for the first criterion and for one
                            // directly after an opening parenthesis.
                            if (!first && !paren)
                                qry += crit.CriterioLogicoSql;
                            if (crit.Operatore != ORMTipoOperatore.IN)
                            {
                                qry += " " + dbField + " " + crit.OperatoreSql + " ? ";
                                object obj = GetValueForProperty(crit.fieldValue, mProp, attrib);
                                //Parametrizzazione
                                DbParameter param1 = (DbParameter)command.CreateParameter();
                                param1.ParameterName = dbField; 
                                param1.Value = obj;
                                param1.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param1);
                            }
                            else
                            {
                                // IN values are written into the text, not passed as parameters,
                                // so they add no entry to the positional list.
                                qry += " " + dbField + " " + crit.OperatoreSql + " (" + GetValueForProperty(crit.fieldValue, mProp, attrib).ToString() + ")";
                            }
                            first = false;
                            paren = false;
                        }
                    }
                }
                qry += Composer.OrderByClause;
            }
            command.CommandText = qry;
        }

        /// <summary>
        /// Costruisce la query di ricerca di elementi presenti nel database corrente
        /// da cancellare.
        /// </summary>
        /// <param name="Composer">Parametri di ricerca</param>
        /// <param name="ObjectType">Tipo dell'oggetto da cercare</param>
        /// <returns>Istruzione sql</returns>
        private void BuildQueryDeleteFromComposerMSSQL(QueryComposer Composer, Type ObjectType, IDbCommand command)
        {
            // Same WHERE construction as the SQL Server load builder with delete FROM as the head;
            // TopRecords and OnlyCount play no part.
            string tableName = ORMCache.GetTableName(ObjectType);
            int id = 0;
            string qry = "";
            qry = "delete FROM " + tableName;

            if (Composer != null)
            {
                if (Composer.Items.Count > 0)
                {
                    qry += " WHERE ";
                    bool first = true;
                    bool paren = false;
                    foreach (ORMCriteria crit in Composer.Items)
                    {
                        if (crit.Operatore == ORMTipoOperatore.OPEN)
                        {
                            qry += crit.CriterioLogicoSql + "(";
                            paren = true;
                        }
                        else if (crit.Operatore == ORMTipoOperatore.CLOSE)
                        {
                            qry += ")";
                            paren = false;
                        }
                        else
                        {
                            id += 1;
                            PropertyInfo mProp = ObjectType.GetProperty(crit.fieldName);
                            object[] attributes = mProp.GetCustomAttributes(true);
                            string dbField = "";
                            DbPropertyAttribute attrib = null;
                            foreach (Attribute attribute in attributes)
                            {
                                if (attribute is DbPropertyAttribute)
                                {
                                    attrib = (DbPropertyAttribute)attribute;
                                    dbField = ((DbPropertyAttribute)attribute).DbField;
                                    break;
                                }
                            }
                            if (!first && !paren)
                                qry += crit.CriterioLogicoSql;
                            if (crit.Operatore != ORMTipoOperatore.IN)
                            {
                                qry += " " + dbField + " " + crit.OperatoreSql + " ? ";
                                object obj = GetValueForProperty(crit.fieldValue, mProp, attrib);
                                //Parametrizzazione
                                DbParameter param1 = (DbParameter)command.CreateParameter();
                                param1.ParameterName = dbField ;
                                param1.Value = obj;
                                param1.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param1);
                            }
                            else
                            {
                                qry += " " + dbField + " " + crit.OperatoreSql + " (" + GetValueForProperty(crit.fieldValue, mProp, attrib).ToString() + ")";
                            }
                            first = false;
                            paren = false;
                        }
                    }
                }
                // The ordering text is appended to the DELETE exactly as the composer returns it.
                qry += Composer.OrderByClause;
            }
            command.CommandText = qry;
        }

        //****************************************************************
        //*********************** DatabaseType MYSQL ***************
        //****************************************************************

        /// <summary>
        /// Costruisce la query di inserimento di un oggetto nel database in questione.
        /// </summary>
        /// <param name="Object">Oggetto da inserire</param>
        private void BuildQueryInsertMYSQL(object Object, IDbCommand command)
        {
            // Like the SQL Server insert, it uses ? placeholders. Like the Access insert, it
            // leaves out a column whose value is null, except for an Image whose conversion
            // failed, which gets an empty string. DateTime values reach this builder unconverted,
            // because GetValueForProperty changes dates only for Access and SQL Server.
            string fieldName = "";
            string fieldNameString = "";
            string fieldValues = "";
            Type objType = Object.GetType();
            string tableName = ORMCache.GetTableName(Object.GetType());

            fieldNameString = "(";
            fieldValues = " VALUES (";

            PropertyInfo[] propInfos = objType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
            foreach (PropertyInfo mProp in propInfos)
            {
                object[] attributes = mProp.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes)
                {
                    if (attribute is DbPropertyAttribute)
                    {
                        if (((DbPropertyAttribute)attribute).ToWrite)
                        {
                            object o = this.GetValueForProperty(mProp.GetValue(Object, null), mProp, (DbPropertyAttribute)attribute);
                            if (o != null)
                            {
                                fieldName = ((DbPropertyAttribute)attribute).DbField;
                                fieldNameString += fieldName + ",";
                                //
                                //Parametrizzazione, i parametri vengono inseriti dopo
                                //
                                DbParameter param = (DbParameter)command.CreateParameter();
                                param.ParameterName = fieldName;
                                param.Value = o;
                                param.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param);
                                fieldValues += " ? ,";
                            }
                            else
                            {
                                if (mProp.PropertyType == typeof(Image))
                                {
                                    fieldName = ((DbPropertyAttribute)attribute).DbField;
                                    fieldNameString += fieldName + ",";
                                    //Parametrizzazione
                                    DbParameter param = (DbParameter)command.CreateParameter();
                                    param.ParameterName = fieldName;
                                    param.Value = "";
                                    param.Direction = ParameterDirection.Input;
                                    command.Parameters.Add(param);
                                    fieldValues += " ? ,";
                                }
                            }
                        }
                    }
                }
            }
            fieldNameString = fieldNameString.Substring(0, fieldNameString.Length - 1) + ")";
            fieldValues = fieldValues.Substring(0, fieldValues.Length - 1) + ")";
            command.CommandText = "INSERT INTO " + tableName + fieldNameString + " " + fieldValues;
        }
        /// <summary>
        /// Costruisce la query di cancellazione di un record inserito dell'oggetto nel database in questione.
        /// </summary>
        /// <param name="Object"></param>
        private void BuildQueryDeleteMYSQL(object Object, IDbCommand command)
        {
            // Deletes the row whose key matches the object's key value, converted without an
            // attribute, through one positional parameter.
            string qry = "";
            Type objType = Object.GetType();
            KeyInfo ki = ORMCache.GetTableKeyInfo(objType);
            PropertyInfo piKey = objType.GetProperty(ki.KeyPropertyName);
            string tableName = ORMCache.GetTableName(Object.GetType());
            qry = "DELETE FROM " + tableName;
            if (Object != null)
            {
                qry += " WHERE " + ki.KeyFieldName + "= ? ";
                DbParameter param = (DbParameter)command.CreateParameter();
                param.ParameterName = ki.KeyFieldName;
                param.Value = this.GetValueForProperty(piKey.GetValue(Object, null), piKey, null);
                param.Direction = ParameterDirection.Input;
                command.Parameters.Add(param);
            }
            command.CommandText = qry;
        }
        /// <summary>
        /// costruisce una query di cancellazione partendo dalla tipologia di oggetto e l'id definito nel paramero passato
        /// ATTENZIONE CON IL CORRETTO valore del campo "KEY" relativo alla tabella
        /// </summary>
        /// <param name="ObjectType">Tipologia di oggetto che definisce la tabella di recupero</param>
        /// <param name="Id">Key relativa al record della tabella</param>
        /// <param name="command">Istruzione sql</param>
        private void BuildQueryDeleteMYSQL(Type ObjectType, int Id, IDbCommand command)
        {
            // The Id is sent as an int with no conversion.
            string qry = "";
            KeyInfo ki = ORMCache.GetTableKeyInfo(ObjectType);
            PropertyInfo piKey = ObjectType.GetProperty(ki.KeyFieldName);
            string tableName = ORMCache.GetTableName(ObjectType);
            qry = "DELETE FROM " + tableName;
            qry += " WHERE " + ki.KeyFieldName + "= ?";
            DbParameter param = (DbParameter)command.CreateParameter();
            param.ParameterName = ki.KeyFieldName;
            param.Value = Id;
            param.Direction = ParameterDirection.Input;
            command.Parameters.Add(param);
            command.CommandText = qry;
        }

        /// <summary>
        /// Costruisce la istruzione SQL per la cancellazione dei record senza alcuna condizione.
        /// </summary>
        /// <param name="Object"></param>
        private void BuildQueryEraseMYSQL(object Object, IDbCommand command)
        {
            // Only the table name is used, so the statement deletes every row.
            string qry = "";
            Type objType = Object.GetType();
            KeyInfo ki = ORMCache.GetTableKeyInfo(objType);
            PropertyInfo piKey = objType.GetProperty(ki.KeyFieldName);
            string tableName = ORMCache.GetTableName(Object.GetType());
            qry = "DELETE FROM " + tableName;
            command.CommandText = qry;
        }


        /// <summary>
        /// Costruisce la query di aggiornamento di un oggetto nel database in questione.
        /// </summary>
        /// <param name="Object"></param>
        private void BuildQueryUpdateMYSQL(object Object, IDbCommand command)
        {
            // Same shape as the SQL Server update: SET columns first, key last, all as ?
            // placeholders in the order parameters are added.
            string fieldName = "";
            string qry = "";
            string tableName = ORMCache.GetTableName(Object.GetType());
            qry = "UPDATE " + tableName + " SET ";
            //
            //Lettura delle proprietà dell'oggetto con l'ausilio del metodo GetProperties. Per 
            //ognuna di esse verranno cercati gli attributi associati, con i quali sarà possibile
            //permettere la costruzione della query
            //
            foreach (PropertyInfo mProp in Object.GetType().GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public))
            {
                object[] attributes = mProp.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes)
                {
                    if (attribute is DbPropertyAttribute)
                    {
                        if (((DbPropertyAttribute)attribute).ToWrite)
                        {
                            object o = this.GetValueForProperty(mProp.GetValue(Object, null), mProp, (DbPropertyAttribute)attribute);
                            if (o != null)
                            {
                                fieldName = ((DbPropertyAttribute)attribute).DbField;
                                qry += fieldName + " = ? ,";
                                DbParameter param = (DbParameter)command.CreateParameter();
                                // The @ prefix on the name has no effect on matching, because ODBC
                                // binds each ? by position.
                                param.ParameterName = "@" + fieldName;
                                param.Value = o;
                                param.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param);
                            }
                            else
                            {
                                if (mProp.PropertyType == typeof(Image))
                                {
                                    fieldName = ((DbPropertyAttribute)attribute).DbField;
                                    qry += fieldName + " = ? ,";
                                    DbParameter param = (DbParameter)command.CreateParameter();
                                    param.ParameterName = "@" + fieldName;
                                    param.Value = "";
                                    param.Direction = ParameterDirection.Input;
                                    command.Parameters.Add(param);
                                }
                            }
                        }
                    }
                }
            }
            qry = qry.Substring(0, qry.Length - 1);
            //
            //Recupero delle informazioni sulla chiave, per poterla valorizzare come parametro e con
            //il corretto campo del database
            //
            KeyInfo ki = ORMCache.GetTableKeyInfo(Object.GetType());
            PropertyInfo propKey = Object.GetType().GetProperty(ki.KeyPropertyName);
            //
            // si aggiunge il parametro relativo ai valori del DB
            //
            qry += " WHERE " + ki.KeyFieldName + " =  ?";
            //
            //Nuova versione con parametri
            //
            DbParameter param1 = (DbParameter)command.CreateParameter();
            param1.ParameterName = ki.KeyFieldName;
            // Same WhereClauseValue rule as the other updates.
            if (this._whereClauseValue == null || this._whereClauseValue.ToString().Length == 0)
                param1.Value = this.GetValueForProperty(propKey.GetValue(Object, null), propKey, null);
            else
                param1.Value = this._whereClauseValue;
            param1.Direction = ParameterDirection.Input;
            command.Parameters.Add(param1);
            command.CommandText = qry;
        }
        /// <summary>
        /// Costruisce una query di caricamento di un oggetto dal database in questione.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private void BuildQueryLoadFromIdMYSQL(Type type, long Id, IDbCommand command)
        {
            // The Id is sent as a long, as in the SQL Server builder.
            string qry = "";
            //
            //Recupero delle informazioni sulla chiave, per poterla valorizzare come parametro e con
            //il corretto campo del database
            //
            KeyInfo ki = ORMCache.GetTableKeyInfo(type);
            PropertyInfo propKey = type.GetProperty(ki.KeyPropertyName);
            //
            //La query di caricamento restituisce il record della tabella con la chiave indicata. 
            //
            string tableName = ORMCache.GetTableName(type);
            qry = "select * FROM " + tableName + " WHERE " + ki.KeyFieldName + " = ? ";
            DbParameter param = (DbParameter)command.CreateParameter();
            param.ParameterName = ki.KeyFieldName;
            param.Value = Id;
            param.Direction = ParameterDirection.Input;
            command.Parameters.Add(param);
            command.CommandText = qry;
        }

        /// <summary>
        /// Costruisce una query di caricamento di tutti i record presenti nella tabella associata a TYPE
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private void BuildQueryLoadAllMYSQL(Type type, long Id, IDbCommand command)
        {
            // Builds select * FROM table with no filter, no ordering and no parameters.
            string qry = "";
            //
            //Recupero delle informazioni sulla chiave, per poterla valorizzare come parametro e con
            //il corretto campo del database
            //
            KeyInfo ki = ORMCache.GetTableKeyInfo(type);
            PropertyInfo propKey = type.GetProperty(ki.KeyPropertyName);
            //
            //La query di caricamento restituisce tutti i record appartenenti alla tabella. 
            //
            string tableName = ORMCache.GetTableName(type);
            qry = "select * FROM " + tableName;
            command.CommandText = qry;
        }
        /// <summary>
        /// Costruisce la query di ricerca di elementi presenti nel database corrente.
        /// </summary>
        /// <param name="Composer">Parametri di ricerca</param>
        /// <param name="ObjectType">Tipo dell'oggetto da cercare</param>
        /// <returns>Istruzione sql</returns>
        private void BuildQueryLoadFromComposerMYSQL(QueryComposer Composer, Type ObjectType, IDbCommand command)
        {
            // Same WHERE rules as the SQL Server builder. Instead of a TOP in the head, any row
            // limit is appended after the ordering text.
            string tableName = ORMCache.GetTableName(ObjectType);
            int id = 0;
            string qry = "";
            qry = "select * FROM " + tableName;
            if (Composer != null)
            {
                // MySQL has no TOP: TopRecords becomes a LIMIT after the ordering.
                if (Composer.TopRecords > 0)
                    qry = "select * FROM ";
                else if (Composer.OnlyCount)
                    qry = "select count(*) FROM ";
                else
                    qry = "select * FROM ";
                // count(*) is chosen only when TopRecords is zero, as in the other dialects.
                qry += tableName;
                if (Composer.Items.Count > 0)
                {
                    qry += " WHERE ";
                    bool first = true;
                    bool paren = false;
                    foreach (ORMCriteria crit in Composer.Items)
                    {
                        if (crit.Operatore == ORMTipoOperatore.OPEN)
                        {
                            qry += crit.CriterioLogicoSql + "(";
                            paren = true;
                        }
                        else if (crit.Operatore == ORMTipoOperatore.CLOSE)
                        {
                            qry += ")";
                            paren = false;
                        }
                        else
                        {
                            id += 1;
                            PropertyInfo mProp = ObjectType.GetProperty(crit.fieldName);
                            object[] attributes = mProp.GetCustomAttributes(true);
                            string dbField = "";
                            DbPropertyAttribute attrib = null;
                            foreach (Attribute attribute in attributes)
                            {
                                if (attribute is DbPropertyAttribute)
                                {
                                    attrib = (DbPropertyAttribute)attribute;
                                    dbField = ((DbPropertyAttribute)attribute).DbField;
                                    break;
                                }
                            }
                            if (!first && !paren)
                                qry += crit.CriterioLogicoSql;
                            if (crit.Operatore != ORMTipoOperatore.IN)
                            {
                                qry += " " + dbField + " " + crit.OperatoreSql + " ? ";
                                object obj = GetValueForProperty(crit.fieldValue, mProp, attrib);
                                //Parametrizzazione
                                DbParameter param1 = (DbParameter)command.CreateParameter();
                                param1.ParameterName = dbField;
                                param1.Value = obj;
                                param1.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param1);
                            }
                            else
                            {
                                qry += " " + dbField + " " + crit.OperatoreSql + " (" + GetValueForProperty(crit.fieldValue, mProp, attrib).ToString() + ")";
                            }
                            first = false;
                            paren = false;
                        }
                    }
                }
                qry += Composer.OrderByClause;
                // The limit's parameter is added after every criterion parameter because its ? is
                // the last one in the text. For example, TopRecords 5 with one ordinary criterion
                // gives two parameters, the criterion value and then 5.
                if (Composer.TopRecords > 0)
                {
                    qry += " LIMIT ?";
                    DbParameter paramTop = (DbParameter)command.CreateParameter();
                    paramTop.ParameterName = "TopRecords";
                    paramTop.Value = Composer.TopRecords;
                    paramTop.Direction = ParameterDirection.Input;
                    command.Parameters.Add(paramTop);
                }
            }
            command.CommandText = qry;
        }
  
        /// <summary>
        /// Costruisce la query di ricerca di elementi presenti nel database corrente
        /// da cancellare.
        /// </summary>
        /// <param name="Composer">Parametri di ricerca</param>
        /// <param name="ObjectType">Tipo dell'oggetto da cercare</param>
        /// <returns>Istruzione sql</returns>
        private void BuildQueryDeleteFromComposerMYSQL(QueryComposer Composer, Type ObjectType, IDbCommand command)
        {
            // Ignores TopRecords, so the DELETE gets no LIMIT; only the criteria and the ordering
            // text are used.
            string tableName = ORMCache.GetTableName(ObjectType);
            int id = 0;
            string qry = "";
            qry = "delete FROM " + tableName;

            if (Composer != null)
            {
                if (Composer.Items.Count > 0)
                {
                    qry += " WHERE ";
                    bool first = true;
                    bool paren = false;
                    foreach (ORMCriteria crit in Composer.Items)
                    {
                        if (crit.Operatore == ORMTipoOperatore.OPEN)
                        {
                            qry += crit.CriterioLogicoSql + "(";
                            paren = true;
                        }
                        else if (crit.Operatore == ORMTipoOperatore.CLOSE)
                        {
                            qry += ")";
                            paren = false;
                        }
                        else
                        {
                            id += 1;
                            PropertyInfo mProp = ObjectType.GetProperty(crit.fieldName);
                            object[] attributes = mProp.GetCustomAttributes(true);
                            string dbField = "";
                            DbPropertyAttribute attrib = null;
                            foreach (Attribute attribute in attributes)
                            {
                                if (attribute is DbPropertyAttribute)
                                {
                                    attrib = (DbPropertyAttribute)attribute;
                                    dbField = ((DbPropertyAttribute)attribute).DbField;
                                    break;
                                }
                            }
                            if (!first && !paren)
                                qry += crit.CriterioLogicoSql;
                            if (crit.Operatore != ORMTipoOperatore.IN)
                            {
                                qry += " " + dbField + " " + crit.OperatoreSql + " ? ";
                                object obj = GetValueForProperty(crit.fieldValue, mProp, attrib);
                                //Parametrizzazione
                                DbParameter param1 = (DbParameter)command.CreateParameter();
                                param1.ParameterName = dbField;
                                param1.Value = obj;
                                param1.Direction = ParameterDirection.Input;
                                command.Parameters.Add(param1);
                            }
                            else
                            {
                                qry += " " + dbField + " " + crit.OperatoreSql + " (" + GetValueForProperty(crit.fieldValue, mProp, attrib).ToString() + ")";
                            }
                            first = false;
                            paren = false;
                        }
                    }
                }
                qry += Composer.OrderByClause;
            }
            command.CommandText = qry;
        }


        //****************************************************************
        //*********************** FUNZIONI COMUNI ************************
        //****************************************************************
        /// <summary>
        /// Restituisce il valore della property passato, gestendo se necessario anche la conversione.
        /// </summary>
        /// <param name="Value">Valore da convertire</param>
        /// <param name="mProp">Info sulla proprietà dell'oggetto</param>
        /// <param name="attribute">Informazioni sulla manipolazione da effettuare sul dato</param>
        /// <returns></returns>
        private object GetValueForProperty(object Value, PropertyInfo mProp, DbPropertyAttribute attribute)
        {
            // Converts a property value into the value sent as a parameter, chosen by the
            // property's declared type. Types not listed below pass through unchanged, null
            // included.
            object retObj = null;
                retObj = Value;
                if (mProp.PropertyType == typeof(DateTime))
                {
                    // Access gets the OLE Automation day count; for example, 2000-01-01 at noon
                    // gives 36526.5. SQL Server gets that number minus 2, so 1900-01-01, which
                    // gives 2.0, becomes 0. MySQL gets the DateTime unchanged.
                    if (this._databaseType == DatabaseType.MOD_ACCDB2007)
                        retObj = ((DateTime)Value).ToOADate();
                    else if (this._databaseType == DatabaseType.MOD_MSSQL)
                        retObj = ((DateTime)Value).ToOADate() - 2;
                }
                else if (mProp.PropertyType == typeof(decimal))
                {
                    // Decimals are sent as strings. Convert.ToString uses the current culture,
                    // then every dot becomes a comma, so 12.5 formatted as "12.5" is sent as
                    // "12,5", and one already formatted as "12,5" stays the same.
                    string s = Convert.ToString(Value);
                    s = s.Replace('.', ',');
                    retObj = s;
                }
                else if (mProp.PropertyType.BaseType.FullName.Equals("System.Enum"))
                {
                    //Gestione degli enum da recuperare dal database
                    retObj = EnumUtils.GetDBValueValue(Value);
                }
                else if (mProp.PropertyType == typeof(Image))
                {
                    // An Image is copied into a Bitmap and encoded as JPEG bytes. A failure gives
                    // null, which the insert and update builders handle specially, and a null
                    // Image gives an empty string.
                    if (Value != null)
                    {
                        try
                        {
                            using (Bitmap immagine = new Bitmap(Value as Image))
                            {
                                MemoryStream ms = new System.IO.MemoryStream();
                                immagine.Save(ms, ImageFormat.Jpeg);
                                retObj = ms.ToArray();
                            }
                        }
                        catch
                        {
                            retObj = null;
                        }
                    }
                    else
                        retObj = "";
                }
                else if (mProp.PropertyType == typeof(Byte[]))
                {
                    // A byte array passes through as it is; a null array becomes an empty string
                    // rather than null, so the builders still write its column.
                    if (Value != null)
                    {
                        try
                        {
                            retObj = Value;
                        }
                        catch
                        {
                            retObj = null;
                        }
                    }
                    else
                        retObj = "";
                }
                // Others.Crypt runs last, on the string after any conversion, with a fixed key
                // string. ReaderToObj passes the same key to Others.Decrypt, so both sides must
                // keep that key in step.
                if (attribute != null && attribute.IsCrypted && mProp.PropertyType == typeof(string))
                {
                    retObj = MSUtilities.Others.Crypt((string)retObj, "CRYPT_KEY_PLACEHOLDER");
                }
            return retObj;
        }
        /// <summary>
        /// Converte il record corrente di un reader in formato object, valorizzando le proprietà
        /// associate ai campi del database.
        /// </summary>
        /// <param name="aReader"></param>
        /// <param name="Object"></param>
        /// <param name="propInfos"></param>
        private void ReaderToObj(IDataReader aReader, object Object, PropertyInfo[] propInfos)
        {
            // Fills each property that carries a DbPropertyAttribute from the column named by its
            // DbField. A column holding DBNull leaves the property untouched, so it keeps whatever
            // value the constructor gave it.
            foreach (PropertyInfo mProp in propInfos)
            {
                object[] attributes = mProp.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes)
                {
                    if (attribute is DbPropertyAttribute)
                    {
                        try
                        {
                            // The lookup by name needs the column to be in the result; a missing
                            // column throws, and the catch below passes the exception on.
                            if (aReader[((DbPropertyAttribute)attribute).DbField] is DBNull == false)
                            {
                                //
                                //Verifichiamo se si tratta di un Enum e dobbiamo provvedere a restituire un valore valide
                                //
                                if (mProp.PropertyType.BaseType.FullName.Equals("System.Enum"))
                                {
                                    // Enums are rebuilt from the column's string form through
                                    // EnumUtils.GetEnumValueFromDB and the property's enum type.
                                    object eValue = EnumUtils.GetEnumValueFromDB(mProp.PropertyType, aReader[((DbPropertyAttribute)attribute).DbField].ToString());
                                    mProp.SetValue(Object, eValue, null);
                                }
                                else if (mProp.PropertyType.FullName.Equals("System.DateTime"))
                                {
                                    //
                                    //Gestione dei campi nulli => presenti all'interno del DB.
                                    //
                                    object obj = aReader[((DbPropertyAttribute)attribute).DbField];
                                    DateTime d = (DateTime)obj;
                                    // Two stored dates count as empty and map to Consts.minDate:
                                    // 1899-12-30, day zero of OLE Automation dates, and
                                    // 0001-01-01, DateTime.MinValue. Any other date is assigned as
                                    // read. The cast requires the provider to return the column as
                                    // a DateTime.
                                    if (d.CompareTo(new DateTime(1899, 12, 30)) != 0)
                                    {
                                        if (d.CompareTo(new DateTime(1, 1, 1)) != 0)
                                        {
                                            mProp.SetValue(Object, aReader[((DbPropertyAttribute)attribute).DbField], null);
                                        }
                                        else
                                            mProp.SetValue(Object, Consts.minDate, null);
                                    }
                                    else
                                        mProp.SetValue(Object, Consts.minDate, null);
                                }
                                else if(mProp.PropertyType.Name.Equals("Image"))
                                {
                                    // An image that cannot be decoded is skipped and the property
                                    // keeps its value. The byte cast sits outside the inner try,
                                    // so a non-binary column throws to the outer catch.
                                    byte[] b = (byte[])aReader[((DbPropertyAttribute)attribute).DbField];
                                    try
                                    {
                                        MemoryStream ms = new System.IO.MemoryStream(b);
                                        mProp.SetValue(Object, Image.FromStream(ms), null);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (mProp.PropertyType.Name.Equals("Byte[]"))
                                {
                                    // The column must come back as a byte array; the cast sits
                                    // outside the inner try, so any other type throws to the outer
                                    // catch.
                                    byte[] b = (byte[])aReader[((DbPropertyAttribute)attribute).DbField];
                                    try
                                    {
                                        mProp.SetValue(Object, b, null);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (mProp.PropertyType.Name.Equals("Decimal"))
                                {
                                    //Troviamo un decimal...da trasformare
                                    mProp.SetValue(Object, Convert.ToDecimal(aReader[((DbPropertyAttribute)attribute).DbField]), null);
                                }
                                else if (mProp.PropertyType.Name.Equals("Boolean"))
                                {
                                    // Convert.ToBoolean also accepts numeric columns: 0 gives
                                    // false and any other number gives true.
                                    mProp.SetValue(Object, Convert.ToBoolean(aReader[((DbPropertyAttribute)attribute).DbField]), null);
                                }
                                else
                                    mProp.SetValue(Object, aReader[((DbPropertyAttribute)attribute).DbField], null);
                                // For an encrypted string, the raw column value is set first by
                                // the branch above, then overwritten with the result of
                                // Others.Decrypt on the same column.
                                if (mProp.PropertyType.Name.Equals("String"))
                                {
                                    //Decrypt....
                                    if (((DbPropertyAttribute)attribute).IsCrypted)
                                    {
                                        mProp.SetValue(Object, MSUtilities.Others.Decrypt((string)aReader[((DbPropertyAttribute)attribute).DbField], "CRYPT_KEY_PLACEHOLDER"), null);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converte una row di un dataset in formato object, valorizzando le proprietà
        /// associate ai campi del database.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="Object"></param>
        public void RowToObj(DataRow row, object Object)
        {
            ((ORMObject)Object).Initialize();
            // Does a plain assignment with no type conversion and no decryption; a value whose
            // type does not fit the property is skipped silently. The object must be an ORMObject,
            // whose Initialize runs before any field is copied.
            foreach (PropertyInfo mProp in Object.GetType().GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public))
            {
                object[] attributes = mProp.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes)
                {
                    if (attribute is DbPropertyAttribute)
                    {
                        // Unlike ReaderToObj, a missing column throws here outside the try, so it
                        // reaches the caller.
                        if ((row[((DbPropertyAttribute)attribute).DbField] is DBNull == false))
                        {
                            try
                            {
                                mProp.SetValue(Object, row[((DbPropertyAttribute)attribute).DbField], null);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
        }
      


        /// <summary>
        /// Esegue il caricamento di una tabella associata al catalogo dei dati in base ai parametri passati
        /// </summary>
        /// <param name="CodiceCatalogo"></param>
        /// <param name="idPadre"></param>
        /// <returns></returns>
        public Dictionary<int, ElementoCatalogo> CaricaCatalogo(int CodiceCatalogo, int idPadre)
        {
            
            // CodiceCatalogo filters only when it is above zero, and IdPadre only when it is zero
            // or more. So CaricaCatalogo(3, -1) returns every element of catalog 3 at any level,
            // and CaricaCatalogo(0, -1) returns the whole table.
            List<object> ItemTabella = null;
            Dictionary<int, ElementoCatalogo> Tabella = new Dictionary<int, ElementoCatalogo>();
            QueryComposer qry = new QueryComposer();
            // Ordering by Descrizione fixes the order in which rows are read, but the returned
            // Dictionary does not promise to enumerate in that order.
            qry.AddOrderBy("Descrizione");
            if (CodiceCatalogo > 0)
                qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.EQUAL, "CodiceCatalogo", CodiceCatalogo);
            //
            //Aggiunta per supportare i gruppi
            //
            if (idPadre >= 0)
                qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.EQUAL, "IdPadre" , idPadre);
            ItemTabella = this.LoadFromComposer(qry, typeof(ElementoCatalogo));
            foreach (ElementoCatalogo dt in ItemTabella)
            {
                // Keyed by ID; two rows with the same ID would make Add throw.
                Tabella.Add(dt.ID, dt);
            }
            return Tabella;
        }
        /// <summary>
        /// Esegue la lettura di un valore del catalogo identificato dall'id passato
        /// </summary>
        /// <param name="codiceCatalogo"></param>
        /// <param name="codiceElementoCatalogo"></param>
        /// <returns></returns>
        public ElementoCatalogo LeggiValoreCatalogo(int codiceCatalogo, int codiceElementoCatalogo)
        {

            // Always applies both filters, unlike CaricaCatalogo. Returns the first element
            // matching both codes, or null when none does.
            List<object> ItemTabella = null;
            ElementoCatalogo ElementoCercato = null;
            QueryComposer qry = new QueryComposer();
            qry.AddOrderBy("Descrizione");
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.EQUAL, "CodiceCatalogo", codiceCatalogo);
            qry.Add(ORMCriteriLogici.AND, ORMTipoOperatore.EQUAL, "ID", codiceElementoCatalogo);
            
            ItemTabella = this.LoadFromComposer(qry, typeof(ElementoCatalogo));
            if(ItemTabella.Count >0)
                ElementoCercato = (ElementoCatalogo)ItemTabella[0];
            return ElementoCercato;
        }

        /// <summary>
        /// Loads the elements with CaricaCatalogo's filter rules and deletes each one with its own
        /// DELETE by key. There is no transaction, so a failure partway leaves the earlier rows
        /// deleted. Passing 0 and -1 selects, and so deletes, the whole table.
        /// </summary>
        public void SvuotaVoceCatalogo(int codiceCatalogo, int IdPadre)
        {

            Dictionary<int, ElementoCatalogo> ItemTabella = CaricaCatalogo(codiceCatalogo, IdPadre);
            foreach (ElementoCatalogo el in ItemTabella.Values)
            {
                Delete(el);
            }
        }
       
        /// <summary>
        /// Esegue un test sul risultato restituito dal database per ogni connessione
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public bool ReaderHasRows(IDataReader reader)
        {
            // HasRows is read from the concrete OleDb or ODBC reader, chosen by database type, so
            // the reader must come from this instance's provider. Any other database type returns
            // false.
            bool res = false;
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                case DatabaseType.MOD_MSSQL:
                    res = (reader as OleDbDataReader).HasRows;
                    break;
                case DatabaseType.MOD_MYSQL:
                    res = (reader as OdbcDataReader).HasRows;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Restituisce un comando associato ad una singola connessione
        /// </summary>
        /// <returns></returns>
        private IDbCommand GetCommand()
        {
            // Each call returns a new command bound to the shared connection, creating the
            // connection if CloseConnection cleared it; the connection is not opened here. Callers
            // dispose the command, never the connection.
            IDbCommand ret = null;
            switch (this._databaseType)
            {
                case DatabaseType.MOD_ACCDB2007:
                case DatabaseType.MOD_MSSQL:
                    if (_connection == null)
                        _connection = new OleDbConnection(this._connectionString);
                    ret = new OleDbCommand();
                    break;
                case DatabaseType.MOD_MYSQL:
                    if (_connection == null)
                        _connection = new OdbcConnection(this._connectionString);
                    ret = new OdbcCommand();
                    break;
            }
            // Binding to the shared field means every command of this instance runs on the same
            // connection and sees its open or closed state.
            ret.Connection = _connection;
            return ret;
        }
    }

}
