/*
 * Turns the call-detail filter controls of frmSearch into a parameterised query. SQLCallDetails,
 * formatted with the owner window's table name, gives the fixed start. Each filled box or ticked
 * check box then appends one " AND (...)" clause, and puts its values on the caller's command. The
 * command's concrete type (SqlCommand, OleDbCommand or OdbcCommand) picks @-named or "?"
 * placeholders, and the matching parameter type enum, for each clause that takes a value. The
 * owner window has to be a frmTALVAVAN, because its settings are read through a cast of Owner.
 * Transfer boxes are nested hop by hop, from P through S01 to S04.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
 
using Microsoft.Win32;

using GALVILIX;

namespace TALVAVAN
{
	/// <summary>
	/// Summary description for frmSearch.
	/// </summary>
	public partial class frmSearch : System.Windows.Forms.Form
	{
        /// <summary>
        /// Builds the call-detail query into SQLSelect and binds each filter value on dbc. It
        /// returns false in two cases: an input failed validation, in which case a message is shown
        /// and the bad field gets focus, or no filter was entered at all, in which case nothing is
        /// shown. It returns true only when at least one condition was appended. Parameters are
        /// added to whatever dbc already holds, so dbc should arrive with an empty parameter
        /// collection; otherwise earlier values would sit ahead of these and shift positional
        /// binding.
        /// </summary>
        private bool SearchCallDetail(ref IDbCommand dbc, ref StringBuilder SQLSelect)
        {
            // The concrete command type chooses the placeholder style and the parameter type enum.
            // A command of any other type matches none of the branches, so it gets no conditions
            // and the method returns false.
            Type dbcType = dbc.GetType();
            // The builder is cleared so a caller can reuse the same instance across searches.
            // SQLCallDetails takes the configured table name as its format argument.
            SQLSelect.Length = 0;
            // Every clause appended below names its columns through the aliases P and S01 to S04.
            // Those aliases therefore have to match what the formatted SQLCallDetails text
            // declares. Renaming one there means editing every matching clause in this method.
            SQLSelect.Append("SELECT ");
            // Owner is cast to frmTALVAVAN before its settings are read. If this form has another
            // owner, the cast throws. If it has no owner, the member access throws. Either way the
            // method stops after only "SELECT " has been written.
            SQLSelect.AppendFormat(SQLCallDetails,((frmTALVAVAN)Owner).PDCSettings.TableName);
            // Each free-text filter recomputes this flag from its own control just before reading
            // it. A value left over from an earlier field never decides how a later field is
            // matched.
            bool bContainsWildCard;
            // Both bounds are declared up front and parsed one after the other. The range check
            // that follows can then compare them together before any time clause is written.
            DateTime CallTimeLower;
            DateTime CallTimeUpper;
            // This records the length of the fixed part of the query. Every filter below appends
            // text beginning with " AND", so the length stays at this value only when no filter
            // was chosen.
            int StartLength = SQLSelect.Length;

            // DateTime.MinValue marks "no bound entered". A typed value can never be that sentinel
            // in practice, so each bound is checked against it to decide whether it applies.
            CallTimeLower = DateTime.MinValue;
            CallTimeUpper = DateTime.MinValue;
            // An empty box leaves its bound at the sentinel. Text of only spaces is not empty, so
            // it goes to DateTime.Parse, which rejects it with the same message as any other bad
            // entry. A time typed without a date, such as 08:00, parses as 08:00 today.
            if (txtCDCallTimeLower.Text != "")
            {
                // The catch names no exception type. A value that parses but is out of range is
                // reported with the same "Invalid Call Time" message as text that is not a date at
                // all.
                try
                {
                    // DateTime.Parse follows the current culture's date format. Any text it
                    // rejects stops the search here, before any SQL or parameters are added for
                    // the time range.
                    CallTimeLower = DateTime.Parse(txtCDCallTimeLower.Text);
                }
                catch
                {
                    // The failure path runs before any condition or parameter has been added. The
                    // caller gets back a builder holding only the fixed SELECT text and a command
                    // with no new parameters.
                    MessageBox.Show("Invalid Call Time", "Call Detail Report");
                    txtCDCallTimeLower.Focus();
                    return (false);
                }
            }
            // The end bound is parsed even when the start box is empty, so a lone end time makes
            // an open-ended range. A date typed with no time parses as midnight at the start of
            // that day. As an upper bound it therefore leaves out calls later on that day.
            if (txtCDCallTimeUpper.Text != "")
            {
                try
                {
                    // A successful parse replaces the sentinel. From here on, CallTimeUpper
                    // different from DateTime.MinValue means the user supplied an end time.
                    CallTimeUpper = DateTime.Parse(txtCDCallTimeUpper.Text);
                }
                catch
                {
                    // Focus moves to the end box because that is the entry that failed. The start
                    // box has already parsed by this point.
                    MessageBox.Show("Invalid Call Time", "Call Detail Report");
                    txtCDCallTimeUpper.Focus();
                    return (false);
                }
            }
            // With only one bound entered, the range is open on the other side. Both single-bound
            // comparisons are inclusive, like BETWEEN.
            if (CallTimeLower != DateTime.MinValue)
            {
                // This branch is reached only when a start time was given. The inner test decides
                // between a closed range and a start-only range.
                if (CallTimeUpper != DateTime.MinValue)
                {
                    // Equal bounds are rejected as well as reversed ones. The start must be
                    // strictly earlier than the end.
                    if (CallTimeLower >= CallTimeUpper)
                    {
                        // For example, start 10:00 and end 10:00 are equal, so this message
                        // appears. No time clause is added, and the whole search is refused, even
                        // if other filters were filled.
                        MessageBox.Show("Start Call Time must be less than end Call Time", "Call Detail Report");
                        txtCDCallTimeLower.Focus();
                        return (false);
                    }
                    else
                    {
                        // The three backend branches write the same comparison and differ only in
                        // placeholder and parameter type. A change to one branch has to be copied
                        // to its two siblings, or the backends would filter differently.
                        if (dbcType == typeof(SqlCommand))
                        {
                            // BETWEEN includes both ends, so calls offered exactly at either bound
                            // are returned.
                            SQLSelect.Append(" AND (P.[OfferTime] BETWEEN @CallTimeLower AND @CallTimeUpper)");
                            ((SqlCommand)dbc).Parameters.Add("@CallTimeLower", SqlDbType.DateTime).Value = CallTimeLower;
                            ((SqlCommand)dbc).Parameters.Add("@CallTimeUpper", SqlDbType.DateTime).Value = CallTimeUpper;
                        }
                        else if (dbcType == typeof(OleDbCommand))
                        {
                            // The OleDb branch writes the same @-named text as the SqlClient
                            // branch. It adds its two values in the same left-to-right order as
                            // they appear in that text.
                            SQLSelect.Append(" AND (P.[OfferTime] BETWEEN @CallTimeLower AND @CallTimeUpper)");
                            ((OleDbCommand)dbc).Parameters.Add("@CallTimeLower", OleDbType.Date).Value = CallTimeLower;
                            ((OleDbCommand)dbc).Parameters.Add("@CallTimeUpper", OleDbType.Date).Value = CallTimeUpper;
                        }
                        else if (dbcType == typeof(OdbcCommand))
                        {
                            // ODBC binds by position, not by name, so each filter uses "?" in the
                            // text and adds its parameters in the same order the placeholders
                            // appear. The names given to ODBC parameters are labels only. Moving a
                            // block, or adding a condition out of order, would pair values with
                            // the wrong placeholders.
                            SQLSelect.Append(" AND (P.[OfferTime] BETWEEN ? AND ?)");
                            ((OdbcCommand)dbc).Parameters.Add("@CallTimeLower", OdbcType.DateTime).Value = CallTimeLower;
                            ((OdbcCommand)dbc).Parameters.Add("@CallTimeUpper", OdbcType.DateTime).Value = CallTimeUpper;
                        }
                    }
                }
                else
                {
                    // Only a start time was given. For example, a start of 08:00 with an empty end
                    // box yields OfferTime >= today at 08:00, with a single parameter.
                    if (dbcType == typeof(SqlCommand))
                    {
                        SQLSelect.Append(" AND (P.[OfferTime] >= @CallTimeLower)");
                        ((SqlCommand)dbc).Parameters.Add("@CallTimeLower", SqlDbType.DateTime).Value = CallTimeLower;
                    }
                    else if (dbcType == typeof(OleDbCommand))
                    {
                        SQLSelect.Append(" AND (P.[OfferTime] >= @CallTimeLower)");
                        ((OleDbCommand)dbc).Parameters.Add("@CallTimeLower", OleDbType.Date).Value = CallTimeLower;
                    }
                    else if (dbcType == typeof(OdbcCommand))
                    {
                        // One "?" in the text, so exactly one value is added. Adding the upper
                        // bound here too would shift every later ODBC value by one position.
                        SQLSelect.Append(" AND (P.[OfferTime] >= ?)");
                        ((OdbcCommand)dbc).Parameters.Add("@CallTimeLower", OdbcType.DateTime).Value = CallTimeLower;
                    }
                }
            }
            else if (CallTimeUpper != DateTime.MinValue)
            {
                // Only an end time was given. The range runs from the earliest stored call up to
                // and including that instant.
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND (P.[OfferTime] <= @CallTimeUpper)");
                    ((SqlCommand)dbc).Parameters.Add("@CallTimeUpper", SqlDbType.DateTime).Value = CallTimeUpper;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND (P.[OfferTime] <= @CallTimeUpper)");
                    ((OleDbCommand)dbc).Parameters.Add("@CallTimeUpper", OleDbType.Date).Value = CallTimeUpper;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    // As in the other single-bound branches, the ODBC text has one placeholder and
                    // gets one value, keeping the positional count in step.
                    SQLSelect.Append(" AND (P.[OfferTime] <= ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@CallTimeUpper", OdbcType.DateTime).Value = CallTimeUpper;
                }
            }

            // The centre name is compared with "=", so it must match the stored text exactly. Only
            // text-box fields get the wildcard handling.
            if (cmbCDPSAPName.Text != "")
            {
                // The combo box's Text is what is sent, so whatever the box shows, picked or
                // typed, becomes the value compared against PSAPName.
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND (P.[PSAPName]=@PSAPName)");
                    ((SqlCommand)dbc).Parameters.Add("@PSAPName", SqlDbType.NVarChar).Value = cmbCDPSAPName.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND (P.[PSAPName]=@PSAPName)");
                    ((OleDbCommand)dbc).Parameters.Add("@PSAPName", OleDbType.VarWChar).Value = cmbCDPSAPName.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    // The ODBC branch binds the name as VarChar, while the SqlClient and OleDb
                    // branches send Unicode text types.
                    SQLSelect.Append(" AND (P.[PSAPName]=?)");
                    ((OdbcCommand)dbc).Parameters.Add("@PSAPName", OdbcType.VarChar).Value = cmbCDPSAPName.Text;
                }
            }

            // "Not answered" excludes every position and transfer filter after it. An unanswered
            // call has no answering position and no transfer, so those fields are ignored rather
            // than combined into a condition nothing could meet.
            if (chkCDNotAnswered.Checked)
            {
                // This clause carries no parameter. It still lengthens SQLSelect, so ticking only
                // this box is enough to pass the empty-search check and return true.
                SQLSelect.Append(" AND (P.[AnswerTime] Is Null)");
            }
            else
            {
                // The first position box is matched against the offered leg P. The numbered
                // position boxes below apply to the transfer legs S01 to S04.
                if (txtCDPosition.Text != "")
                {
                    // A '%' or '_' typed by the user means they wrote their own LIKE pattern,
                    // which is then used as is. Otherwise the text is wrapped for a contains
                    // match, so "12" becomes "%12%" and matches "A12B".
                    bContainsWildCard = (txtCDPosition.Text.IndexOfAny(new char[]{'%','_'}) != -1);
                    if (dbcType == typeof(SqlCommand))
                    {
                        // Position and RTPosition are joined by OR inside their own parentheses,
                        // so a call matches when either column fits. Without the outer parentheses
                        // the OR would escape the surrounding AND chain and admit rows that fail
                        // other filters.
                        SQLSelect.Append(" AND ((P.[Position] LIKE @Position) OR (P.[RTPosition] LIKE @Position))");
                        ((SqlCommand)dbc).Parameters.Add("@Position", SqlDbType.NVarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition.Text + "%" : txtCDPosition.Text;
                    }
                    else if (dbcType == typeof(OleDbCommand))
                    {
                        SQLSelect.Append(" AND ((P.[Position] LIKE @Position) OR (P.[RTPosition] LIKE @Position))");
                        ((OleDbCommand)dbc).Parameters.Add("@Position", OleDbType.VarWChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition.Text + "%" : txtCDPosition.Text;
                    }
                    else if (dbcType == typeof(OdbcCommand))
                    {
                        // The text has two "?" here, one for Position and one for RTPosition, so
                        // ODBC needs the same value added twice. SQL Server can reuse the single
                        // named @Position for both comparisons.
                        SQLSelect.Append(" AND ((P.[Position] LIKE ?) OR (P.[RTPosition] LIKE ?))");
                        ((OdbcCommand)dbc).Parameters.Add("@Position", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition.Text + "%" : txtCDPosition.Text;
                        ((OdbcCommand)dbc).Parameters.Add("@RTPosition", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition.Text + "%" : txtCDPosition.Text;
                    }
                }

                // This check box is read only when "not answered" is clear, since the whole block
                // sits in that else.
                if (chkCDNotTransferred.Checked)
                {
                    // "Not transferred" means answered but never passed on. AnswerTime must be
                    // present so that unanswered calls, which also lack a TransferTime, are not
                    // counted here.
                    SQLSelect.Append(" AND (P.[AnswerTime] Is Not Null) AND (P.[TransferTime] Is Null)");
                }
                else
                {
                    // The transfer chain is walked one hop at a time: P is the call as offered,
                    // then S01 to S04 are the following legs. Filters on a hop are reached only
                    // when the previous hop is neither flagged "not answered" nor "not
                    // transferred", because either flag means the chain ends there and later hops
                    // can have no conditions.
                    if (cmbCDTransferPSAPName1.Text != "")
                    {
                        // The first transfer-centre box filters P's own TransferPSAPName column,
                        // the centre the offered call was passed to, not a column of S01.
                        if (dbcType == typeof(SqlCommand))
                        {
                            SQLSelect.Append(" AND (P.[TransferPSAPName]=@TransferPSAPName)");
                            ((SqlCommand)dbc).Parameters.Add("@TransferPSAPName", SqlDbType.NVarChar).Value = cmbCDTransferPSAPName1.Text;
                        }
                        else if (dbcType == typeof(OleDbCommand))
                        {
                            SQLSelect.Append(" AND (P.[TransferPSAPName]=@TransferPSAPName)");
                            ((OleDbCommand)dbc).Parameters.Add("@TransferPSAPName", OleDbType.VarWChar).Value = cmbCDTransferPSAPName1.Text;
                        }
                        else if (dbcType == typeof(OdbcCommand))
                        {
                            SQLSelect.Append(" AND (P.[TransferPSAPName]=?)");
                            ((OdbcCommand)dbc).Parameters.Add("@TransferPSAPName", OdbcType.VarChar).Value = cmbCDTransferPSAPName1.Text;
                        }
                    }
                    // Ticking this box, which concerns P's transfer, skips hop 1's position box
                    // and every later hop's boxes, because they sit in its else.
                    if (chkCDNotAnswered1.Checked)
                    {
                        // A transfer left unanswered requires TransferTime to be set. Without
                        // that, calls that were never transferred at all would also match, since
                        // their TransferAnswerTime is null too.
                        SQLSelect.Append(" AND (P.[TransferTime] Is Not Null) AND (P.[TransferAnswerTime] Is Null)");
                    }
                    else
                    {
                        // Hop 1's position is matched against S01, the leg that received P's
                        // transfer. The same contains-or-pattern rule as for P applies.
                        if (txtCDPosition1.Text != "")
                        {
                            bContainsWildCard = (txtCDPosition1.Text.IndexOfAny(new char[]{'%','_'}) != -1);
                            if (dbcType == typeof(SqlCommand))
                            {
                                // The S01 prefix keeps this hop's value under a name distinct from
                                // P's @Position and from the other hops' names. Each leg therefore
                                // binds its own text.
                                SQLSelect.Append(" AND ((S01.[Position] LIKE @S01Position) OR (S01.[RTPosition] LIKE @S01Position))");
                                ((SqlCommand)dbc).Parameters.Add("@S01Position", SqlDbType.NVarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition1.Text + "%" : txtCDPosition1.Text;
                            }
                            else if (dbcType == typeof(OleDbCommand))
                            {
                                SQLSelect.Append(" AND ((S01.[Position] LIKE @S01Position) OR (S01.[RTPosition] LIKE @S01Position))");
                                ((OleDbCommand)dbc).Parameters.Add("@S01Position", OleDbType.VarWChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition1.Text + "%" : txtCDPosition1.Text;
                            }
                            else if (dbcType == typeof(OdbcCommand))
                            {
                                // The two ODBC values are added Position first and RTPosition
                                // second, matching the order of the two "?" in this clause.
                                SQLSelect.Append(" AND ((S01.[Position] LIKE ?) OR (S01.[RTPosition] LIKE ?))");
                                ((OdbcCommand)dbc).Parameters.Add("@S01Position", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition1.Text + "%" : txtCDPosition1.Text;
                                ((OdbcCommand)dbc).Parameters.Add("@S01RTPosition", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition1.Text + "%" : txtCDPosition1.Text;
                            }
                        }
                        // S01 answered and not passed on ends the chain after hop 1. Centre box 2
                        // and all boxes after it are then ignored.
                        if (chkCDNotTransferred1.Checked)
                        {
                            SQLSelect.Append(" AND (S01.[AnswerTime] Is Not Null) AND (S01.[TransferTime] Is Null)");
                        }
                        else
                        {
                            // The second centre box filters S01's TransferPSAPName, the centre
                            // that S01 passed the call to. In general, centre box n+1 applies to
                            // leg S0n.
                            if (cmbCDTransferPSAPName2.Text != "")
                            {
                                if (dbcType == typeof(SqlCommand))
                                {
                                    SQLSelect.Append(" AND (S01.[TransferPSAPName]=@S01TransferPSAPName)");
                                    ((SqlCommand)dbc).Parameters.Add("@S01TransferPSAPName", SqlDbType.NVarChar).Value = cmbCDTransferPSAPName2.Text;
                                }
                                else if (dbcType == typeof(OleDbCommand))
                                {
                                    SQLSelect.Append(" AND (S01.[TransferPSAPName]=@S01TransferPSAPName)");
                                    ((OleDbCommand)dbc).Parameters.Add("@S01TransferPSAPName", OleDbType.VarWChar).Value = cmbCDTransferPSAPName2.Text;
                                }
                                else if (dbcType == typeof(OdbcCommand))
                                {
                                    SQLSelect.Append(" AND (S01.[TransferPSAPName]=?)");
                                    ((OdbcCommand)dbc).Parameters.Add("@S01TransferPSAPName", OdbcType.VarChar).Value = cmbCDTransferPSAPName2.Text;
                                }
                            }
                            // This box is about S01's onward transfer: S01 did transfer, but the
                            // next centre never answered. It ends the chain before S02's position
                            // is read.
                            if (chkCDNotAnswered2.Checked)
                            {
                                SQLSelect.Append(" AND (S01.[TransferTime] Is Not Null) AND (S01.[TransferAnswerTime] Is Null)");
                            }
                            else
                            {
                                // Position box 2 applies to S02. Position box n always matches leg
                                // S0n in both its Position and RTPosition columns.
                                if (txtCDPosition2.Text != "")
                                {
                                    bContainsWildCard = (txtCDPosition2.Text.IndexOfAny(new char[]{'%','_'}) != -1);
                                    if (dbcType == typeof(SqlCommand))
                                    {
                                        SQLSelect.Append(" AND ((S02.[Position] LIKE @S02Position) OR (S02.[RTPosition] LIKE @S02Position))");
                                        ((SqlCommand)dbc).Parameters.Add("@S02Position", SqlDbType.NVarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition2.Text + "%" : txtCDPosition2.Text;
                                    }
                                    else if (dbcType == typeof(OleDbCommand))
                                    {
                                        SQLSelect.Append(" AND ((S02.[Position] LIKE @S02Position) OR (S02.[RTPosition] LIKE @S02Position))");
                                        ((OleDbCommand)dbc).Parameters.Add("@S02Position", OleDbType.VarWChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition2.Text + "%" : txtCDPosition2.Text;
                                    }
                                    else if (dbcType == typeof(OdbcCommand))
                                    {
                                        // As for the earlier hops, two placeholders need two ODBC
                                        // values, added in the same order as they appear in the
                                        // text.
                                        SQLSelect.Append(" AND ((S02.[Position] LIKE ?) OR (S02.[RTPosition] LIKE ?))");
                                        ((OdbcCommand)dbc).Parameters.Add("@S02Position", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition2.Text + "%" : txtCDPosition2.Text;
                                        ((OdbcCommand)dbc).Parameters.Add("@S02RTPosition", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition2.Text + "%" : txtCDPosition2.Text;
                                    }
                                }
                                // Ticking this ends the chain at S02: that leg was answered and
                                // has no TransferTime.
                                if (chkCDNotTransferred2.Checked)
                                {
                                    SQLSelect.Append(" AND (S02.[AnswerTime] Is Not Null) AND (S02.[TransferTime] Is Null)");
                                }
                                else
                                {
                                    // Centre box 3 filters S02's TransferPSAPName, the centre S02
                                    // handed the call on to.
                                    if (cmbCDTransferPSAPName3.Text != "")
                                    {
                                        if (dbcType == typeof(SqlCommand))
                                        {
                                            SQLSelect.Append(" AND (S02.[TransferPSAPName]=@S02TransferPSAPName)");
                                            ((SqlCommand)dbc).Parameters.Add("@S02TransferPSAPName", SqlDbType.NVarChar).Value = cmbCDTransferPSAPName3.Text;
                                        }
                                        else if (dbcType == typeof(OleDbCommand))
                                        {
                                            SQLSelect.Append(" AND (S02.[TransferPSAPName]=@S02TransferPSAPName)");
                                            ((OleDbCommand)dbc).Parameters.Add("@S02TransferPSAPName", OleDbType.VarWChar).Value = cmbCDTransferPSAPName3.Text;
                                        }
                                        else if (dbcType == typeof(OdbcCommand))
                                        {
                                            SQLSelect.Append(" AND (S02.[TransferPSAPName]=?)");
                                            ((OdbcCommand)dbc).Parameters.Add("@S02TransferPSAPName", OdbcType.VarChar).Value = cmbCDTransferPSAPName3.Text;
                                        }
                                    }
                                    // S02 transferred but the receiving centre did not answer.
                                    // S03's position and later boxes are then not read.
                                    if (chkCDNotAnswered3.Checked)
                                    {
                                        SQLSelect.Append(" AND (S02.[TransferTime] Is Not Null) AND (S02.[TransferAnswerTime] Is Null)");
                                    }
                                    else
                                    {
                                        // Position box 3 applies to leg S03, with the same
                                        // wildcard rule: "12" becomes "%12%", while "12%" is kept
                                        // as typed.
                                        if (txtCDPosition3.Text != "")
                                        {
                                            bContainsWildCard = (txtCDPosition3.Text.IndexOfAny(new char[]{'%','_'}) != -1);
                                            if (dbcType == typeof(SqlCommand))
                                            {
                                                SQLSelect.Append(" AND ((S03.[Position] LIKE @S03Position) OR (S03.[RTPosition] LIKE @S03Position))");
                                                ((SqlCommand)dbc).Parameters.Add("@S03Position", SqlDbType.NVarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition3.Text + "%" : txtCDPosition3.Text;
                                            }
                                            else if (dbcType == typeof(OleDbCommand))
                                            {
                                                SQLSelect.Append(" AND ((S03.[Position] LIKE @S03Position) OR (S03.[RTPosition] LIKE @S03Position))");
                                                ((OleDbCommand)dbc).Parameters.Add("@S03Position", OleDbType.VarWChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition3.Text + "%" : txtCDPosition3.Text;
                                            }
                                            else if (dbcType == typeof(OdbcCommand))
                                            {
                                                SQLSelect.Append(" AND ((S03.[Position] LIKE ?) OR (S03.[RTPosition] LIKE ?))");
                                                ((OdbcCommand)dbc).Parameters.Add("@S03Position", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition3.Text + "%" : txtCDPosition3.Text;
                                                ((OdbcCommand)dbc).Parameters.Add("@S03RTPosition", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition3.Text + "%" : txtCDPosition3.Text;
                                            }
                                        }
                                        // S03 answered and not transferred stops the chain at the
                                        // third hop.
                                        if (chkCDNotTransferred3.Checked)
                                        {
                                            SQLSelect.Append(" AND (S03.[AnswerTime] Is Not Null) AND (S03.[TransferTime] Is Null)");
                                        }
                                        else
                                        {
                                            // Centre box 4 filters S03's TransferPSAPName, the
                                            // last centre filter in the chain.
                                            if (cmbCDTransferPSAPName4.Text != "")
                                            {
                                                if (dbcType == typeof(SqlCommand))
                                                {
                                                    SQLSelect.Append(" AND (S03.[TransferPSAPName]=@S03TransferPSAPName)");
                                                    ((SqlCommand)dbc).Parameters.Add("@S03TransferPSAPName", SqlDbType.NVarChar).Value = cmbCDTransferPSAPName4.Text;
                                                }
                                                else if (dbcType == typeof(OleDbCommand))
                                                {
                                                    SQLSelect.Append(" AND (S03.[TransferPSAPName]=@S03TransferPSAPName)");
                                                    ((OleDbCommand)dbc).Parameters.Add("@S03TransferPSAPName", OleDbType.VarWChar).Value = cmbCDTransferPSAPName4.Text;
                                                }
                                                else if (dbcType == typeof(OdbcCommand))
                                                {
                                                    SQLSelect.Append(" AND (S03.[TransferPSAPName]=?)");
                                                    ((OdbcCommand)dbc).Parameters.Add("@S03TransferPSAPName", OdbcType.VarChar).Value = cmbCDTransferPSAPName4.Text;
                                                }
                                            }
                                            // S03's transfer went unanswered, so S04 has no
                                            // position to filter and its boxes are skipped.
                                            if (chkCDNotAnswered4.Checked)
                                            {
                                                SQLSelect.Append(" AND (S03.[TransferTime] Is Not Null) AND (S03.[TransferAnswerTime] Is Null)");
                                            }
                                            else
                                            {
                                                // Position box 4 matches leg S04, the deepest leg
                                                // this search can filter.
                                                if (txtCDPosition4.Text != "")
                                                {
                                                    bContainsWildCard = (txtCDPosition4.Text.IndexOfAny(new char[]{'%','_'}) != -1);
                                                    if (dbcType == typeof(SqlCommand))
                                                    {
                                                        SQLSelect.Append(" AND ((S04.[Position] LIKE @S04Position) OR (S04.[RTPosition] LIKE @S04Position))");
                                                        ((SqlCommand)dbc).Parameters.Add("@S04Position", SqlDbType.NVarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition4.Text + "%" : txtCDPosition4.Text;
                                                    }
                                                    else if (dbcType == typeof(OleDbCommand))
                                                    {
                                                        SQLSelect.Append(" AND ((S04.[Position] LIKE @S04Position) OR (S04.[RTPosition] LIKE @S04Position))");
                                                        ((OleDbCommand)dbc).Parameters.Add("@S04Position", OleDbType.VarWChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition4.Text + "%" : txtCDPosition4.Text;
                                                    }
                                                    else if (dbcType == typeof(OdbcCommand))
                                                    {
                                                        // The ODBC labels are prefixed S04 for readability
                                                        // only. Binding depends solely on these two values
                                                        // being added in this order.
                                                        SQLSelect.Append(" AND ((S04.[Position] LIKE ?) OR (S04.[RTPosition] LIKE ?))");
                                                        ((OdbcCommand)dbc).Parameters.Add("@S04Position", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition4.Text + "%" : txtCDPosition4.Text;
                                                        ((OdbcCommand)dbc).Parameters.Add("@S04RTPosition", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDPosition4.Text + "%" : txtCDPosition4.Text;
                                                    }
                                                }
                                                // The last check box ends the chain at S04. There is
                                                // no fifth centre box, so nothing beyond S04 can be
                                                // filtered.
                                                if (chkCDNotTransferred4.Checked)
                                                {
                                                    SQLSelect.Append(" AND (S04.[AnswerTime] Is Not Null) AND (S04.[TransferTime] Is Null)");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // ANI and every filter after it sit outside the answered and transfer blocks. They are
            // applied whatever those check boxes say.
            if (txtCDANI.Text != "")
            {
                bContainsWildCard = (txtCDANI.Text.IndexOfAny(new char[]{'%','_'}) != -1);
                // For example, "5_5" contains '_', so the LIKE form is chosen and it matches "505"
                // or "5A5". Plain "505" uses "=" and matches only "505".
                if (dbcType == typeof(SqlCommand))
                {
                    // ANI uses an exact match unless the user typed a wildcard. Unlike Name or
                    // Address, the value is never wrapped in '%', so "555" alone matches only
                    // "555", while "555%" matches numbers starting with 555.
                    SQLSelect.Append((!bContainsWildCard) ? " AND (P.[ANI]=@ANI)" : " AND (P.[ANI] LIKE @ANI)");
                    ((SqlCommand)dbc).Parameters.Add("@ANI", SqlDbType.NVarChar).Value = txtCDANI.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append((!bContainsWildCard) ? " AND (P.[ANI]=@ANI)" : " AND (P.[ANI] LIKE @ANI)");
                    ((OleDbCommand)dbc).Parameters.Add("@ANI", OleDbType.VarWChar).Value = txtCDANI.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    // Only the text changes between "=" and LIKE. In both cases one "?" is written
                    // and one value is added, so positional order is unaffected.
                    SQLSelect.Append((!bContainsWildCard) ? " AND (P.[ANI]=?)" : " AND (P.[ANI] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@ANI", OdbcType.VarChar).Value = txtCDANI.Text;
                }
            }
            // ESRD follows the same rule as ANI: an exact match unless the entry holds '%' or '_',
            // and the value is never wrapped.
            if (txtCDESRD.Text != "")
            {
                bContainsWildCard = (txtCDESRD.Text.IndexOfAny(new char[]{'%','_'}) != -1);
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append((!bContainsWildCard) ? " AND (P.[ESRD]=@ESRD)" : " AND (P.[ESRD] LIKE @ESRD)");
                    ((SqlCommand)dbc).Parameters.Add("@ESRD", SqlDbType.NVarChar).Value = txtCDESRD.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append((!bContainsWildCard) ? " AND (P.[ESRD]=@ESRD)" : " AND (P.[ESRD] LIKE @ESRD)");
                    ((OleDbCommand)dbc).Parameters.Add("@ESRD", OleDbType.VarWChar).Value = txtCDESRD.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append((!bContainsWildCard) ? " AND (P.[ESRD]=?)" : " AND (P.[ESRD] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@ESRD", OdbcType.VarChar).Value = txtCDESRD.Text;
                }
            }

            // Name, Address, Municipality and Postal code always use LIKE. A plain entry is
            // therefore a contains search, and an entry holding '%' or '_' is used as the full
            // pattern.
            if (txtCDName.Text != "")
            {
                // For example, "Smith" is sent as "%Smith%" and matches "Smithson". "Sm_th" is
                // sent as typed, so it matches "Smith" or "Smyth" but not "Smithson", since no '%'
                // is added around it.
                bContainsWildCard = (txtCDName.Text.IndexOfAny(new char[]{'%','_'}) != -1);
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND (P.[Name] LIKE @Name)");
                    ((SqlCommand)dbc).Parameters.Add("@Name", SqlDbType.NVarChar).Value = (!bContainsWildCard) ? "%" + txtCDName.Text + "%" : txtCDName.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND (P.[Name] LIKE @Name)");
                    ((OleDbCommand)dbc).Parameters.Add("@Name", OleDbType.VarWChar).Value = (!bContainsWildCard) ? "%" + txtCDName.Text + "%" : txtCDName.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND (P.[Name] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@Name", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDName.Text + "%" : txtCDName.Text;
                }
            }
            
            // An entry with a wildcard is used as the whole pattern. "A%Street" therefore matches
            // only addresses that begin with A and end with Street.
            if (txtCDAddress.Text != "")
            {
                bContainsWildCard = (txtCDAddress.Text.IndexOfAny(new char[]{'%','_'}) != -1);
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND (P.[Address] LIKE @Address)");
                    ((SqlCommand)dbc).Parameters.Add("@Address", SqlDbType.NVarChar).Value = (!bContainsWildCard) ? "%" + txtCDAddress.Text + "%" : txtCDAddress.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND (P.[Address] LIKE @Address)");
                    ((OleDbCommand)dbc).Parameters.Add("@Address", OleDbType.VarWChar).Value = (!bContainsWildCard) ? "%" + txtCDAddress.Text + "%" : txtCDAddress.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND (P.[Address] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@Address", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDAddress.Text + "%" : txtCDAddress.Text;
                }
            }
            
            // The municipality box follows the same contains-or-pattern rule as Name and Address.
            if (txtCDMuncipality.Text != "")
            {
                bContainsWildCard = (txtCDMuncipality.Text.IndexOfAny(new char[]{'%','_'}) != -1);
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND (P.[Municipality] LIKE @Municipality)");
                    ((SqlCommand)dbc).Parameters.Add("@Municipality", SqlDbType.NVarChar).Value = (!bContainsWildCard) ? "%" + txtCDMuncipality.Text + "%" : txtCDMuncipality.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND (P.[Municipality] LIKE @Municipality)");
                    ((OleDbCommand)dbc).Parameters.Add("@Municipality", OleDbType.VarWChar).Value = (!bContainsWildCard) ? "%" + txtCDMuncipality.Text + "%" : txtCDMuncipality.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND (P.[Municipality] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@Municipality", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDMuncipality.Text + "%" : txtCDMuncipality.Text;
                }
            }

            // Postal code is also a contains match. A partial code such as "12" finds every code
            // with "12" anywhere in it.
            if (txtCDPostalCode.Text != "")
            {
                bContainsWildCard = (txtCDPostalCode.Text.IndexOfAny(new char[]{'%','_'}) != -1);
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND (P.[PostalCode] LIKE @PostalCode)");
                    ((SqlCommand)dbc).Parameters.Add("@PostalCode", SqlDbType.NVarChar).Value = (!bContainsWildCard) ? "%" + txtCDPostalCode.Text + "%" : txtCDPostalCode.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND (P.[PostalCode] LIKE @PostalCode)");
                    ((OleDbCommand)dbc).Parameters.Add("@PostalCode", OleDbType.VarWChar).Value = (!bContainsWildCard) ? "%" + txtCDPostalCode.Text + "%" : txtCDPostalCode.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND (P.[PostalCode] LIKE ?)");
                    ((OdbcCommand)dbc).Parameters.Add("@PostalCode", OdbcType.VarChar).Value = (!bContainsWildCard) ? "%" + txtCDPostalCode.Text + "%" : txtCDPostalCode.Text;
                }
            }

            // The service class and zone come from combo boxes and are also matched exactly. A '%'
            // typed here is compared literally rather than treated as a pattern.
            if (cmbCDServiceClass.Text != "")
            {
                // ServiceClass is compared with "=" for all three backends. The combo box's Text
                // is sent exactly as shown.
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND (P.[ServiceClass]=@ServiceClass)");
                    ((SqlCommand)dbc).Parameters.Add("@ServiceClass", SqlDbType.NVarChar).Value = cmbCDServiceClass.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND (P.[ServiceClass]=@ServiceClass)");
                    ((OleDbCommand)dbc).Parameters.Add("@ServiceClass", OleDbType.VarWChar).Value = cmbCDServiceClass.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    // ODBC gets one "?" and one value here, like the other exact-match filters.
                    SQLSelect.Append(" AND (P.[ServiceClass]=?)");
                    ((OdbcCommand)dbc).Parameters.Add("@ServiceClass", OdbcType.VarChar).Value = cmbCDServiceClass.Text;
                }
            }

            // ESZ is the last filter. Any new filter belongs before the empty-search check below
            // so that it counts towards it.
            if (cmbCDESZ.Text != "")
            {
                if (dbcType == typeof(SqlCommand))
                {
                    SQLSelect.Append(" AND (P.[ESZ]=@ESZ)");
                    ((SqlCommand)dbc).Parameters.Add("@ESZ", SqlDbType.NVarChar).Value = cmbCDESZ.Text;
                }
                else if (dbcType == typeof(OleDbCommand))
                {
                    SQLSelect.Append(" AND (P.[ESZ]=@ESZ)");
                    ((OleDbCommand)dbc).Parameters.Add("@ESZ", OleDbType.VarWChar).Value = cmbCDESZ.Text;
                }
                else if (dbcType == typeof(OdbcCommand))
                {
                    SQLSelect.Append(" AND (P.[ESZ]=?)");
                    ((OdbcCommand)dbc).Parameters.Add("@ESZ", OdbcType.VarChar).Value = cmbCDESZ.Text;
                }
            }
            // No condition was added, so the search is refused rather than running over every
            // logged call. No message is shown for this case.
            if (SQLSelect.Length == StartLength)
            {
                // StartLength was taken after the fixed SELECT text was written, so this compares
                // only the appended filters. The builder is not cleared on this path.
                return(false);
            }
            // The sort is appended last, after every filter, so that all AND conditions stay
            // inside the WHERE part of the query.
            SQLSelect.Append(" ORDER BY P.[OfferTime]");
            // On true, SQLSelect holds the full query text and dbc holds one value per
            // placeholder, in placeholder order. The command text is not set here.
            return (true);
        }
	}
}
