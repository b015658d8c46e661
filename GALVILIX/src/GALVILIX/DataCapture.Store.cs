/*
 * Stores parsed LOG, Realtime and import records through an ODBC connection and an OLE DB
 * connection. Each provider's connection, adapter, SELECT and write commands and dataset are
 * bundled into a DbStore that is built on first use. Six small entry points pass one bundle, and
 * that provider's offset counters, to a shared routine. DbStorePaired queries for an unpaired row
 * of the other printer's data and picks the row nearest the learned time offset. It then updates
 * that row, or inserts a new one, through the adapter. Provider errors go through DbRetryError,
 * which logs them and decides whether the caller should retry.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Text;

namespace GALVILIX
{
    /// <summary>
    /// The ODBC and OLE DB twins of SQLStoreLOG, SQLStoreRTP and SQLStoreImport. Both providers
    /// take positional ? parameters, so one pairing routine serves them, each with its own
    /// adapter, commands, learned offset and error rule.
    /// </summary>
    public partial class DataCapture
    {
        /// <summary>
        /// Per-provider objects handed to the shared store routines.
        /// </summary>
        private class DbStore
        {
            /// <summary>
            /// Prefixes log messages and, in DbStorePaired, the method name shown in trace and
            /// error lines.
            /// </summary>
            public string Name;
            public DbConnection Connection;
            public DbDataAdapter Adapter;
            public DbCommand Select;
            public DataSet Data;
            public DbCommand InsertLOG, UpdateLOG, InsertRTP, UpdateRTP, InsertImport;
        }

        /// <summary>
        /// Cached bundles. Each is built once, from the provider fields as they are at first
        /// access, and the same object is returned after that.
        /// </summary>
        private DbStore m_ODBCStore, m_OLEDBStore;

        private DbStore ODBCStore
        {
            get
            {
                return m_ODBCStore ?? (m_ODBCStore = new DbStore { Name = "ODBC", Connection = ODBCcon, Adapter = ODBCda, Select = ODBCcmd, Data = ODBCds,
                    InsertLOG = ODBCInsertLOG, UpdateLOG = ODBCUpdateLOG, InsertRTP = ODBCInsertRTP, UpdateRTP = ODBCUpdateRTP, InsertImport = ODBCInsertImport });
            }
        }

        private DbStore OLEDBStore
        {
            get
            {
                return m_OLEDBStore ?? (m_OLEDBStore = new DbStore { Name = "OLEDB", Connection = OLEDBcon, Adapter = OLEDBda, Select = OLEDBcmd, Data = OLEDBds,
                    InsertLOG = OLEDBInsertLOG, UpdateLOG = OLEDBUpdateLOG, InsertRTP = OLEDBInsertRTP, UpdateRTP = OLEDBUpdateRTP, InsertImport = OLEDBInsertImport });
            }
        }

        private void ODBCStoreLOG(ref StorageQueueEntry SQE)
        {
            // The offset fields passed by ref belong to this provider, so ODBC and OLE DB each
            // learn their own LOG-to-Realtime time offset.
            SQE.ODBCStored = DbStorePaired(ODBCStore, SQE.Data, true, ref SQE.ODBCRetry, ref ODBC_TotalOffset, ref ODBC_CountOffset, ref ODBC_AverageOffset);
        }

        private void ODBCStoreRTP(ref StorageQueueEntry SQE)
        {
            SQE.ODBCStored = DbStorePaired(ODBCStore, SQE.Data, false, ref SQE.ODBCRetry, ref ODBC_TotalOffset, ref ODBC_CountOffset, ref ODBC_AverageOffset);
        }

        private void ODBCStoreImport(ref StorageQueueEntry SQE)
        {
            SQE.ODBCStored = DbStoreImport(ODBCStore, SQE.Data);
            // Import records are never requeued, whatever the outcome of the store.
            SQE.ODBCRetry = false;
        }

        private void OLEDBStoreLOG(ref StorageQueueEntry SQE)
        {
            SQE.OLEDBStored = DbStorePaired(OLEDBStore, SQE.Data, true, ref SQE.OLEDBRetry, ref OLEDB_TotalOffset, ref OLEDB_CountOffset, ref OLEDB_AverageOffset);
        }

        private void OLEDBStoreRTP(ref StorageQueueEntry SQE)
        {
            SQE.OLEDBStored = DbStorePaired(OLEDBStore, SQE.Data, false, ref SQE.OLEDBRetry, ref OLEDB_TotalOffset, ref OLEDB_CountOffset, ref OLEDB_AverageOffset);
        }

        private void OLEDBStoreImport(ref StorageQueueEntry SQE)
        {
            SQE.OLEDBStored = DbStoreImport(OLEDBStore, SQE.Data);
            SQE.OLEDBRetry = false;
        }

        /// <summary>
        /// Logs a provider error and tells whether the record should be retried: when the
        /// connection is no longer open or the error is a connection failure (SQLSTATE class 08,
        /// or the server gone away or lost, MySQL/MariaDB errors 2006 and 2013).
        /// </summary>
        private bool DbRetryError(DbStore Store, DbException e, string Action)
        {
            // These defaults stay when the exception is of neither provider type or carries no
            // errors. In that case only the connection state decides the retry.
            string SQLState = "", Message = e.Message;
            int NativeError = 0;
            if (e is OdbcException && ((OdbcException)e).Errors.Count > 0)
            {
                OdbcError Error = ((OdbcException)e).Errors[0];
                SQLState = Error.SQLState; Message = Error.Message; NativeError = Error.NativeError;
            }
            else if (e is OleDbException && ((OleDbException)e).Errors.Count > 0)
            {
                OleDbError Error = ((OleDbException)e).Errors[0];
                SQLState = Error.SQLState; Message = Error.Message; NativeError = Error.NativeError;
            }
            PDCLogger.Log(String.Format("{0} error {1}\r\n   Error Code: {2} ({2:X8})\r\nError Message: {3}\r\n Native Error: {4} ({4:X8})\r\n     SQLState: {5}",
                                        Store.Name, Action, e.ErrorCode, Message, NativeError, SQLState));
            // For example, a failure while the connection still reports Open, with SQLSTATE 23000
            // and native error 1062, returns false. The record is then not retried.
            return (Store.Connection.State != ConnectionState.Open)
                || (SQLState != null && SQLState.StartsWith("08"))
                || (NativeError == 2006) || (NativeError == 2013);
        }

        /// <summary>
        /// Stores a LOG record (IsLOG) or a Realtime record, paired with the unpaired record of the
        /// other printer for the same call when one is found, as SQLStoreLOG and SQLStoreRTP do.
        /// Returns whether the record was stored; Retry is set as the error rule says. The offset
        /// learned from the pairs is the provider's own.
        /// </summary>
        private bool DbStorePaired(DbStore Store, string[] DataFields, bool IsLOG, ref bool Retry, ref int TotalOffset, ref int CountOffset, ref double AverageOffset)
        {
            DataRow Match = null;
            // Fill and Update both work on this table, and all of its rows come from this call.
            DataTable Table = Store.Data.Tables[PDCSettings.TableName];
            string Method = Store.Name + (IsLOG ? "StoreLOG" : "StoreRTP");
            // The time column of the row looked for: a Realtime row's call time for a LOG record;
            // a LOG row's answer (or, when abandoned, disconnect) time for a Realtime record.
            string OtherTime = "RTCallTime";
            int Matches;

            // Clearing first means the table holds only rows fetched for this record. Update then
            // sends nothing left over from an earlier record.
            Store.Data.Clear();

            try
            {
                // Pairing is attempted only when the other printer is configured.
                if (IsLOG ? ((PDCSettings.RTPortName != "") || PDCSettings.RTUseTCPIP) : ((PDCSettings.LOGPortName != "") || PDCSettings.LOGUseTCPIP))
                {
                    // Holds the best distance from the mean so far. It starts at 999, so any
                    // candidate under 999 seconds can win.
                    double X = 999;
                    int y;
                    bool IsAbandoned;
                    DateTime Date;
                    StringBuilder Select = new StringBuilder(String.Format("SELECT * FROM {0} WHERE ", PDCSettings.TableName));
                    DbCommand cmd = Store.Select;

                    cmd.Connection = Store.Connection;
                    // The select command is reused for every record. Its parameters are
                    // positional, so old ones must go before the new ones are added in ? order.
                    cmd.Parameters.Clear();

                    if (IsLOG)
                    {
                        // A LOG record with no answer time is an abandoned call; it pairs with the
                        // abandoned Realtime row whose call time is its disconnect time.
                        IsAbandoned = DataFields[(int)LOGFields.AnswerTime] == null;
                        // A missing or unreadable time throws here. The outer catch logs it and
                        // returns false without changing Retry.
                        Date = DateTime.Parse(DataFields[(int)(IsAbandoned ? LOGFields.DisconnectTime : LOGFields.AnswerTime)]);
                        if (!IsAbandoned)
                        {
                            Select.Append("(RTCallTime BETWEEN ? AND ?) AND (RTPosition<>'(abandoned call)')");
                            // The window spans MatchWindow seconds either side. If MatchWindow
                            // were 5, an answer time of 10:00:00 would search 09:59:55 to
                            // 10:00:05.
                            AddParameter(cmd, Date.AddSeconds(-MatchWindow));
                            AddParameter(cmd, Date.AddSeconds(+MatchWindow));
                        }
                        else
                        {
                            Select.Append("(RTCallTime=?) AND (RTPosition='(abandoned call)')");
                            AddParameter(cmd, Date);
                        }
                        // A null capture time marks a row the LOG printer has not yet filled, so
                        // already paired rows are never picked again.
                        Select.Append(" AND (ANI=?) AND (CaptureTime IS NULL)");
                        AddParameter(cmd, DataFields[(int)LOGFields.ANI]);
                    }
                    else
                    {
                        IsAbandoned = DataFields[(int)RTPFields.RTPosition] == "(abandoned call)";
                        Date = DateTime.Parse(DataFields[(int)RTPFields.RTCallTime]);
                        OtherTime = IsAbandoned ? "DisconnectTime" : "AnswerTime";
                        if (!IsAbandoned)
                        {
                            Select.Append("(AnswerTime BETWEEN ? AND ?)");
                            AddParameter(cmd, Date.AddSeconds(-MatchWindow));
                            AddParameter(cmd, Date.AddSeconds(+MatchWindow));
                        }
                        else
                        {
                            Select.Append("(DisconnectTime=?) AND (AnswerTime IS NULL)");
                            AddParameter(cmd, Date);
                        }
                        Select.Append(" AND (ANI=?) AND (RTCaptureTime IS NULL)");
                        AddParameter(cmd, DataFields[(int)RTPFields.ANI]);
                    }

                    // "= NULL" never matches, so a missing ESRD is tested with IS NULL.
                    string ESRD = DataFields[IsLOG ? (int)LOGFields.ESRD : (int)RTPFields.ESRD];
                    if (ESRD != null)
                    {
                        Select.Append(" AND (ESRD=?)");
                        AddParameter(cmd, ESRD);
                    }
                    else
                        Select.Append(" AND (ESRD IS NULL)");

                    cmd.CommandText = Select.ToString();
                    Store.Adapter.SelectCommand = cmd;

                    try
                    {
                        // Fill returns the number of rows fetched. A query error logs, sets Retry
                        // and stops before anything is written.
                        Matches = Store.Adapter.Fill(Store.Data, PDCSettings.TableName);
                    }
                    catch (DbException e)
                    {
                        Retry = DbRetryError(Store, e, IsLOG ? "finding existing Realtime printer data record" : "finding existing LOG printer data record");
                        return false;
                    }

                    if (Matches >= 1)
                    {
                        // The offset is always LOG time minus Realtime time, so both directions
                        // share one running average.
                        foreach (DataRow Row in Table.Rows)
                        {
                            // TimeSpan.Seconds keeps only the seconds component, in the range -59
                            // to 59. A LOG time 1 minute 3 seconds after the Realtime time gives
                            // 3.
                            y = (IsLOG ? (Date - (DateTime)Row[OtherTime]) : ((DateTime)Row[OtherTime] - Date)).Seconds;
                            // For example, y = 4 with AverageOffset 2.5 gives XX = 1.5.
                            double XX = Math.Abs(y - AverageOffset);

                            if (PDCSettings.Trace)
                                PDCLogger.Log(String.Format("[{0}] found {1} row: ID:{2,6:######} ANI:{3,-10} ESRD:{4,-10} Time:{5} Compare:{6} Off:{7,3:###} AvgOff:{8,6:##0.0} Diff={9,6:##0.0}",
                                                            Method, Matches, Row["RecordNo"], Row["ANI"], Row["ESRD"], ((DateTime)Row[OtherTime]).ToString(DateFormat), Date.ToString(DateFormat), y, AverageOffset, XX), null, true);

                            // Abandoned calls matched an exact time. Otherwise, once an offset has
                            // been learned, a row too far from it is not the same call; with
                            // several rows the nearest one wins (the first of equals).
                            if ((Matches == 1 && IsAbandoned) || (CountOffset == 0) || (XX <= MaxDiffFromMean))
                            {
                                if (XX < X)
                                {
                                    X = XX;
                                    Match = Row;
                                }
                            }
                        }

                        // Only a single answered match feeds the learned offset.
                        if (Matches == 1 && Match != null && !IsAbandoned)
                        {
                            y = (IsLOG ? (Date - (DateTime)Match[OtherTime]) : ((DateTime)Match[OtherTime] - Date)).Seconds;
                            // The post-increment compares the old count. Once it has passed
                            // CountOffSetRollover, the count restarts at 1 and the total at 0, so
                            // the average restarts from this pair alone.
                            if (CountOffset++ > CountOffSetRollover)
                            {
                                CountOffset = 1;
                                TotalOffset = 0;
                            }
                            TotalOffset += y;
                            // Example: a TotalOffset of 9 over a CountOffset of 3 gives an
                            // AverageOffset of 3.0.
                            AverageOffset = ((double)TotalOffset) / CountOffset;
                        }

                        // The fetched rows are removed from the table rather than marked deleted.
                        // Update therefore leaves them alone, and the record is inserted as a new
                        // row.
                        if (Match == null)
                            Table.Clear();
                    }
                }

                DbCommand Insert = IsLOG ? Store.InsertLOG : Store.InsertRTP;
                DbCommand Update = IsLOG ? Store.UpdateLOG : Store.UpdateRTP;
                Type Fields = IsLOG ? typeof(LOGFields) : typeof(RTPFields);
                // Only one of InsertCommand and UpdateCommand is set. The adapter therefore runs
                // just the statement for the row state this path creates.
                if (Match == null)
                {
                    Store.Adapter.InsertCommand = Insert;
                    Store.Adapter.UpdateCommand = null;

                    Match = Table.NewRow();
                    // Each enum value indexes DataFields, and its name is the column. A field is
                    // copied only when the insert command has a parameter called "@" plus that
                    // name, and null or empty text is stored as DBNull.
                    foreach (int Index in Enum.GetValues(Fields))
                    {
                        string Field = Enum.GetName(Fields, Index);
                        if (Insert.Parameters.Contains("@" + Field))
                            Match[Field] = ((DataFields[Index] != null) && (DataFields[Index] != "")) ? DataFields[Index] : (object)DBNull.Value;
                    }
                    Table.Rows.Add(Match);
                }
                else
                {
                    // The matched row came from Fill, so changing it marks it Modified and Update
                    // runs UpdateCommand on it.
                    Store.Adapter.InsertCommand = null;
                    Store.Adapter.UpdateCommand = Update;

                    // Only the listed fields are written. The row's other columns keep the values
                    // the other printer stored.
                    foreach (int Index in (IsLOG ? (Array)LOGUpdateFields : (Array)RTPUpdateFields))
                    {
                        string Field = Enum.GetName(Fields, Index);
                        if (Update.Parameters.Contains("@" + Field))
                            Match[Field] = ((DataFields[Index] != null) && (DataFields[Index] != "")) ? DataFields[Index] : (object)DBNull.Value;
                    }
                }

                try
                {
                    Store.Adapter.Update(Store.Data, PDCSettings.TableName);
                    // A non-null UpdateCommand means a pair was found. A lone LOG record counts
                    // under RealtimeOrphan, and a lone Realtime record under LOGOrphan.
                    if (Store.Adapter.UpdateCommand != null)
                        Increment_Statistics((int)(IsLOG ? StatisticsFields.LOGStored : StatisticsFields.RealtimeStored), 1);
                    else
                        Increment_Statistics((int)(IsLOG ? StatisticsFields.RealtimeOrphan : StatisticsFields.LOGOrphan));
                    return true;
                }
                catch (DbException e)
                {
                    Retry = DbRetryError(Store, e, IsLOG ? "updating table with LOG printer data" : "updating table with Realtime printer data");
                }
            }
            catch (Exception E)
            {
                // Non-provider errors, such as a bad date or a missing column, leave Retry as the
                // caller set it.
                PDCLogger.Log("Unexpected exception in " + Method, E.Message);
            }
            return false;
        }

        /// <summary>
        /// Parameters get no names and are matched by position. The order of calls must follow the
        /// order of the ? marks in the command text.
        /// </summary>
        private static void AddParameter(DbCommand cmd, object Value)
        {
            DbParameter p = cmd.CreateParameter();
            p.Value = (Value == null) ? DBNull.Value : Value;
            cmd.Parameters.Add(p);
        }

        /// <summary>
        /// Inserts an imported record as a new row with no pairing; never retried.
        /// </summary>
        private bool DbStoreImport(DbStore Store, string[] ImportDataFields)
        {
            DataTable Table = Store.Data.Tables[PDCSettings.TableName];

            // This empties the dataset so that only the new row is sent by Update.
            Store.Data.Clear();
            try
            {
                Store.Adapter.InsertCommand = Store.InsertImport;
                Store.Adapter.UpdateCommand = null;

                DataRow Row = Table.NewRow();
                foreach (int Index in Enum.GetValues(typeof(ImportFields)))
                {
                    string Field = Enum.GetName(typeof(ImportFields), Index);
                    if (Store.InsertImport.Parameters.Contains("@" + Field))
                        Row[Field] = ((ImportDataFields[Index] != null) && (ImportDataFields[Index] != "")) ? ImportDataFields[Index] : (object)DBNull.Value;
                }
                Table.Rows.Add(Row);

                Store.Adapter.Update(Store.Data, PDCSettings.TableName);
                Increment_Statistics((int)StatisticsFields.ImportStored);
                return true;
            }
            catch (DbException e)
            {
                // The retry answer is ignored here; the error is only logged, and the caller
                // clears Retry.
                DbRetryError(Store, e, "storing import data");
            }
            catch (Exception E)
            {
                PDCLogger.Log("Unexpected exception in " + Store.Name + "StoreImport", E.Message);
            }
            return false;
        }
    }
}
