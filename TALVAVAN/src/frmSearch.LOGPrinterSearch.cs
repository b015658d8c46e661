/*
 * Builds one parameterized SELECT from the search form's filter controls, over the table named in
 * the owner form's PDCSettings, for whichever of the SQL Server, OLE DB or ODBC command classes
 * the caller passes. The method writes the statement text into the caller's StringBuilder and adds
 * typed parameters to the caller's command, so both are filled in place and must be used together
 * afterwards. Filters are applied in a fixed order: offer, answer, transfer, transfer-answer and
 * disconnect time ranges, then text-box and combo-box matches, and each clause is appended just
 * before its own parameters. Invalid or reversed time input stops the build with a message box and
 * returns false, and so does a search that adds no filter at all. Otherwise the statement is
 * sorted by capture time and true is returned.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;

namespace TALVAVAN
{
    public partial class frmSearch : Form
    {
        /// <summary>
        /// Searches the LOG printer data.
        /// </summary>
        /// <returns></returns>
        bool SearchLOGPrinter(ref IDbCommand dbc, ref StringBuilder SQLSelect)
        {
            // The provider is chosen by exact Type equality, not by an is-check. A command of any
            // other class, including one derived from these three, matches none of the branches
            // below, so no range or text clause and no parameter is added for it. Unless a Not
            // Answered or Not Transferred box adds an Is Null clause, such a call ends by
            // returning false.
            Type dbcType = dbc.GetType();
            // Clearing the builder lets one StringBuilder be reused across searches. The command's
            // Parameters collection gets no such reset, and the method only ever adds to it, so
            // parameters already on a reused command stay alongside the ones added below.
            SQLSelect.Length = 0;
            // Owner is cast to frmTALVAVAN, so this form must have that form as its owner, or an
            // exception is thrown before any filter is read. The table name goes into the text as
            // given, while every user value below goes through a parameter. The CaptureTime Is Not
            // Null clause is always present, which is why every later clause can begin with AND.
            SQLSelect.AppendFormat("SELECT * from {0} WHERE ([CaptureTime] Is Not Null)", ((frmTALVAVAN)this.Owner).PDCSettings.TableName);

            bool noWildCard;
            DateTime TimeLower, TimeUpper;
            int originalLength;

            // This is the length after the fixed base clause. Comparing against it at the end
            // shows whether any filter added text. Because it is taken before any filter, an Is
            // Null clause from a ticked checkbox counts as a filter, the same as a range or a text
            // match.
            originalLength = SQLSelect.Length;
            // DateTime.MinValue stands for "no bound entered". The two variables are shared by
            // every time group, so each group resets them before parsing. A typed entry that
            // parses to MinValue itself is handled the same as an empty box.
            TimeLower = DateTime.MinValue;
            TimeUpper = DateTime.MinValue;

            #region OfferTime
            // Only an exactly empty box is skipped. Text made of spaces goes on to Parse, fails,
            // and is reported as invalid.
            if (txtOfferTimeLower.Text != "")
            {
                try
                {
                    // DateTime.Parse reads the text with the current culture's formats. A date
                    // typed without a time parses to midnight, so as an upper bound it admits only
                    // that instant of the day, not the whole day.
                    TimeLower = DateTime.Parse(txtOfferTimeLower.Text);
                }
                catch
                {
                    // Any exception from Parse lands here. The user is told which field is wrong,
                    // focus moves to that box, and false tells the caller not to run the query.
                    // Whatever has been built so far stays in the builder and on the command.
                    MessageBox.Show("Invalid Offer Time", "LOG Print Search");
                    txtOfferTimeLower.Focus();
                    return false;
                }
            }
            // Both boxes are parsed before the bounds are compared, so a bad upper entry is
            // reported even when the lower box is empty.
            if (txtOfferTimeUpper.Text != "")
            {
                try
                {
                    TimeUpper = DateTime.Parse(txtOfferTimeUpper.Text);
                }
                catch
                {
                    MessageBox.Show("Invalid Offer Time", "LOG Print Search");
                    txtOfferTimeUpper.Focus();
                    return false;
                }
            }
            // The two bounds give four outcomes: both set gives BETWEEN, only lower gives >=, only
            // upper gives <=, and neither adds nothing. The same shape repeats for every time
            // group below.
            if (TimeLower != DateTime.MinValue)
            {
                if (TimeUpper != DateTime.MinValue)
                {
                    // Equal bounds are refused as well as reversed ones. For example, lower 10:00
                    // and upper 10:00 fail here, even though BETWEEN over them would be valid SQL.
                    // In both cases focus goes to the lower box.
                    if (TimeLower >= TimeUpper)
                    {
                        MessageBox.Show("Start Offer Time must be less than end Offer Time", "LOG Print Search");
                        txtOfferTimeLower.Focus();
                        return false;
                    }
                    else
                    {
                        // SqlClient binds by name, so the @OfferTimeLower and @OfferTimeUpper
                        // markers in the text must match the names passed to Add exactly.
                        if (dbcType == typeof(SqlCommand))
                        {
                            SQLSelect.Append(" AND ([OfferTime] BETWEEN @OfferTimeLower AND @OfferTimeUpper)");
                            ((SqlCommand)dbc).Parameters.Add("@OfferTimeLower", SqlDbType.DateTime).Value = TimeLower;
                            ((SqlCommand)dbc).Parameters.Add("@OfferTimeUpper", SqlDbType.DateTime).Value = TimeUpper;
                        }
                        else if (dbcType == typeof(OleDbCommand))
                        {
                            // The OLE DB text keeps @-named markers, but the .NET OLE DB provider
                            // binds parameters by position. The order of the two Add calls, lower
                            // then upper, is what pairs each value with its marker.
                            SQLSelect.Append(" AND ([OfferTime] BETWEEN @OfferTimeLower AND @OfferTimeUpper)");
                            ((OleDbCommand)dbc).Parameters.Add("@OfferTimeLower", OleDbType.Date).Value = TimeLower;
                            ((OleDbCommand)dbc).Parameters.Add("@OfferTimeUpper", OleDbType.Date).Value = TimeUpper;
                        }
                        else if (dbcType == typeof(OdbcCommand))
                        {
                            // ODBC takes bare ? markers bound strictly by position, and the names
                            // passed to Add only label the parameters. BETWEEN includes both ends,
                            // so rows exactly at either bound match.
                            SQLSelect.Append(" AND ([OfferTime] BETWEEN ? AND ?)");
                            ((OdbcCommand)dbc).Parameters.Add("@OfferTimeLower", OdbcType.DateTime).Value = TimeLower;
                            ((OdbcCommand)dbc).Parameters.Add("@OfferTimeUpper", OdbcType.DateTime).Value = TimeUpper;
                        }
                    }
                }
                else
                {
                    // Only the lower bound was given, so the range is open upward and includes
                    // rows exactly at TimeLower. A null OfferTime fails any SQL comparison, so
                    // every offer-time filter also drops rows where that column is null.
                    if (dbcType == typeof(SqlCommand))
                    {
                        SQLSelect.Append(" AND ([OfferTime] >= @OfferTimeLower)");
                        ((SqlCommand)dbc).Parameters.Add("@OfferTimeLower", SqlDbType.DateTime).Value = TimeLower;
                    }
                    else if (dbcType == typeof(OleDbCommand))
                    {
                        SQLSelect.Append(" AND ([OfferTime] >= @OfferTimeLower)");
                        ((OleDbCommand)dbc).Parameters.Add("@OfferTimeLower", OleDbType.Date).Value = TimeLower;
                    }
                    else if (dbcType == typeof(OdbcCommand))
                    {
                        SQLSelect.Append(" AND ([OfferTime] >= ?)");
                        ((OdbcCommand)dbc).Parameters.Add("@OfferTimeLower", OdbcType.DateTime).Value = TimeLower;
                    }
                }
            }
            else if (TimeUpper != DateTime.MinValue)
            {
                // This is reached only when no lower bound was entered. Rows at exactly TimeUpper
                // are included.
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND ([OfferTime] <= @OfferTimeUpper)");
                    ((SqlCommand)dbc).Parameters.Add("@OfferTimeUpper", SqlDbType.DateTime).Value = TimeUpper;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND ([OfferTime] <= @OfferTimeUpper)");
                    ((OleDbCommand)dbc).Parameters.Add("@OfferTimeUpper", OleDbType.Date).Value = TimeUpper;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND ([OfferTime] <= ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@OfferTimeUpper", OdbcType.DateTime).Value = TimeUpper;
                }
            }
            #endregion OfferTime

            #region AnswerTime
            // When Not Answered is ticked, the answer-time boxes are not read at all, so even
            // unparsable text in them causes no error. Instead, the else branch requires
            // AnswerTime to be null.
            if (!chkNotAnswered.Checked)
            {
                // These still hold the offer-time values. Without the reset, an empty answer box
                // would inherit the offer bound and filter AnswerTime by it.
                TimeLower = DateTime.MinValue;
                TimeUpper = DateTime.MinValue;
                if (txtAnswerTimeLower.Text != "")
                {
                    try
                    {
                        TimeLower = DateTime.Parse(txtAnswerTimeLower.Text);
                    }
                    catch
                    {
                        MessageBox.Show("Invalid Answer Time", "LOG Print Search");
                        txtAnswerTimeLower.Focus();
                        return false;
                    }
                }
                if (txtAnswerTimeUpper.Text != "")
                {
                    try
                    {
                        TimeUpper = DateTime.Parse(txtAnswerTimeUpper.Text);
                    }
                    catch
                    {
                        MessageBox.Show("Invalid Answer Time", "LOG Print Search");
                        txtAnswerTimeUpper.Focus();
                        return false;
                    }
                }
                // This is the offer-time logic applied to the AnswerTime column. A parse or order
                // error here is reported after any offer-time clause has already been appended.
                if (TimeLower != DateTime.MinValue)
                {
                    if (TimeUpper != DateTime.MinValue)
                    {
                        if (TimeLower >= TimeUpper)
                        {
                            MessageBox.Show("Start Answer Time must be less than end Answer Time", "LOG Print Search");
                            txtAnswerTimeLower.Focus();
                            return false;
                        }
                        else
                        {
                            // Each parameter name carries its column name, so the answer
                            // parameters sit in the same command as the offer parameters without a
                            // name clash on SqlClient.
                            if (dbcType == typeof(SqlCommand))
                            {
                                SQLSelect.Append(" AND ([AnswerTime] BETWEEN @AnswerTimeLower AND @AnswerTimeUpper)");
                                ((SqlCommand)dbc).Parameters.Add("@AnswerTimeLower", SqlDbType.DateTime).Value = TimeLower;
                                ((SqlCommand)dbc).Parameters.Add("@AnswerTimeUpper", SqlDbType.DateTime).Value = TimeUpper;
                            }
                            else if (dbcType == typeof(OleDbCommand))
                            {
                                SQLSelect.Append(" AND ([AnswerTime] BETWEEN @AnswerTimeLower AND @AnswerTimeUpper)");
                                ((OleDbCommand)dbc).Parameters.Add("@AnswerTimeLower", OleDbType.Date).Value = TimeLower;
                                ((OleDbCommand)dbc).Parameters.Add("@AnswerTimeUpper", OleDbType.Date).Value = TimeUpper;
                            }
                            else if (dbcType == typeof(OdbcCommand))
                            {
                                SQLSelect.Append(" AND ([AnswerTime] BETWEEN ? AND ?)");
                                ((OdbcCommand)dbc).Parameters.Add("@AnswerTimeLower", OdbcType.DateTime).Value = TimeLower;
                                ((OdbcCommand)dbc).Parameters.Add("@AnswerTimeUpper", OdbcType.DateTime).Value = TimeUpper;
                            }
                        }
                    }
                    else
                    {
                        if (dbcType == typeof(SqlCommand))
                        {
                            SQLSelect.Append(" AND ([AnswerTime] >= @AnswerTimeLower)");
                            ((SqlCommand)dbc).Parameters.Add("@AnswerTimeLower", SqlDbType.DateTime).Value = TimeLower;
                        }
                        else if (dbcType == typeof(OleDbCommand))
                        {
                            SQLSelect.Append(" AND ([AnswerTime] >= @AnswerTimeLower)");
                            ((OleDbCommand)dbc).Parameters.Add("@AnswerTimeLower", OleDbType.Date).Value = TimeLower;
                        }
                        else if (dbcType == typeof(OdbcCommand))
                        {
                            SQLSelect.Append(" AND ([AnswerTime] >= ?)");
                            ((OdbcCommand)dbc).Parameters.Add("@AnswerTimeLower", OdbcType.DateTime).Value = TimeLower;
                        }
                    }
                }
                else if (TimeUpper != DateTime.MinValue)
                {
                    if (dbcType == typeof(SqlCommand))
                    {
                        SQLSelect.Append(" AND ([AnswerTime] <= @AnswerTimeUpper)");
                        ((SqlCommand)dbc).Parameters.Add("@AnswerTimeUpper", SqlDbType.DateTime).Value = TimeUpper;
                    }
                    else if (dbcType == typeof(OleDbCommand))
                    {
                        SQLSelect.Append(" AND ([AnswerTime] <= @AnswerTimeUpper)");
                        ((OleDbCommand)dbc).Parameters.Add("@AnswerTimeUpper", OleDbType.Date).Value = TimeUpper;
                    }
                    else if (dbcType == typeof(OdbcCommand))
                    {
                        SQLSelect.Append(" AND ([AnswerTime] <= ?)");
                        ((OdbcCommand)dbc).Parameters.Add("@AnswerTimeUpper", OdbcType.DateTime).Value = TimeUpper;
                    }
                }
            }
            else
            {
                // This is added whatever the provider type, since it needs no parameter, and on
                // its own it makes the method return true. For example, ticking only Not Answered
                // gives the base clause, this clause, and then ORDER BY [CaptureTime].
                SQLSelect.Append(" AND ([AnswerTime] Is Null)");
            }
            #endregion AnswerTime

            #region TransferTime
            // Not Transferred governs two filters. When it is ticked, neither the transfer-time
            // boxes nor the transfer-answer-time boxes are read, and only TransferTime Is Null is
            // added.
            if (!chkNotTransferred.Checked)
            {
                // The reset stops values from the answer group, or from offer time when Not
                // Answered was ticked, from carrying over into the transfer bounds.
                TimeLower = DateTime.MinValue;
                TimeUpper = DateTime.MinValue;
                if (txtTransferTimeLower.Text != "")
                {
                    try
                    {
                        TimeLower = DateTime.Parse(txtTransferTimeLower.Text);
                    }
                    catch
                    {
                        MessageBox.Show("Invalid Transfer Time", "LOG Print Search");
                        txtTransferTimeLower.Focus();
                        return false;
                    }
                }
                if (txtTransferTimeUpper.Text != "")
                {
                    try
                    {
                        TimeUpper = DateTime.Parse(txtTransferTimeUpper.Text);
                    }
                    catch
                    {
                        MessageBox.Show("Invalid Transfer Time", "LOG Print Search");
                        txtTransferTimeUpper.Focus();
                        return false;
                    }
                }
                // TransferTime bounds follow the same four-way choice. An error here returns false
                // after any offer and answer clauses have already gone into the builder and onto
                // the command.
                if (TimeLower != DateTime.MinValue)
                {
                    if (TimeUpper != DateTime.MinValue)
                    {
                        if (TimeLower >= TimeUpper)
                        {
                            MessageBox.Show("Start Transfer Time must be less than end Transfer Time", "LOG Print Search");
                            txtTransferTimeLower.Focus();
                            return false;
                        }
                        else
                        {
                            if (dbcType == typeof(SqlCommand))
                            {
                                SQLSelect.Append(" AND ([TransferTime] BETWEEN @TransferTimeLower AND @TransferTimeUpper)");
                                ((SqlCommand)dbc).Parameters.Add("@TransferTimeLower", SqlDbType.DateTime).Value = TimeLower;
                                ((SqlCommand)dbc).Parameters.Add("@TransferTimeUpper", SqlDbType.DateTime).Value = TimeUpper;
                            }
                            else if (dbcType == typeof(OleDbCommand))
                            {
                                SQLSelect.Append(" AND ([TransferTime] BETWEEN @TransferTimeLower AND @TransferTimeUpper)");
                                ((OleDbCommand)dbc).Parameters.Add("@TransferTimeLower", OleDbType.Date).Value = TimeLower;
                                ((OleDbCommand)dbc).Parameters.Add("@TransferTimeUpper", OleDbType.Date).Value = TimeUpper;
                            }
                            else if (dbcType == typeof(OdbcCommand))
                            {
                                SQLSelect.Append(" AND ([TransferTime] BETWEEN ? AND ?)");
                                ((OdbcCommand)dbc).Parameters.Add("@TransferTimeLower", OdbcType.DateTime).Value = TimeLower;
                                ((OdbcCommand)dbc).Parameters.Add("@TransferTimeUpper", OdbcType.DateTime).Value = TimeUpper;
                            }
                        }
                    }
                    else
                    {
                        if (dbcType == typeof(SqlCommand))
                        {
                            SQLSelect.Append(" AND ([TransferTime] >= @TransferTimeLower)");
                            ((SqlCommand)dbc).Parameters.Add("@TransferTimeLower", SqlDbType.DateTime).Value = TimeLower;
                        }
                        else if (dbcType == typeof(OleDbCommand))
                        {
                            SQLSelect.Append(" AND ([TransferTime] >= @TransferTimeLower)");
                            ((OleDbCommand)dbc).Parameters.Add("@TransferTimeLower", OleDbType.Date).Value = TimeLower;
                        }
                        else if (dbcType == typeof(OdbcCommand))
                        {
                            SQLSelect.Append(" AND ([TransferTime] >= ?)");
                            ((OdbcCommand)dbc).Parameters.Add("@TransferTimeLower", OdbcType.DateTime).Value = TimeLower;
                        }
                    }
                }
                else if (TimeUpper != DateTime.MinValue)
                {
                    if (dbcType == typeof(SqlCommand))
                    {
                        SQLSelect.Append(" AND ([TransferTime] <= @TransferTimeUpper)");
                        ((SqlCommand)dbc).Parameters.Add("@TransferTimeUpper", SqlDbType.DateTime).Value = TimeUpper;
                    }
                    else if (dbcType == typeof(OleDbCommand))
                    {
                        SQLSelect.Append(" AND ([TransferTime] <= @TransferTimeUpper)");
                        ((OleDbCommand)dbc).Parameters.Add("@TransferTimeUpper", OleDbType.Date).Value = TimeUpper;
                    }
                    else if (dbcType == typeof(OdbcCommand))
                    {
                        SQLSelect.Append(" AND ([TransferTime] <= ?)");
                        ((OdbcCommand)dbc).Parameters.Add("@TransferTimeUpper", OdbcType.DateTime).Value = TimeUpper;
                    }
                }
                // This second reset is in the same branch, because TimeLower and TimeUpper still
                // hold the transfer-time bounds just used. TransferAnswerTime is filtered on its
                // own, so it can be bounded even when no transfer time was entered.
                TimeLower = DateTime.MinValue;
                TimeUpper = DateTime.MinValue;
                if (txtTransferAnswerTimeLower.Text != "")
                {
                    try
                    {
                        TimeLower = DateTime.Parse(txtTransferAnswerTimeLower.Text);
                    }
                    catch
                    {
                        MessageBox.Show("Invalid Transfer Answer Time", "LOG Print Search");
                        txtTransferAnswerTimeLower.Focus();
                        return false;
                    }
                }
                if (txtTransferAnswerTimeUpper.Text != "")
                {
                    try
                    {
                        TimeUpper = DateTime.Parse(txtTransferAnswerTimeUpper.Text);
                    }
                    catch
                    {
                        MessageBox.Show("Invalid Transfer Answer Time", "LOG Print Search");
                        txtTransferAnswerTimeUpper.Focus();
                        return false;
                    }
                }
                if (TimeLower != DateTime.MinValue)
                {
                    if (TimeUpper != DateTime.MinValue)
                    {
                        if (TimeLower >= TimeUpper)
                        {
                            MessageBox.Show("Start Transfer Answer Time must be less than end Transfer Answer Time", "LOG Print Search");
                            txtTransferAnswerTimeLower.Focus();
                            return false;
                        }
                        else
                        {
                            if (dbcType == typeof(SqlCommand))
                            {
                                SQLSelect.Append(" AND ([TransferAnswerTime] BETWEEN @TransferAnswerTimeLower AND @TransferAnswerTimeUpper)");
                                ((SqlCommand)dbc).Parameters.Add("@TransferAnswerTimeLower", SqlDbType.DateTime).Value = TimeLower;
                                ((SqlCommand)dbc).Parameters.Add("@TransferAnswerTimeUpper", SqlDbType.DateTime).Value = TimeUpper;
                            }
                            else if (dbcType == typeof(OleDbCommand))
                            {
                                SQLSelect.Append(" AND ([TransferAnswerTime] BETWEEN @TransferAnswerTimeLower AND @TransferAnswerTimeUpper)");
                                ((OleDbCommand)dbc).Parameters.Add("@TransferAnswerTimeLower", OleDbType.Date).Value = TimeLower;
                                ((OleDbCommand)dbc).Parameters.Add("@TransferAnswerTimeUpper", OleDbType.Date).Value = TimeUpper;
                            }
                            else if (dbcType == typeof(OdbcCommand))
                            {
                                SQLSelect.Append(" AND ([TransferAnswerTime] BETWEEN ? AND ?)");
                                ((OdbcCommand)dbc).Parameters.Add("@TransferAnswerTimeLower", OdbcType.DateTime).Value = TimeLower;
                                ((OdbcCommand)dbc).Parameters.Add("@TransferAnswerTimeUpper", OdbcType.DateTime).Value = TimeUpper;
                            }
                        }
                    }
                    else
                    {
                        if (dbcType == typeof(SqlCommand))
                        {
                            SQLSelect.Append(" AND ([TransferAnswerTime] >= @TransferAnswerTimeLower)");
                            ((SqlCommand)dbc).Parameters.Add("@TransferAnswerTimeLower", SqlDbType.DateTime).Value = TimeLower;
                        }
                        else if (dbcType == typeof(OleDbCommand))
                        {
                            SQLSelect.Append(" AND ([TransferAnswerTime] >= @TransferAnswerTimeLower)");
                            ((OleDbCommand)dbc).Parameters.Add("@TransferAnswerTimeLower", OleDbType.Date).Value = TimeLower;
                        }
                        else if (dbcType == typeof(OdbcCommand))
                        {
                            SQLSelect.Append(" AND ([TransferAnswerTime] >= ?)");
                            ((OdbcCommand)dbc).Parameters.Add("@TransferAnswerTimeLower", OdbcType.DateTime).Value = TimeLower;
                        }
                    }
                }
                else if (TimeUpper != DateTime.MinValue)
                {
                    if (dbcType == typeof(SqlCommand))
                    {
                        SQLSelect.Append(" AND ([TransferAnswerTime] <= @TransferAnswerTimeUpper)");
                        ((SqlCommand)dbc).Parameters.Add("@TransferAnswerTimeUpper", SqlDbType.DateTime).Value = TimeUpper;
                    }
                    else if (dbcType == typeof(OleDbCommand))
                    {
                        SQLSelect.Append(" AND ([TransferAnswerTime] <= @TransferAnswerTimeUpper)");
                        ((OleDbCommand)dbc).Parameters.Add("@TransferAnswerTimeUpper", OleDbType.Date).Value = TimeUpper;
                    }
                    else if (dbcType == typeof(OdbcCommand))
                    {
                        SQLSelect.Append(" AND ([TransferAnswerTime] <= ?)");
                        ((OdbcCommand)dbc).Parameters.Add("@TransferAnswerTimeUpper", OdbcType.DateTime).Value = TimeUpper;
                    }
                }
            }
            else
            {
                // Only TransferTime is tested for null, and no TransferAnswerTime clause is added
                // in this case.
                SQLSelect.Append(" AND ([TransferTime] Is Null)");
            }
            #endregion TransferTime

            #region DisconnectTime
            // Disconnect time has no checkbox and is always read. The reset matters here because,
            // when Not Transferred was ticked, the variables still hold the answer or offer
            // bounds.
            TimeLower = DateTime.MinValue;
            TimeUpper = DateTime.MinValue;
            if (txtDisconnectTimeLower.Text != "")
            {
                try
                {
                    TimeLower = DateTime.Parse(txtDisconnectTimeLower.Text);
                }
                catch
                {
                    MessageBox.Show("Invalid Disconnect Time", "LOG Print Search");
                    txtDisconnectTimeLower.Focus();
                    return false;
                }
            }
            if (txtDisconnectTimeUpper.Text != "")
            {
                try
                {
                    TimeUpper = DateTime.Parse(txtDisconnectTimeUpper.Text);
                }
                catch
                {
                    MessageBox.Show("Invalid Disconnect Time", "LOG Print Search");
                    txtDisconnectTimeUpper.Focus();
                    return false;
                }
            }
            if (TimeLower != DateTime.MinValue)
            {
                if (TimeUpper != DateTime.MinValue)
                {
                    // This is the last check that can fail. After it, the only way to return false
                    // is the empty-filter test at the end.
                    if (TimeLower >= TimeUpper)
                    {
                        MessageBox.Show("Start Disconnect Time must be less than end Disconnect Time", "LOG Print Search");
                        txtDisconnectTimeLower.Focus();
                        return false;
                    }
                    else
                    {
                        if (dbcType == typeof(SqlCommand))
                        {
                            SQLSelect.Append(" AND ([DisconnectTime] BETWEEN @DisconnectTimeLower AND @DisconnectTimeUpper)");
                            ((SqlCommand)dbc).Parameters.Add("@DisconnectTimeLower", SqlDbType.DateTime).Value = TimeLower;
                            ((SqlCommand)dbc).Parameters.Add("@DisconnectTimeUpper", SqlDbType.DateTime).Value = TimeUpper;
                        }
                        else if (dbcType == typeof(OleDbCommand))
                        {
                            SQLSelect.Append(" AND ([DisconnectTime] BETWEEN @DisconnectTimeLower AND @DisconnectTimeUpper)");
                            ((OleDbCommand)dbc).Parameters.Add("@DisconnectTimeLower", OleDbType.Date).Value = TimeLower;
                            ((OleDbCommand)dbc).Parameters.Add("@DisconnectTimeUpper", OleDbType.Date).Value = TimeUpper;
                        }
                        else if (dbcType == typeof(OdbcCommand))
                        {
                            SQLSelect.Append(" AND ([DisconnectTime] BETWEEN ? AND ?)");
                            ((OdbcCommand)dbc).Parameters.Add("@DisconnectTimeLower", OdbcType.DateTime).Value = TimeLower;
                            ((OdbcCommand)dbc).Parameters.Add("@DisconnectTimeUpper", OdbcType.DateTime).Value = TimeUpper;
                        }
                    }
                }
                else
                {
                    if (dbcType == typeof(SqlCommand))
                    {
                        SQLSelect.Append(" AND ([DisconnectTime] >= @DisconnectTimeLower)");
                        ((SqlCommand)dbc).Parameters.Add("@DisconnectTimeLower", SqlDbType.DateTime).Value = TimeLower;
                    }
                    else if (dbcType == typeof(OleDbCommand))
                    {
                        SQLSelect.Append(" AND ([DisconnectTime] >= @DisconnectTimeLower)");
                        ((OleDbCommand)dbc).Parameters.Add("@DisconnectTimeLower", OleDbType.Date).Value = TimeLower;
                    }
                    else if (dbcType == typeof(OdbcCommand))
                    {
                        SQLSelect.Append(" AND ([DisconnectTime] >= ?)");
                        ((OdbcCommand)dbc).Parameters.Add("@DisconnectTimeLower", OdbcType.DateTime).Value = TimeLower;
                    }
                }
            }
            else if (TimeUpper != DateTime.MinValue)
            {
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND ([DisconnectTime] <= @DisconnectTimeUpper)");
                    ((SqlCommand)dbc).Parameters.Add("@DisconnectTimeUpper", SqlDbType.DateTime).Value = TimeUpper;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND ([DisconnectTime] <= @DisconnectTimeUpper)");
                    ((OleDbCommand)dbc).Parameters.Add("@DisconnectTimeUpper", OleDbType.Date).Value = TimeUpper;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND ([DisconnectTime] <= ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@DisconnectTimeUpper", OdbcType.DateTime).Value = TimeUpper;
                }
            }
            #endregion DisconnectTime

            #region String value condition
            // noWildCard is true when the text holds no '%' or '_'. For ANI and ESRD that means an
            // exact match. Typing a wildcard switches the clause to LIKE, and the text is passed
            // unchanged as the pattern.
            if (txtANI.Text != "")
            {
                // IndexOfAny returns -1 when neither character occurs. For example, "555%"
                // contains '%', so the clause becomes LIKE and matches values starting with 555.
                // "5551234" has neither character, so the column must equal it exactly.
                noWildCard = (txtANI.Text.IndexOfAny(new char[] { '%', '_' }) == -1);
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(noWildCard ? " AND ([ANI]=@ANI)" : " AND ([ANI] LIKE @ANI)");
                    ((SqlCommand)dbc).Parameters.Add("@ANI", SqlDbType.NVarChar).Value = txtANI.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(noWildCard ? " AND ([ANI]=@ANI)" : " AND ([ANI] LIKE @ANI)");
                    ((OleDbCommand)dbc).Parameters.Add("@ANI", OleDbType.VarWChar).Value = txtANI.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    // Text parameters are NVarChar for SqlClient, VarWChar for OLE DB and VarChar
                    // for ODBC, so only the ODBC branches pass the text as a non-Unicode type.
                    SQLSelect.Append(noWildCard ? " AND ([ANI]=?)" : " AND ([ANI] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@ANI", OdbcType.VarChar).Value = txtANI.Text;
                }
            }
            // ESRD follows the ANI rule: equality unless the entry holds a wildcard.
            if (txtESRD.Text != "")
            {
                noWildCard = (txtESRD.Text.IndexOfAny(new char[] { '%', '_' }) == -1);
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(noWildCard ? " AND ([ESRD]=@ESRD)" : " AND ([ESRD] LIKE @ESRD)");
                    ((SqlCommand)dbc).Parameters.Add("@ESRD", SqlDbType.NVarChar).Value = txtESRD.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(noWildCard ? " AND ([ESRD]=@ESRD)" : " AND ([ESRD] LIKE @ESRD)");
                    ((OleDbCommand)dbc).Parameters.Add("@ESRD", OleDbType.VarWChar).Value = txtESRD.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(noWildCard ? " AND ([ESRD]=?)" : " AND ([ESRD] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@ESRD", OdbcType.VarChar).Value = txtESRD.Text;
                }
            }
            if (txtName.Text != "")
            {
                // Name, Address, Municipality and PostalCode always use LIKE. Text without
                // wildcards is wrapped for a substring match, so "Main" becomes "%Main%" and
                // matches "North Main St". Text with a wildcard is used as typed, so "Main%"
                // matches only values that begin with Main.
                noWildCard = (txtName.Text.IndexOfAny(new char[] { '%', '_' }) == -1);
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND ([Name] LIKE @Name)");
                    ((SqlCommand)dbc).Parameters.Add("@Name", SqlDbType.NVarChar).Value = (noWildCard ? "%" + txtName.Text + "%" : txtName.Text);
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND ([Name] LIKE @Name)");
                    ((OleDbCommand)dbc).Parameters.Add("@Name", OleDbType.VarWChar).Value = (noWildCard ? "%" + txtName.Text + "%" : txtName.Text);
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND ([Name] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@Name", OdbcType.VarChar).Value = (noWildCard ? "%" + txtName.Text + "%" : txtName.Text);
                }
            }
            if (txtAddress.Text != "")
            {
                noWildCard = (txtAddress.Text.IndexOfAny(new char[] { '%', '_' }) == -1);
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND ([Address] LIKE @Address)");
                    ((SqlCommand)dbc).Parameters.Add("@Address", SqlDbType.NVarChar).Value = (noWildCard ? "%" + txtAddress.Text + "%" : txtAddress.Text);
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND ([Address] LIKE @Address)");
                    ((OleDbCommand)dbc).Parameters.Add("@Address", OleDbType.VarWChar).Value = (noWildCard ? "%" + txtAddress.Text + "%" : txtAddress.Text);
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND ([Address] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@Address", OdbcType.VarChar).Value = (noWildCard ? "%" + txtAddress.Text + "%" : txtAddress.Text);
                }
            }
            if (txtMunicipality.Text != "")
            {
                noWildCard = (txtMunicipality.Text.IndexOfAny(new char[] { '%', '_' }) == -1);
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND ([Municipality] LIKE @Municipality)");
                    ((SqlCommand)dbc).Parameters.Add("@Municipality", SqlDbType.NVarChar).Value = (noWildCard ? "%" + txtMunicipality.Text + "%" : txtMunicipality.Text);
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND ([Municipality] LIKE @Municipality)");
                    ((OleDbCommand)dbc).Parameters.Add("@Municipality", OleDbType.VarWChar).Value = (noWildCard ? "%" + txtMunicipality.Text + "%" : txtMunicipality.Text);
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND ([Municipality] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@Municipality", OdbcType.VarChar).Value = (noWildCard ? "%" + txtMunicipality.Text + "%" : txtMunicipality.Text);
                }
            }
            // Postal codes are matched as substrings too. A partial code finds every value that
            // contains it, and a full code also matches any longer value that contains it.
            if (txtPostalCode.Text != "")
            {
                noWildCard = (txtPostalCode.Text.IndexOfAny(new char[] { '%', '_' }) == -1);
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND ([PostalCode] LIKE @PostalCode)");
                    ((SqlCommand)dbc).Parameters.Add("@PostalCode", SqlDbType.NVarChar).Value = (noWildCard ? "%" + txtPostalCode.Text + "%" : txtPostalCode.Text);
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND ([PostalCode] LIKE @PostalCode)");
                    ((OleDbCommand)dbc).Parameters.Add("@PostalCode", OleDbType.VarWChar).Value = (noWildCard ? "%" + txtPostalCode.Text + "%" : txtPostalCode.Text);
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND ([PostalCode] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@PostalCode", OdbcType.VarChar).Value = (noWildCard ? "%" + txtPostalCode.Text + "%" : txtPostalCode.Text);
                }
            }
            // Combo-box filters compare the displayed text with plain equality and never check for
            // wildcards. A '%' typed into a combo box is therefore matched literally by '=', not
            // treated as a pattern.
            if (cmbPSAPName.Text != "")
            {
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND ([PSAPName]=@PSAPName)");
                    ((SqlCommand)dbc).Parameters.Add("@PSAPName", SqlDbType.NVarChar).Value = cmbPSAPName.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND ([PSAPName]=@PSAPName)");
                    ((OleDbCommand)dbc).Parameters.Add("@PSAPName", OleDbType.VarWChar).Value = cmbPSAPName.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND ([PSAPName]=?)");
                    ((OdbcCommand)dbc).Parameters.Add("@PSAPName", OdbcType.VarChar).Value = cmbPSAPName.Text;
                }
            }
            if (cmbTransferPSAPName.Text != "")
            {
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND ([TransferPSAPName]=@TransferPSAPName)");
                    ((SqlCommand)dbc).Parameters.Add("@TransferPSAPName", SqlDbType.NVarChar).Value = cmbTransferPSAPName.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND ([TransferPSAPName]=@TransferPSAPName)");
                    ((OleDbCommand)dbc).Parameters.Add("@TransferPSAPName", OleDbType.VarWChar).Value = cmbTransferPSAPName.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND ([TransferPSAPName]=?)");
                    ((OdbcCommand)dbc).Parameters.Add("@TransferPSAPName", OdbcType.VarChar).Value = cmbTransferPSAPName.Text;
                }
            }
            if (cmbServiceClass.Text != "")
            {
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND ([ServiceClass]=@ServiceClass)");
                    ((SqlCommand)dbc).Parameters.Add("@ServiceClass", SqlDbType.NVarChar).Value = cmbServiceClass.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND ([ServiceClass]=@ServiceClass)");
                    ((OleDbCommand)dbc).Parameters.Add("@ServiceClass", OleDbType.VarWChar).Value = cmbServiceClass.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND ([ServiceClass]=?)");
                    ((OdbcCommand)dbc).Parameters.Add("@ServiceClass", OdbcType.VarChar).Value = cmbServiceClass.Text;
                }
            }
            // This is the last filter. Any clause appended here or above makes the length check
            // below see a longer statement.
            if (cmbESZ.Text != "")
            {
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND ([ESZ]=@ESZ)");
                    ((SqlCommand)dbc).Parameters.Add("@ESZ", SqlDbType.NVarChar).Value = cmbESZ.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND ([ESZ]=@ESZ)");
                    ((OleDbCommand)dbc).Parameters.Add("@ESZ", OleDbType.VarWChar).Value = cmbESZ.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND ([ESZ]=?)");
                    ((OdbcCommand)dbc).Parameters.Add("@ESZ", OdbcType.VarChar).Value = cmbESZ.Text;
                }
            }
            #endregion String value condition

            // Equal lengths mean no filter added a clause, either because every box was blank or
            // because the command type matched no branch and no checkbox was ticked. In that case
            // the builder still holds the base SELECT, without ORDER BY.
            if (SQLSelect.Length == originalLength)
            {
                // No condition
                return false;
            }
            else
            {
                // Sorting
                SQLSelect.Append(" ORDER BY [CaptureTime]");
                // The sort is ascending by capture time. On this path the builder holds the
                // complete text, and its markers correspond one for one, in order, to the
                // parameters added to dbc.
                return true;
            }
        }
    }
}
