/*
 * Stores captured call records from three sources into one SQL table, and parses fixed-width RCER
 * text into call fields. SQLStoreRTP and SQLStoreLOG each search the table for a candidate row
 * with the same ANI and ESRD, a nearby or equal time, and no capture time yet for the incoming
 * source. When several candidates qualify, they choose using a running mean of the seconds offset
 * between the two sources, held in fields both methods update. Each then either updates the chosen
 * row or inserts the record as a new row; SQLStoreImport always inserts. All three reuse one
 * DataSet, DataAdapter and command, clearing the DataSet first, so one store must finish before
 * the next begins, and each reports its outcome through the queue entry's SQLStored and SQLRetry
 * flags.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

using System.IO.Ports;
using System.Net.Sockets;

namespace GALVILIX
{
    public partial class DataCapture
    {
        /// <summary>
        /// Pairs one real-time printer record, held in SQE.Data and indexed by RTPFields, with an
        /// existing LOG row, or inserts it as a new row. On success SQLStored is set. On a SQL
        /// error SQLRetry tells the caller whether to try again. Any other exception is only
        /// logged.
        /// </summary>
        private void SQLStoreRTP(ref StorageQueueEntry SQE)
        {
            // Ends up as the matched LOG row to update, or stays null so that the record is
            // inserted as a new row.
            DataRow SQLDRLOG = null;
            string[] RTPDataFields = SQE.Data;
            // Taken before SQLds.Clear(); DataSet.Clear removes rows but keeps the tables, so this
            // reference stays valid for both the fill and the update below.
            DataTable SQLTable = SQLds.Tables[PDCSettings.TableName];
            int SQLMatches;

            // clear close SQL dataset
            SQLds.Clear();

            try
            {
                // The search only runs when a LOG source is configured, by serial port name or
                // TCP/IP; otherwise SQLDRLOG stays null and the record goes straight to the insert
                // path.
                if ((PDCSettings.LOGPortName != "") || PDCSettings.LOGUseTCPIP)
                {
                    // Best distance from the mean found so far; starting at 999 means that in the
                    // multi-match scan a row must be less than 999 seconds from the mean to be
                    // chosen.
                    double X = 999;
                    int y;
                    // Abandoned calls are recognised by this literal position text, the same
                    // literal SQLStoreLOG compares RTPosition against.
                    bool IsAbandoned = RTPDataFields[(int) RTPFields.RTPosition] == "(abandoned call)";
                    StringBuilder SQLString = new StringBuilder(String.Format("SELECT * from {0} WHERE ", PDCSettings.TableName));
                    // A call time that DateTime.Parse cannot read throws here and is handled by
                    // the outermost catch.
                    DateTime RTDate = DateTime.Parse(RTPDataFields[(int) RTPFields.RTCallTime]);

                    SQLcmd.Connection = SQLcon;
                    // SQLcmd is shared with SQLStoreLOG, so parameters left from the previous
                    // query must be cleared before new ones are added.
                    SQLcmd.Parameters.Clear();

                    // An answered call matches a LOG row whose AnswerTime lies within MatchWindow
                    // seconds either side of the call time; e.g. with MatchWindow 30 and a call at
                    // 10:00:00 the range is 09:59:30 to 10:00:30.
                    if (!IsAbandoned)
                    {
                        SQLString.Append("(AnswerTime BETWEEN @DateTimeLower AND @DateTimeUpper)");
                        SQLcmd.Parameters.AddWithValue("@DateTimeLower", RTDate.AddSeconds(-MatchWindow));
                        SQLcmd.Parameters.AddWithValue("@DateTimeUpper", RTDate.AddSeconds(+MatchWindow));
                    }
                    else
                    {
                        // An abandoned call has no answer time, so it needs an exact
                        // DisconnectTime equal to the call time on a LOG row that has no
                        // AnswerTime.
                        SQLString.Append("(DisconnectTime=@DateTime) AND (AnswerTime IS NULL)");
                        SQLcmd.Parameters.AddWithValue("@DateTime", RTDate);
                    }
                    // Only rows whose RTCaptureTime is still null are candidates.
                    SQLString.Append(" AND (ANI=@ANI) AND (RTCaptureTime IS NULL)");
                    SQLcmd.Parameters.AddWithValue("@ANI", RTPDataFields[(int)RTPFields.ANI]);

                    // A null ESRD needs IS NULL, because ESRD=@ESRD never matches a SQL NULL.
                    if (RTPDataFields[(int)RTPFields.ESRD] != null)
                    {
                        SQLString.Append(" AND (ESRD=@ESRD)");
                        SQLcmd.Parameters.AddWithValue("@ESRD", RTPDataFields[(int)RTPFields.ESRD]);
                    }
                    else 
                        SQLString.Append(" AND (ESRD IS NULL)");

                    SQLcmd.CommandText = SQLString.ToString();
                    // SelectCommand is reassigned on every call because the adapter is shared with
                    // the other store methods.
                    SQLda.SelectCommand = SQLcmd;

                    // find LOG that matches RTP
                    try
                    {
                        // Fill adds the candidate rows to SQLTable and returns how many were
                        // added; that count selects the branch below: exactly one, several, or
                        // none.
                        SQLMatches = SQLda.Fill(SQLds, PDCSettings.TableName);
                    }
                    catch (SqlException e)
                    {
                        PDCLogger.Log(String.Format("SQL error finding existing LOG printer data record\r\n   Error Code: {0} ({0:X8})\r\nError Message: {1}\r\n       Number: {2} ({2:X8})\r\n     SQLState: {3}",
                                                    e.ErrorCode, e.Errors[0].Message, e.Errors[0].Number, e.Errors[0].State));
                        // A retry is requested only when the connection is no longer open or the
                        // error number is one of the two listed values; any other SQL error sets
                        // SQLRetry to false.
                        SQE.SQLRetry = (SQLcon.State != System.Data.ConnectionState.Open)
                                    || (e.Errors[0].Number == 233)
                                    || (e.Errors[0].Number == 10054);
                        // Returning here means nothing is written for this record in this call and
                        // SQLStored is not set.
                        return;
                    }

                    if (SQLMatches == 1)
                    {
                        // Rows[0] is the single candidate, since the table was emptied before the
                        // fill.
                        SQLDRLOG = SQLTable.Rows[0];
                        // y is the LOG time minus the call time. TimeSpan.Seconds is only the
                        // seconds part, -59 to 59, not TotalSeconds. E.g. AnswerTime 10:00:07
                        // against a call at 10:00:02 gives y = 5; with a mean offset of 3.5, X =
                        // 1.5.
                        y = ((IsAbandoned ? (DateTime)SQLDRLOG["DisconnectTime"] : (DateTime)SQLDRLOG["AnswerTime"]) - RTDate).Seconds;
                        X = y - SQL_AverageOffset;

                        if (PDCSettings.Trace)
                            PDCLogger.Log(String.Format("[  SQLStoreRTP] found {0} LOG: ID:{1,6:######} ANI:{2,-10} ESRD:{3,-10} RTCall:{4} Compare:{5} Off:{6,3:###} AvgOff:{7,6:##0.0} Diff={8,6:##0.0}",
                                                        SQLMatches, SQLDRLOG["RecordNo"].ToString(), SQLDRLOG["ANI"].ToString(), SQLDRLOG["ESRD"].ToString(), ((IsAbandoned ? (DateTime)SQLDRLOG["DisconnectTime"] : (DateTime)SQLDRLOG["AnswerTime"])).ToString(DateFormat), RTDate.ToString(DateFormat), y, SQL_AverageOffset, X), null, true);

                        // Only answered calls are checked against the mean and added to it; a
                        // single abandoned match was found by exact time and is accepted without
                        // that check.
                        if (!IsAbandoned)
                        {
                            // does the offset seem valid
                            if ((SQL_CountOffset != 0) && Math.Abs(X) > MaxDiffFromMean)
                            {
                                // no, invalid offset use URI match
                                if (PDCSettings.Trace)
                                    PDCLogger.Log(String.Format("[  SQLStoreRTP]  Ignore LOG: ID:{0,6:######} ANI:{1,-10} ESRD:{2,-10} RTCall:{3} Compare:{4} Off:{5,3:###} AvgOff:{6,6:##0.0} Diff={7,6:##0.0}",
                                                                SQLDRLOG["RecordNo"].ToString(), SQLDRLOG["ANI"].ToString(), SQLDRLOG["ESRD"].ToString(), ((IsAbandoned ? (DateTime)SQLDRLOG["DisconnectTime"] : (DateTime)SQLDRLOG["AnswerTime"])).ToString(DateFormat), RTDate.ToString(DateFormat), y, SQL_AverageOffset, X), null, true);

                                // Rejecting the only candidate: clearing the table drops the row
                                // without marking it deleted, so Update sends nothing for it, and
                                // the null row sends the record down the insert path. While
                                // SQL_CountOffset is 0 there is no mean yet and no rejection
                                // happens.
                                SQLTable.Clear();
                                SQLDRLOG = null;
                                SQLMatches = 0;
                            }
                            else
                            {
                                // update statistics
                                if (SQL_CountOffset++ > CountOffSetRollover)
                                {
                                    // The post-increment compares the old count, so once more than
                                    // CountOffSetRollover samples have been counted the statistics
                                    // restart from this sample alone: count 1, total y, mean y.
                                    SQL_CountOffset = 1;
                                    SQL_TotalOffset = 0;
                                }
                                // E.g. with count 3 and total 12 before, and y = 6: the count
                                // becomes 4, the total 18 and the mean 4.5.
                                SQL_TotalOffset += y;

                                SQL_AverageOffset = ((double)SQL_TotalOffset) / SQL_CountOffset;
                                X = 0;
                            }
                        }
                    }
                    else if (SQLMatches > 1)
                    {
                        // look for closest match
                        foreach (DataRow Row in SQLTable.Rows)
                        {
                            // Each candidate is scored by its distance from the mean, using the
                            // same seconds-only difference as the single-match case; abandoned
                            // calls are scored here too.
                            y = ((IsAbandoned ? (DateTime)Row["DisconnectTime"] : (DateTime)Row["AnswerTime"]) - RTDate).Seconds;
                            double XX = Math.Abs(y - SQL_AverageOffset);

                            if (PDCSettings.Trace)
                                PDCLogger.Log(String.Format("[  SQLStoreRTP] found {0} LOG: ID:{1,6:######} ANI:{2,-10} ESRD:{3,-10} RTCall:{4} Compare:{5} Off:{6,3:###} AvgOff:{7,6:##0.0} Diff={8,6:##0.0}",
                                                            SQLMatches, Row["RecordNo"].ToString(), Row["ANI"].ToString(), Row["ESRD"].ToString(), ((IsAbandoned ? (DateTime)Row["DisconnectTime"] : (DateTime)Row["AnswerTime"])).ToString(DateFormat), RTDate.ToString(DateFormat), y, SQL_AverageOffset, XX), null, true);

                            // Before any mean exists every candidate qualifies; after that, rows
                            // further than MaxDiffFromMean from the mean are skipped. The strict
                            // less-than keeps the earlier row on a tie. If none qualifies,
                            // SQLDRLOG stays null and the record is inserted. The running mean is
                            // not updated in this branch.
                            if ((SQL_CountOffset == 0) || (XX <= MaxDiffFromMean))
                            {
                                if (XX < X)
                                {
                                    X = XX;
                                    // Rows not chosen stay in SQLTable unchanged, so Update issues
                                    // no command for them.
                                    SQLDRLOG = Row;
                                }
                            }
                        }                        
                        // Recomputes the chosen row's offset only for the trace line; the values
                        // are not used afterwards.
                        if (PDCSettings.Trace && (SQLDRLOG != null))
                        {
                            y = ((IsAbandoned ? (DateTime)SQLDRLOG["DisconnectTime"] : (DateTime)SQLDRLOG["AnswerTime"]) - RTDate).Seconds;
                            X = Math.Abs(y - SQL_AverageOffset);
                            PDCLogger.Log(String.Format("[  SQLStoreRTP]  Update LOG: ID:{0,6:######} ANI:{1,-10} ESRD:{2,-10} RTCall:{3} Compare:{4} Off:{5,3:###} AvgOff:{6,6:##0.0} Diff={7,6:##0.0}",
                                                        SQLDRLOG["RecordNo"].ToString(), SQLDRLOG["ANI"].ToString(), SQLDRLOG["ESRD"].ToString(), ((IsAbandoned ? (DateTime)SQLDRLOG["DisconnectTime"] : (DateTime)SQLDRLOG["AnswerTime"])).ToString(DateFormat), RTDate.ToString(DateFormat), y, SQL_AverageOffset, X), null, true);
                        }
                    }
                }

                // set the update command based on whether a valid match was found
                if (SQLDRLOG == null)
                {
                    // No usable match: the record is written as a new row through SQLInsertRTP.
                    // UpdateCommand is nulled so a command set by an earlier call is not reused,
                    // and the statistics step below reads that null as an insert.
                    SQLda.InsertCommand = SQLInsertRTP;
                    SQLda.UpdateCommand = null;

                    SQLDRLOG = SQLTable.NewRow();
                    // Enum values double as indexes into the data array, and enum names double as
                    // column and parameter names. Only fields the insert command has an @Name
                    // parameter for are copied, and null or empty strings are stored as DBNull.
                    foreach (int varRFI in Enum.GetValues(typeof(RTPFields)))
                    {
                        string Field = System.Enum.GetName(typeof(RTPFields), varRFI);
                        if (SQLInsertRTP.Parameters.Contains("@" + Field))
                            SQLDRLOG[Field] = ((RTPDataFields[varRFI] != null) && (RTPDataFields[varRFI] != "")) ? RTPDataFields[varRFI] : (object)DBNull.Value;
                    }

                    // Adding the row marks it Added, which makes Update run the InsertCommand for
                    // it.
                    SQLTable.Rows.Add(SQLDRLOG);
                }
                else
                {
                    SQLda.InsertCommand = null;
                    // Matched: only the fields listed in RTPUpdateFields are copied onto the
                    // existing row. Assigning them marks the row Modified, so Update runs
                    // SQLUpdateRTP for that row.
                    SQLda.UpdateCommand = SQLUpdateRTP;

                    foreach (RTPFields varRTP in RTPUpdateFields)
                    {
                        string Field = System.Enum.GetName(typeof(RTPFields), varRTP);
                        if (SQLUpdateRTP.Parameters.Contains("@" + Field))
                            SQLDRLOG[Field] = ((RTPDataFields[(int) varRTP] != null) && (RTPDataFields[(int) varRTP] != "")) ? RTPDataFields[(int) varRTP] : (object) DBNull.Value;
                    }
                }

                // store appropriate information to SQL
                try
                {
                    // update SQL server
                    SQLda.Update(SQLds, PDCSettings.TableName);
                    // The command left in place shows which path ran: an update counts as
                    // RealtimeStored, an insert as LOGOrphan.
                    if (SQLda.UpdateCommand != null)
                        Increment_Statistics((int)StatisticsFields.RealtimeStored, 1);
                    else
                        Increment_Statistics((int)StatisticsFields.LOGOrphan);
                    // Set only when Update returns without throwing.
                    SQE.SQLStored = true;
                }
                catch (SqlException e)
                {
                    PDCLogger.Log(String.Format("SQL error updating table with Realtime printer data\r\n   Error Code: {0} ({0:X8})\r\nError Message: {1}\r\n       Number: {2} ({2:X8})\r\n     SQLState: {3}",
                                                e.ErrorCode, e.Errors[0].Message, e.Errors[0].Number, e.Errors[0].State));
                    // Same retry rule as for the search.
                    SQE.SQLRetry = (SQLcon.State != System.Data.ConnectionState.Open)
                                || (e.Errors[0].Number == 233)
                                || (e.Errors[0].Number == 10054);
                }
            }
            catch (Exception E)
            {
                // Reached by parse failures and other non-SQL errors; SQLStored and SQLRetry are
                // not touched here.
                PDCLogger.Log("Unexpected exception in SQLStoreRTP", E.Message);
            }
        }

        /// <summary>
        /// Counterpart of SQLStoreRTP for a LOG printer record indexed by LOGFields. It looks for a
        /// row whose CaptureTime is still null, copies the LOG fields onto it or inserts the record
        /// as a new row, and shares the offset statistics, command and flags with SQLStoreRTP.
        /// </summary>
        private void SQLStoreLOG(ref StorageQueueEntry SQE)
        {
            DataRow SQLDRRTP = null;
            string[] LOGDataFields = SQE.Data;
            DataTable SQLTable = SQLds.Tables[PDCSettings.TableName];
            int SQLMatches;

            // clear close SQL dataset
            SQLds.Clear();

            try
            {
                // look for a match for the LOG record
                if ((PDCSettings.RTPortName != "") || PDCSettings.RTUseTCPIP)
                {
                    double X = 999;
                    int y;
                    // A LOG record with no answer time is treated as abandoned.
                    bool IsAbandoned = LOGDataFields[(int)LOGFields.AnswerTime] == null;
                    StringBuilder SQLString = new StringBuilder(String.Format("SELECT * FROM {0} WHERE ", PDCSettings.TableName));
                    // Set in both branches below; every candidate's RTCallTime is compared against
                    // it.
                    DateTime LOGDate;

                    SQLcmd.Connection = SQLcon;
                    SQLcmd.Parameters.Clear();

                    if (!IsAbandoned)
                    {
                        // Answered calls are keyed by the LOG AnswerTime, compared against
                        // RTCallTime within the same plus-or-minus MatchWindow seconds as
                        // SQLStoreRTP.
                        LOGDate = DateTime.Parse(LOGDataFields[(int)LOGFields.AnswerTime]);

                        // Abandoned real-time rows are excluded, so an answered LOG record never
                        // pairs with one.
                        SQLString.Append("(RTCallTime BETWEEN @DateTimeLower AND @DateTimeUpper) AND (RTPosition<>'(abandoned call)')");
                        SQLcmd.Parameters.AddWithValue("@DateTimeLower", LOGDate.AddSeconds(-MatchWindow));
                        SQLcmd.Parameters.AddWithValue("@DateTimeUpper", LOGDate.AddSeconds(+MatchWindow));
                    }
                    else
                    {
                        // For abandoned calls, the LOG disconnect time must equal the
                        // real-time row's call time exactly.
                        LOGDate = DateTime.Parse(LOGDataFields[(int)LOGFields.DisconnectTime]);

                        SQLString.Append("(RTCallTime=@DateTime) AND (RTPosition='(abandoned call)')");
                        SQLcmd.Parameters.AddWithValue("@DateTime", LOGDate);
                    }
                    // Only rows with no CaptureTime yet are candidates.
                    SQLString.Append(" AND (ANI=@ANI) AND (CaptureTime IS NULL)");
                    SQLcmd.Parameters.AddWithValue("@ANI", LOGDataFields[(int)LOGFields.ANI]);

                    if (LOGDataFields[(int)LOGFields.ESRD] != null)
                    {
                        SQLString.Append(" AND (ESRD=@ESRD)");
                        SQLcmd.Parameters.AddWithValue("@ESRD", LOGDataFields[(int)LOGFields.ESRD]);
                    }
                    else
                        SQLString.Append(" AND (ESRD IS NULL)");

                    SQLcmd.CommandText = SQLString.ToString();
                    SQLda.SelectCommand = SQLcmd;

                    // find RTP that matches LOG
                    try
                    {
                        SQLMatches = SQLda.Fill(SQLds, PDCSettings.TableName);
                    }
                    catch (SqlException e)
                    {
                        PDCLogger.Log(String.Format("SQL error finding existing Realtime printer data record\r\n   Error Code: {0} ({0:X8})\r\nError Message: {1}\r\n       Number: {2} ({2:X8})\r\n     SQLState: {3}",
                                                    e.ErrorCode, e.Errors[0].Message, e.Errors[0].Number, e.Errors[0].State));
                        SQE.SQLRetry = (SQLcon.State != System.Data.ConnectionState.Open)
                                    || (e.Errors[0].Number == 233)
                                    || (e.Errors[0].Number == 10054);
                        // Nothing is written for this LOG record in this call.
                        return;
                    }

                    if (SQLMatches == 1)
                    {
                        SQLDRRTP = SQLTable.Rows[0];
                        // Same sign as in SQLStoreRTP (LOG time minus real-time time), so both
                        // methods feed one consistent mean; e.g. LOG answer 10:00:07 against
                        // RTCallTime 10:00:02 gives y = 5.
                        y = (LOGDate - (DateTime)SQLDRRTP["RTCallTime"]).Seconds;
                        X = y - SQL_AverageOffset;

                        if (PDCSettings.Trace)
                            PDCLogger.Log(String.Format("[  SQLStoreLOG] found {0} RTP: ID:{1,6:######} ANI:{2,-10} ESRD:{3,-10} RTCall:{4} Compare:{5} Off:{6,3:###} AvgOff:{7,6:##0.0} Diff={8,6:##0.0}",
                                                        SQLMatches, SQLDRRTP["RecordNo"].ToString(), SQLDRRTP["ANI"].ToString(), SQLDRRTP["ESRD"].ToString(), ((DateTime)SQLDRRTP["RTCallTime"]).ToString(DateFormat), LOGDate.ToString(DateFormat), y, SQL_AverageOffset, X), null, true);

                        // As in SQLStoreRTP, only answered calls are tested against the running
                        // mean and added to it.
                        if (!IsAbandoned)
                        {
                            // does the offset seem valid
                            if ((SQL_CountOffset != 0) && Math.Abs(X) > MaxDiffFromMean)
                            {
                                // no, invalid offset use URI match
                                if (PDCSettings.Trace)
                                    PDCLogger.Log(String.Format("[  SQLStoreLOG]  Ignore RTP: ID:{0,6:######} ANI:{1,-10} ESRD:{2,-10} RTCall:{3} Compare:{4} Off:{5,3:###} AvgOff:{6,6:##0.0} Diff={7,6:##0.0}",
                                                                SQLDRRTP["RecordNo"].ToString(), SQLDRRTP["ANI"].ToString(), SQLDRRTP["ESRD"].ToString(), ((DateTime)SQLDRRTP["RTCallTime"]).ToString(DateFormat), LOGDate.ToString(DateFormat), y, SQL_AverageOffset, X), null, true);

                                // Rejected: the row is dropped without being marked deleted, so
                                // the LOG record is inserted instead.
                                SQLTable.Clear();
                                SQLDRRTP = null;
                                SQLMatches = 0;
                            }
                            else
                            {
                                // update statistics
                                if (SQL_CountOffset++ > CountOffSetRollover)
                                {
                                    // Same rollover rule as in SQLStoreRTP: the statistics restart
                                    // from this sample.
                                    SQL_CountOffset = 1;
                                    SQL_TotalOffset = 0;
                                }
                                SQL_TotalOffset += y;

                                // This mean is shared with SQLStoreRTP, so both streams move it.
                                SQL_AverageOffset = ((double)SQL_TotalOffset) / SQL_CountOffset;
                                X = 0;
                            }
                        }
                    }
                    else if (SQLMatches > 1)
                    {
                        // look for closest match
                        foreach (DataRow Row in SQLTable.Rows)
                        {
                            // Scored like SQLStoreRTP's candidates, but against RTCallTime.
                            y = (LOGDate - (DateTime)Row["RTCallTime"]).Seconds;
                            double XX = Math.Abs(y - SQL_AverageOffset);

                            if (PDCSettings.Trace)
                                PDCLogger.Log(String.Format("[  SQLStoreLOG] found {0} RTP: ID:{1,6:######} ANI:{2,-10} ESRD:{3,-10} RTCall:{4} Compare:{5} Off:{6,3:###} AvgOff:{7,6:##0.0} Diff={8,6:##0.0}",
                                                            SQLMatches, Row["RecordNo"].ToString(), Row["ANI"].ToString(), Row["ESRD"].ToString(), ((DateTime)Row["RTCallTime"]).ToString(DateFormat), LOGDate.ToString(DateFormat), y, SQL_AverageOffset, XX), null, true);

                            // Same filter and strict less-than tie rule as in SQLStoreRTP; if
                            // nothing qualifies, the LOG record is inserted as a new row.
                            if ((SQL_CountOffset == 0) || (XX <= MaxDiffFromMean))
                            {
                                if (XX < X)
                                {
                                    X = XX;
                                    SQLDRRTP = Row;
                                }
                            }
                        }
                        if (PDCSettings.Trace && (SQLDRRTP != null))
                        {
                            y = (LOGDate - (DateTime)SQLDRRTP["RTCallTime"]).Seconds;
                            X = Math.Abs(y - SQL_AverageOffset);
                            PDCLogger.Log(String.Format("[  SQLStoreLOG]  Update RTP: ID:{0,6:######} ANI:{1,-10} ESRD:{2,-10} RTCall:{3} Compare:{4} Off:{5,3:###} AvgOff:{6,6:##0.0} Diff={7,6:##0.0}",
                                                        SQLDRRTP["RecordNo"].ToString(), SQLDRRTP["ANI"].ToString(), SQLDRRTP["ESRD"].ToString(), ((DateTime)SQLDRRTP["RTCallTime"]).ToString(DateFormat), LOGDate.ToString(DateFormat), y, SQL_AverageOffset, X), null, true);
                        }
                    }
                }

                // set the update command based on whether a valid match was found
                if (SQLDRRTP == null)
                {
                    // Insert path through SQLInsertLOG, with the same copy rules as the real-time
                    // insert.
                    SQLda.InsertCommand = SQLInsertLOG;
                    SQLda.UpdateCommand = null;

                    SQLDRRTP = SQLTable.NewRow();
                    foreach (int varLFI in Enum.GetValues(typeof(LOGFields)))
                    {
                        string Field = System.Enum.GetName(typeof(LOGFields), varLFI);
                        if (SQLInsertLOG.Parameters.Contains("@" + Field))
                            SQLDRRTP[Field] = ((LOGDataFields[varLFI] != null) && (LOGDataFields[varLFI] != "")) ? LOGDataFields[varLFI] : (object)DBNull.Value;
                    }

                    SQLTable.Rows.Add(SQLDRRTP);
                }
                else
                {
                    SQLda.InsertCommand = null;
                    // Only the fields listed in LOGUpdateFields are copied onto the matched row.
                    SQLda.UpdateCommand = SQLUpdateLOG;

                    foreach (LOGFields varLOG in LOGUpdateFields)
                    {
                        string Field = System.Enum.GetName(typeof(LOGFields), varLOG);
                        if (SQLUpdateLOG.Parameters.Contains("@" + Field))
                            SQLDRRTP[Field] = ((LOGDataFields[(int)varLOG] != null) && (LOGDataFields[(int)varLOG] != "")) ? LOGDataFields[(int)varLOG] : (object)DBNull.Value;
                    }
                }

                // store LOG call back SQL
                try
                {
                    // update SQL server
                    SQLda.Update(SQLds, PDCSettings.TableName);
                    // An update counts as LOGStored, an insert as RealtimeOrphan.
                    if (SQLda.UpdateCommand != null)
                        Increment_Statistics((int)StatisticsFields.LOGStored, 1);
                    else
                        Increment_Statistics((int)StatisticsFields.RealtimeOrphan);
                    SQE.SQLStored = true;
                }
                catch (SqlException e)
                {
                    PDCLogger.Log(String.Format("SQL error updating table with LOG printer data\r\n   Error Code: {0} ({0:X8})\r\nError Message: {1}\r\n       Number: {2} ({2:X8})\r\n     SQLState: {3}",
                                                e.ErrorCode, e.Errors[0].Message, e.Errors[0].Number, e.Errors[0].State));
                    SQE.SQLRetry = (SQLcon.State != System.Data.ConnectionState.Open)
                                || (e.Errors[0].Number == 233)
                                || (e.Errors[0].Number == 10054);
                }
            }
            catch (Exception E)
            {
                // Non-SQL failures, such as an unreadable AnswerTime or DisconnectTime, are only
                // logged.
                PDCLogger.Log("Unexpected exception in SQLStoreLOG", E.Message);
            }
        }

        /// <summary>
        /// Inserts one imported record, indexed by ImportFields, as a new row with no search for an
        /// existing one.
        /// </summary>
        private void SQLStoreImport(ref StorageQueueEntry SQE)
        {
            DataRow SQLDRImport = null;
            string[] ImportDataFields = SQE.Data;
            DataTable SQLTable = SQLds.Tables[PDCSettings.TableName];
 
            // clear close SQL dataset
            SQLds.Clear();

            try
            {
                // No UpdateCommand is needed, since the only changed row is the new Added one.
                SQLda.InsertCommand = SQLInsertImport;
                SQLda.UpdateCommand = null;

                SQLDRImport = SQLTable.NewRow();
                // Same copy rule as the other inserts: only fields the command has a parameter for
                // are copied, and empty values become DBNull.
                foreach (int varIFI in Enum.GetValues(typeof(ImportFields)))
                {
                    string Field = System.Enum.GetName(typeof(ImportFields), varIFI);
                    if (SQLInsertImport.Parameters.Contains("@" + Field))
                        SQLDRImport[Field] = ((ImportDataFields[varIFI] != null) && (ImportDataFields[varIFI] != "")) ? ImportDataFields[varIFI] : (object)DBNull.Value;
                }

                // The new row is Added, so Update issues SQLInsertImport for it.
                SQLTable.Rows.Add(SQLDRImport);

                // store string import to SQL
                try
                {
                    // update SQL server
                    SQLda.Update(SQLds, PDCSettings.TableName);
                    Increment_Statistics((int)StatisticsFields.ImportStored);
                    SQE.SQLStored = true;
                }
                catch (SqlException e)
                {
                    PDCLogger.Log(String.Format("SQL error string import data\r\n   Error Code: {0} ({0:X8})\r\nError Message: {1}\r\n       Number: {2} ({2:X8})\r\n     SQLState: {3}",
                                                e.ErrorCode, e.Errors[0].Message, e.Errors[0].Number, e.Errors[0].State));
                }
                catch (Exception E)
                {
                    PDCLogger.Log("Unexpected exception in SQLStoreImport", E.Message);
                }
                finally
                {
                    // Runs after the write whether it succeeded or failed, so an import is never
                    // flagged for retry. A failure while building the row happens before this
                    // block, so SQLRetry is left as it was.
                    SQE.SQLRetry = false;
                }
            }
            catch (Exception E)
            {
                // Reached when building the row fails, e.g. a column named after an ImportFields
                // member is missing from the table, or the data array is shorter than the enum.
                PDCLogger.Log("Unexpected exception in SQLStoreImport", E.Message);
            }
        }

        /// <summary>
        /// Parses an RCER line, or two joined lines, by the fixed column positions in RCERFields.
        /// Times are converted to DateFormat strings. Outputs whose source field is absent, empty
        /// or a NO ANSW or NO XFR marker are left unchanged, so callers must preset them. Returns
        /// false after logging the line when a required field is missing or a date or time cannot
        /// be parsed; outputs set before that point keep their new values.
        /// </summary>
        bool ParseRCER(string RCER1, string RCER2,
                       ref string ANI,       ref string PSAPNAME,
                       ref string POSID,     ref string LOGIN,
                       ref string XFR_PSAPNAME, ref string XFR_DN,
                       ref string OFFER,     ref string ANSW, 
                       ref string XFR,       ref string DISC,
                       ref string XFR_ANSW)
        {
            Regex DateRegEx = new Regex(@"(\d\d)/(\d\d)/(\d\d)", RegexOptions.Compiled);
            string sRCER = RCER1;

            DateTime D_OFFER, D_DISC;
            string D_PREFIX;
            // One slot for each of RCERFields 0 to iMaxRCER; IDX_RCER_* must fall inside this range.
            string[] Fields = new string[iMaxRCER + 1];
            Match MX;

            // this just simplifies the parsing/coding
            if (LastLOGMatchIndex == 1)
            {
                // if first LOG record had a match, RCER1 is the RT record and RCER2 is the LOG record
                // strip of the trailing RT fields, and then append the LOG fields.
                // this assumes that every LOG record has complete RT fields, but this is always true in the RCER
                // everything is now treated like a single RCER record
                // String.Insert throws when the index is past the end, so a short line gets no
                // padding.
                if (RCER1.Length >= RCERFields[IDX_RCER_PSAPNAME].Index + 8)
                    RCER1 = RCER1.Insert(RCERFields[IDX_RCER_PSAPNAME].Index + 8, "        ");
                // Pads the real-time part out to the XFR_DN column, so that when it is shorter the
                // first character of RCER2 lands at that column after joining.
                RCER1 = RCER1.PadRight(RCERFields[IDX_RCER_XFR_DN].Index);
                // RCER2 starts at the XFR_DN column, so this offset is the XFR_PSAPNAME column
                // measured from RCER2's start plus 8. Eight blanks go there, as was done after
                // PSAPNAME in RCER1.
                if (RCER2.Length >= RCERFields[IDX_RCER_XFR_PSAPNAME].Index - RCERFields[IDX_RCER_XFR_DN].Index + 8)
                    RCER2 = RCER2.Insert(RCERFields[IDX_RCER_XFR_PSAPNAME].Index - RCERFields[IDX_RCER_XFR_DN].Index + 8, "        ");
                // From here on the joined text is parsed exactly like a single RCER line.
                sRCER = RCER1 + RCER2;
            }

            // CRLF removal and Trim happen before extraction, so column positions count from the
            // record's first non-blank character. A field that does not fit wholly inside the text
            // stays null.
            try
            {
                // remove CRLF
                sRCER = sRCER.Replace("\r\n", "").Trim();

                // extract all the fields
                for (int i=0; i <= iMaxRCER; i++)
                    if (RCERFields[i].Index + RCERFields[i].Length <= sRCER.Length)
                        Fields[i] = sRCER.Substring(RCERFields[i].Index, RCERFields[i].Length).Trim();

                // make sure all the required fields have a value, then check their format
                if ((Fields[IDX_RCER_DATE] == null) || 
                    (Fields[IDX_RCER_ANI] == null) ||
                    (Fields[IDX_RCER_PSAPNAME] == null) ||
                    (Fields[IDX_RCER_POSID] == null) ||
                    (Fields[IDX_RCER_LOGIN] == null) ||
                    (Fields[IDX_RCER_OFFER] == null) ||
                    (Fields[IDX_RCER_ANSW] == null) ||
                    (Fields[IDX_RCER_XFR] == null) ||
                    (Fields[IDX_RCER_DISC] == null))
                {
                    // A null here means the text was too short to hold that field. Present but
                    // empty fields pass this test and are checked later where it matters.
                    PDCLogger.Log("Invalid RCER record: " + sRCER);
                    return false;
                }

                // validate date format
                string Century = DateTime.Now.Year.ToString().Substring(0, 2);
                // Century is the first two digits of the current year, so a two-digit year is
                // always placed in the current century. Match searches anywhere in the field; it
                // is not anchored.
                MX = DateRegEx.Match(Fields[IDX_RCER_DATE]);
                if (MX.Success)
                {
                    try
                    {
                        // Group 3 is used as the day, group 2 as the month number looked up by
                        // name in the Months enum, and group 1 as the last two year digits; the
                        // trailing space lets a time be appended. DateTime.Parse only validates
                        // the prefix, and a prefix it rejects returns false.
                        D_PREFIX = String.Format("{0}-{1}-{2}{3} ", MX.Groups[3].Value, Enum.GetName(typeof(Months), Convert.ToInt32(MX.Groups[2].Value)), Century, MX.Groups[1].Value);
                        DateTime.Parse(D_PREFIX);
                    }
                    catch
                    {
                        PDCLogger.Log("Invalid date in RCER record: " + sRCER);
                        return false;
                    }
                }
                else
                {
                    PDCLogger.Log("Invalid date in RCER record: " + sRCER);
                    return false;
                }

                // validate DISCONNECT time format
                try
                {
                    // The disconnect time is parsed first because it is the reference: the record
                    // date is treated as the disconnect date, and earlier events that read as
                    // later in the day are moved back one day.
                    D_DISC = DateTime.Parse(D_PREFIX+Fields[IDX_RCER_DISC]);
                    DISC = D_DISC.ToString(DateFormat);
                }
                catch
                {
                    PDCLogger.Log("Invalid DISCONNECT time in RCER record: " + sRCER);
                    return false;
                }

                // validate OFFER time format
                try
                {
                    D_OFFER = DateTime.Parse(D_PREFIX+Fields[IDX_RCER_OFFER]);
                    // An offer later than the disconnect means the call crossed midnight; e.g.
                    // offer 23:59:50 and disconnect 00:00:20 on the prefix date gives an offer on
                    // the previous day.
                    if (D_DISC < D_OFFER)
                        D_OFFER = D_OFFER.AddDays(-1);
                    OFFER = D_OFFER.ToString(DateFormat);
                }
                catch
                {
                    PDCLogger.Log("Invalid OFFER time in RCER record: " + sRCER);
                    return false;
                }
                
                // validate ANSW time format
                if (Fields[IDX_RCER_ANSW] != "NO ANSW")
                {
                    try
                    {
                        // D_OFFER is reused as scratch for each later time, with the same midnight
                        // rule: an answer later than the disconnect is moved back one day.
                        D_OFFER = DateTime.Parse(D_PREFIX+Fields[IDX_RCER_ANSW]);
                        if (D_OFFER > D_DISC)
                            D_OFFER = D_OFFER.AddDays(-1);
                        ANSW = D_OFFER.ToString(DateFormat);
                    }
                    catch
                    {
                        PDCLogger.Log("Invalid ANSWER time in RCER record: " + sRCER);
                        return false;
                    }
                }

                // validate XFR time format
                if ((Fields[IDX_RCER_XFR] != "NO XFR") && (Fields[IDX_RCER_XFR] != ""))
                {
                    try
                    {
                        // The transfer time is optional; NO XFR or an empty field leaves XFR
                        // unchanged.
                        D_OFFER = DateTime.Parse(D_PREFIX+Fields[IDX_RCER_XFR]);
                        if (D_OFFER > D_DISC)
                            D_OFFER = D_OFFER.AddDays(-1);
                        XFR = D_OFFER.ToString(DateFormat);
                    }
                    catch
                    {
                        PDCLogger.Log("Invalid TRANSFER time in RCER record: " + sRCER);
                        return false;
                    }
                }

                // validate TRANSFER ANSW time format
                if ((Fields[IDX_RCER_XFR_ANSW] != null) && (Fields[IDX_RCER_XFR_ANSW] != "NO ANSW") && (Fields[IDX_RCER_XFR_ANSW] != ""))
                {
                    try
                    {
                        // Unlike ANSW, this field may be null when the text is too short to hold
                        // it, so it is optional.
                        D_OFFER = DateTime.Parse(D_PREFIX+Fields[IDX_RCER_XFR_ANSW]);
                        if (D_OFFER > D_DISC)
                            D_OFFER = D_OFFER.AddDays(-1);
                        XFR_ANSW = D_OFFER.ToString(DateFormat);
                    }
                    catch
                    {
                        PDCLogger.Log("Invalid TRANSFER ANSWER time in RCER record: " + sRCER);
                        return false;
                    }
                }

                // validate other required fields
                if ((ANI = Fields[IDX_RCER_ANI]) == "")
                {
                    // ANI is assigned before the test, so an empty ANI still reaches the caller
                    // before false is returned.
                    PDCLogger.Log("Invalid RCER record: " + sRCER);
                    return false;
                }
                if ((PSAPNAME = Fields[IDX_RCER_PSAPNAME]) == "")
                {
                    PDCLogger.Log("Invalid RCER record: " + sRCER);
                    return false;
                }

                // validate other optional fields
                if (Fields[IDX_RCER_POSID] != "")
                    POSID = Fields[IDX_RCER_POSID];
                // POSID and LOGIN cannot be null here because the required-field test covered
                // them, but empty values leave those outputs unchanged.
                if (Fields[IDX_RCER_LOGIN] != "")
                    LOGIN = Fields[IDX_RCER_LOGIN];
                if ((Fields[IDX_RCER_XFR_PSAPNAME] != null) && (Fields[IDX_RCER_XFR_PSAPNAME] != ""))
                    XFR_PSAPNAME = Fields[IDX_RCER_XFR_PSAPNAME];
                // The transfer party fields exist only in text long enough to hold them, so null
                // is checked as well as empty.
                if ((Fields[IDX_RCER_XFR_DN] != null) && (Fields[IDX_RCER_XFR_DN] != ""))
                    XFR_DN = Fields[IDX_RCER_XFR_DN];
            }
            catch (Exception e)
            {
                PDCLogger.Log("Unexpected exception in ParseRCER", e.Message);
            }

            return true;
        }
    } // class DataCapture
} // namespace GALVILIX
