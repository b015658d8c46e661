/*
 * Builds the realtime-printer search query for frmSearch. It reads the realtime search controls,
 * appends one AND clause per filled field to a SELECT on the owner form's table, and adds a
 * matching typed parameter to the supplied command. The SqlClient, OleDb and ODBC commands each
 * get their own placeholder syntax and parameter types, chosen by the command's runtime type. Both
 * time boxes are parsed and checked before any clause or parameter is added, so a validation
 * failure returns false and leaves the command's parameters as they were. The caller gets true and
 * a statement ordered by capture time only when at least one criterion was added.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TALVAVAN
{
    public partial class frmSearch : Form
    {
        /// <summary>
        /// Returns the SQL text through SQLSelect and the values through dbc's Parameters
        /// collection; it never sets dbc's command text itself. It only adds parameters and never
        /// clears existing ones. A false result comes either after a message box about the time
        /// inputs or when no field was filled. In both cases SQLSelect holds only the base SELECT
        /// with no criteria.
        /// </summary>
        private bool SearchRealTimePrinter
        (
            ref IDbCommand dbc,
            ref StringBuilder SQLSelect
        )
        {

            // Each criterion below compares this type with typeof for exactly three command
            // classes. The comparison is an exact type match, so a class derived from one of them
            // would match none of the branches.
            Type dbCommandType = dbc.GetType();

            // Setting the length to zero empties a builder the caller may reuse, so text from an
            // earlier search can't end up in front of this SELECT.
            SQLSelect.Length = 0;

            // The table name comes from the owner form's settings, so this form must be shown with
            // an frmTALVAVAN as its Owner. The always-true capture-time test lets every later
            // clause begin with " AND " without tracking whether it is the first.
            SQLSelect.AppendFormat("SELECT * from {0} WHERE ([RTCaptureTime] Is Not Null)", ((frmTALVAVAN)Owner).PDCSettings.TableName);

            // Reused for each text field. Every block that reads it recomputes it first from that
            // field's own text, so a value left over from an earlier field never carries over.
            bool blnWildcard;
            DateTime tsRTCallTimeLower;
            DateTime tsRTCallTimeUpper;

            // This is the length of the base SELECT with no criteria. The check at the end compares
            // against it to tell whether any filter text was appended.
            int iBaseSQLSelectCount = SQLSelect.Length;

            // DateTime.MinValue stands for "no bound". A blank box leaves it in place, and a
            // parsed value that happened to equal MinValue would be treated the same as a blank
            // box.
            tsRTCallTimeLower = DateTime.MinValue;
            tsRTCallTimeUpper = DateTime.MinValue;


            // A blank box adds no lower bound. DateTime.Parse reads the text under the current
            // culture and throws on text it can't read; the bare catch turns any such exception
            // into a message instead of letting it escape the search.
            if (txtRTCallTimeLower.Text != "")
            {
                try {
                    tsRTCallTimeLower = DateTime.Parse(txtRTCallTimeLower.Text);
                } catch {
                    // Focus goes back to the box that failed so the user can correct it. Returning
                    // here means no clause or parameter has been added yet.
                    MessageBox.Show("Invalid Offer Time", "Realtime Print Search");
                    txtRTCallTimeLower.Focus();
                    return false;
                }
            }

            // Parsed after the lower box, so when both boxes hold bad text only the lower one is
            // reported and focused.
            if (txtRTCallTimeUpper.Text != "") {
                try {
                    tsRTCallTimeUpper = DateTime.Parse(txtRTCallTimeUpper.Text);
                } catch {
                    MessageBox.Show("Invalid Offer Time", "Realtime Print Search");
                    txtRTCallTimeUpper.Focus();
                    return false;
                }
            }

            // The four combinations of the two bounds pick the clause. Both set gives BETWEEN,
            // only the lower gives >=, only the upper gives <=, and neither adds no time criterion
            // at all.
            if (tsRTCallTimeLower != DateTime.MinValue)
            {
                if (tsRTCallTimeUpper != DateTime.MinValue)
                {
                    // An equal pair is rejected as well as a reversed one. For example, 10:00 and
                    // 10:00 shows the message, while 10:00 and 10:01 passes and builds a BETWEEN.
                    if (tsRTCallTimeLower >= tsRTCallTimeUpper)
                    {
                        MessageBox.Show("Start Call Time must be less than end Call Time", "Realtime Print Search");
                        txtRTCallTimeLower.Focus();
                        return false;
                    }

                    // SQL BETWEEN includes both endpoints, so calls stamped exactly at either
                    // bound are returned. The SqlClient and OleDb branches use @-named
                    // placeholders that match the names of the parameters added below.
                    if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                    {
                        SQLSelect.Append(" AND ([RTCallTime] BETWEEN @RTCallTimeLower AND @RTCallTimeUpper)");
                        ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@RTCallTimeLower", SqlDbType.DateTime).Value = tsRTCallTimeLower;
                        ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@RTCallTimeUpper", SqlDbType.DateTime).Value = tsRTCallTimeUpper;
                    }
                    else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                    {
                        SQLSelect.Append(" AND ([RTCallTime] BETWEEN @RTCallTimeLower AND @RTCallTimeUpper)");
                        ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@RTCallTimeLower", System.Data.OleDb.OleDbType.Date).Value = tsRTCallTimeLower;
                        ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@RTCallTimeUpper", System.Data.OleDb.OleDbType.Date).Value = tsRTCallTimeUpper;
                    }
                    else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                    {
                        // ODBC uses "?" placeholders that bind by position, so the parameter names
                        // here are only labels. The lower value must be added before the upper
                        // one, and every later clause must add its parameters in the same order
                        // its placeholders appear in the text.
                        SQLSelect.Append(" AND ([RTCallTime] BETWEEN ? AND ?)");
                        ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@RTCallTimeLower", System.Data.Odbc.OdbcType.DateTime).Value = tsRTCallTimeLower;
                        ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@RTCallTimeUpper", System.Data.Odbc.OdbcType.DateTime).Value = tsRTCallTimeUpper;
                    }
                }
                else
                {
                    // Only a lower bound: the search is open-ended toward later times. A lower
                    // bound of 08:00 matches every call at or after 08:00.
                    if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                    {
                        SQLSelect.Append(" AND ([RTCallTime] >= @RTCallTimeLower)");
                        ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@RTCallTimeLower", SqlDbType.DateTime).Value = tsRTCallTimeLower;
                    }
                    else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                    {
                        SQLSelect.Append(" AND ([RTCallTime] >= @RTCallTimeLower)");
                        ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@RTCallTimeLower", System.Data.OleDb.OleDbType.Date).Value = tsRTCallTimeLower;
                    }
                    else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                    {
                        SQLSelect.Append(" AND ([RTCallTime] >= ?)");
                        ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@RTCallTimeLower", System.Data.Odbc.OdbcType.DateTime).Value = tsRTCallTimeLower;
                    }
                }
            }
            else if (tsRTCallTimeUpper != DateTime.MinValue)
            {
                // Reached only when the lower bound is unset, so this is the upper-only case. The
                // clause keeps every call at or before the given time.
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([RTCallTime] <= @RTCallTimeUpper)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@RTCallTimeUpper", SqlDbType.DateTime).Value = tsRTCallTimeUpper;
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([RTCallTime] <= @RTCallTimeUpper)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@RTCallTimeUpper", System.Data.OleDb.OleDbType.Date).Value = tsRTCallTimeUpper;
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([RTCallTime] <= ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@RTCallTimeUpper", System.Data.Odbc.OdbcType.DateTime).Value = tsRTCallTimeUpper;
                }
            }

            if (txtRTANI.Text != "")
            {                
                // if there are wildcards in ANI then we need to append
                // SQLSelect with "LIKE @ANI"  instead of with "= @ANI", so we
                // look for wildcards within the ANI value passed in
                blnWildcard = (txtRTANI.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
 
                // The wildcard test only picks the operator; the ANI value is bound unchanged.
                // "555%" becomes a LIKE that matches any ANI starting with 555, while "5551234"
                // becomes an exact equality test.
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(blnWildcard ? " AND ([ANI] LIKE @ANI)" : " AND ([ANI]=@ANI)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@ANI", SqlDbType.NVarChar).Value = txtRTANI.Text;
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(blnWildcard ? " AND ([ANI] LIKE @ANI)" : " AND ([ANI]=@ANI)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@ANI", System.Data.OleDb.OleDbType.VarWChar).Value = txtRTANI.Text;
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    // The ODBC branches bind text as VarChar, while the SqlClient and OleDb
                    // branches use the wide NVarChar and VarWChar types.
                    SQLSelect.Append(blnWildcard ? " AND ([ANI] LIKE ?)" : " AND ([ANI]=?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@ANI", System.Data.Odbc.OdbcType.VarChar).Value = txtRTANI.Text;
                }
            }

            // ESRD follows the same rule as ANI. Typing % or _ switches the clause to LIKE with
            // the value as typed, and any other text is matched exactly with =.
            if (txtRTESRD.Text != "")
            {
                blnWildcard = (txtRTESRD.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(blnWildcard ? " AND ([ESRD] LIKE @ESRD)" : " AND ([ESRD]=@ESRD)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@ESRD", SqlDbType.NVarChar).Value = txtRTESRD.Text;
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(blnWildcard ? " AND ([ESRD] LIKE @ESRD)" : " AND ([ESRD]=@ESRD)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@ESRD", System.Data.OleDb.OleDbType.VarWChar).Value = txtRTESRD.Text;
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(blnWildcard ? " AND ([ESRD] LIKE ?)" : " AND ([ESRD]=?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@ESRD", System.Data.Odbc.OdbcType.VarChar).Value = txtRTESRD.Text;
                }
            }

            // Unlike ANI and ESRD, Name always uses LIKE. Text without % or _ is wrapped in % on
            // both sides, so "Smith" is bound as "%Smith%" and matches the name anywhere. Text
            // that already holds a wildcard, such as "Smith%", is bound unchanged and matches only
            // names starting with Smith.
            if (txtRTName.Text != "")
            {
                blnWildcard = (txtRTName.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([Name] LIKE @Name)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@Name", SqlDbType.NVarChar).Value = blnWildcard ? txtRTName.Text : "%" + txtRTName.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([Name] LIKE @Name)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@Name", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtRTName.Text : "%" + txtRTName.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([Name] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@Name", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtRTName.Text : "%" + txtRTName.Text + "%";
                }
            }

            // Same contains-match rule as Name. "Main" is bound as "%Main%", while "_2 Main%" is
            // used as typed, because _ matches exactly one character.
            if (txtRTAddress.Text != "")
            {
                blnWildcard = (txtRTAddress.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([Address] LIKE @Address)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@Address", SqlDbType.NVarChar).Value = blnWildcard ? txtRTAddress.Text : "%" + txtRTAddress.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([Address] LIKE @Address)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@Address", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtRTAddress.Text : "%" + txtRTAddress.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([Address] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@Address", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtRTAddress.Text : "%" + txtRTAddress.Text + "%";
                }
            }

            // Municipality uses the same contains-or-as-typed rule as Name and Address.
            if (txtRTMunicipality.Text != "")
            {
                blnWildcard = (txtRTMunicipality.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([Municipality] LIKE @Municipality)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@Municipality", SqlDbType.NVarChar).Value = blnWildcard ? txtRTMunicipality.Text : "%" + txtRTMunicipality.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([Municipality] LIKE @Municipality)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@Municipality", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtRTMunicipality.Text : "%" + txtRTMunicipality.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([Municipality] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@Municipality", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtRTMunicipality.Text : "%" + txtRTMunicipality.Text + "%";
                }
            }

            // Postal code uses the same rule, so a partial code such as the first three characters
            // matches every code containing them.
            if (txtRTPostalCode.Text != "")
            {
                blnWildcard = (txtRTPostalCode.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([PostalCode] LIKE @PostalCode)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@PostalCode", SqlDbType.NVarChar).Value = blnWildcard ? txtRTPostalCode.Text : "%" + txtRTPostalCode.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([PostalCode] LIKE @PostalCode)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@PostalCode", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtRTPostalCode.Text : "%" + txtRTPostalCode.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([PostalCode] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@PostalCode", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtRTPostalCode.Text : "%" + txtRTPostalCode.Text + "%";
                }
            }

            // Combo boxes are matched exactly with =, with no wildcard handling. The Text property
            // is used, so typed text that is not one of the list items is searched for just the
            // same.
            if (cmbRTPSAPName.Text != "")
            {
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([PSAPName]=@PSAPName)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@PSAPName", SqlDbType.NVarChar).Value = cmbRTPSAPName.Text;
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([PSAPName]=@PSAPName)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@PSAPName", System.Data.OleDb.OleDbType.VarWChar).Value = cmbRTPSAPName.Text;
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([PSAPName]=?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@PSAPName", System.Data.Odbc.OdbcType.VarChar).Value = cmbRTPSAPName.Text;
                }
            }

            // When "not answered" is unchecked, the position box applies as a contains-match. The
            // wildcard flag is computed before the emptiness test, but it is only read when the
            // box has text.
            if (chkRTNotAnswered.Checked == false)
            {
                blnWildcard = (txtRTPosition.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                // An empty position box adds no clause, so the position criterion drops out
                // entirely rather than matching empty positions.
                if (txtRTPosition.Text != "")
                {
                    if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                    {
                        SQLSelect.Append(" AND ([RTPosition] LIKE @RTPosition)");
                        ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@RTPosition", SqlDbType.NVarChar).Value = blnWildcard ? txtRTPosition.Text : "%" + txtRTPosition.Text + "%";
                    }
                    else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                    {
                        SQLSelect.Append(" AND ([RTPosition] LIKE @RTPosition)");
                        ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@RTPosition", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtRTPosition.Text : "%" + txtRTPosition.Text + "%";
                    }
                    else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                    {
                        SQLSelect.Append(" AND ([RTPosition] LIKE ?)");
                        ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@RTPosition", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtRTPosition.Text : "%" + txtRTPosition.Text + "%";
                    }
                }
            }
            else
            {
                // Checking "not answered" replaces any typed position with a fixed literal match.
                // This appends text, so by itself it counts as a criterion for the check at the
                // end.
                SQLSelect.Append(" AND ([RTPosition]='(abandoned call)')");
            }

            // LSP name comes from a combo box and is matched exactly, like the PSAP name.
            if (cmbLSPName.Text != "")
            {
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([LSPName]=@LSPName)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@LSPName", SqlDbType.NVarChar).Value = cmbLSPName.Text;
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([LSPName]=@LSPName)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@LSPName", System.Data.OleDb.OleDbType.VarWChar).Value = cmbLSPName.Text;
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([LSPName]=?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@LSPName", System.Data.Odbc.OdbcType.VarChar).Value = cmbLSPName.Text;
                }
            }

            // Service class is matched exactly with the combo box's text.
            if (cmbRTServiceClass.Text != "")
            {
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([ServiceClass]=@ServiceClass)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@ServiceClass", SqlDbType.NVarChar).Value = cmbRTServiceClass.Text;
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([ServiceClass]=@ServiceClass)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@ServiceClass", System.Data.OleDb.OleDbType.VarWChar).Value = cmbRTServiceClass.Text;
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([ServiceClass]=?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@ServiceClass", System.Data.Odbc.OdbcType.VarChar).Value = cmbRTServiceClass.Text;
                }
            }

            // ESZ is matched exactly with the combo box's text.
            if (cmbRTESZ.Text != "")
            {
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([ESZ]=@ESZ)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@ESZ", SqlDbType.NVarChar).Value = cmbRTESZ.Text;
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([ESZ]=@ESZ)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@ESZ", System.Data.OleDb.OleDbType.VarWChar).Value = cmbRTESZ.Text;
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([ESZ]=?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@ESZ", System.Data.Odbc.OdbcType.VarChar).Value = cmbRTESZ.Text;
                }
            }

            // LSP phone is a contains-match, so a fragment of digits such as an area code matches
            // every number containing it.
            if (txtLSPPhone.Text != "")
            {
                blnWildcard = (txtLSPPhone.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([LSPPhone] LIKE @LSPPhone)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@LSPPhone", SqlDbType.NVarChar).Value = blnWildcard ? txtLSPPhone.Text : "%" + txtLSPPhone.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([LSPPhone] LIKE @LSPPhone)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@LSPPhone", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtLSPPhone.Text : "%" + txtLSPPhone.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([LSPPhone] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@LSPPhone", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtLSPPhone.Text : "%" + txtLSPPhone.Text + "%";
                }
            }

            // Fire agency uses the contains-or-as-typed rule shared by the other free-text fields.
            if (txtFireAgency.Text != "")
            {
                blnWildcard = (txtFireAgency.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([FireAgency] LIKE @FireAgency)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@FireAgency", SqlDbType.NVarChar).Value = blnWildcard ? txtFireAgency.Text : "%" + txtFireAgency.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([FireAgency] LIKE @FireAgency)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@FireAgency", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtFireAgency.Text : "%" + txtFireAgency.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([FireAgency] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@FireAgency", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtFireAgency.Text : "%" + txtFireAgency.Text + "%";
                }
            }

            // The column is FirePhone while the placeholder is @FireAgencyPhone; a placeholder
            // only has to match its parameter's name, not the column's.
            if (txtFireAgencyPhone.Text != "")
            {
                blnWildcard = (txtFireAgencyPhone.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([FirePhone] LIKE @FireAgencyPhone)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@FireAgencyPhone", SqlDbType.NVarChar).Value = blnWildcard ? txtFireAgencyPhone.Text : "%" + txtFireAgencyPhone.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([FirePhone] LIKE @FireAgencyPhone)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@FireAgencyPhone", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtFireAgencyPhone.Text : "%" + txtFireAgencyPhone.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([FirePhone] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@FireAgencyPhone", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtFireAgencyPhone.Text : "%" + txtFireAgencyPhone.Text + "%";
                }
            }

            // Police agency uses the same contains-or-as-typed rule.
            if (txtPoliceAgency.Text != "")
            {
                blnWildcard = (txtPoliceAgency.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([PoliceAgency] LIKE @PoliceAgency)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@PoliceAgency", SqlDbType.NVarChar).Value = blnWildcard ? txtPoliceAgency.Text : "%" + txtPoliceAgency.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([PoliceAgency] LIKE @PoliceAgency)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@PoliceAgency", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtPoliceAgency.Text : "%" + txtPoliceAgency.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([PoliceAgency] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@PoliceAgency", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtPoliceAgency.Text : "%" + txtPoliceAgency.Text + "%";
                }
            }

            // As with the fire phone, the PolicePhone column is bound through a placeholder whose
            // name differs from the column.
            if (txtPoliceAgencyPhone.Text != "")
            {
                blnWildcard = (txtPoliceAgencyPhone.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([PolicePhone] LIKE @PoliceAgencyPhone)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@PoliceAgencyPhone", SqlDbType.NVarChar).Value = blnWildcard ? txtPoliceAgencyPhone.Text : "%" + txtPoliceAgencyPhone.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([PolicePhone] LIKE @PoliceAgencyPhone)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@PoliceAgencyPhone", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtPoliceAgencyPhone.Text : "%" + txtPoliceAgencyPhone.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([PolicePhone] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@PoliceAgencyPhone", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtPoliceAgencyPhone.Text : "%" + txtPoliceAgencyPhone.Text + "%";
                }
            }

            // EMS agency uses the same contains-or-as-typed rule.
            if (txtEMSAgency.Text != "")
            {
                blnWildcard = (txtEMSAgency.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([EMSAgency] LIKE @EMSAgency)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@EMSAgency", SqlDbType.NVarChar).Value = blnWildcard ? txtEMSAgency.Text : "%" + txtEMSAgency.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([EMSAgency] LIKE @EMSAgency)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@EMSAgency", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtEMSAgency.Text : "%" + txtEMSAgency.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([EMSAgency] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@EMSAgency", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtEMSAgency.Text : "%" + txtEMSAgency.Text + "%";
                }
            }

            // The EMSPhone column is bound through the @EMSAgencyPhone placeholder, following the
            // same pattern as the fire and police phones.
            if (txtEMSAgencyPhone.Text != "")
            {
                blnWildcard = (txtEMSAgencyPhone.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([EMSPhone] LIKE @EMSAgencyPhone)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@EMSAgencyPhone", SqlDbType.NVarChar).Value = blnWildcard ? txtEMSAgencyPhone.Text : "%" + txtEMSAgencyPhone.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([EMSPhone] LIKE @EMSAgencyPhone)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@EMSAgencyPhone", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtEMSAgencyPhone.Text : "%" + txtEMSAgencyPhone.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([EMSPhone] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@EMSAgencyPhone", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtEMSAgencyPhone.Text : "%" + txtEMSAgencyPhone.Text + "%";
                }
            }

            // Service address comments are the last criterion, so with ODBC their value is always
            // the final positional parameter.
            if (txtServiceAddressComments.Text != "")
            {
                blnWildcard = (txtServiceAddressComments.Text.IndexOfAny(new char[] { '%', '_' }) != -1);
                if (dbCommandType == typeof(System.Data.SqlClient.SqlCommand))
                {
                    SQLSelect.Append(" AND ([ServiceAddressComments] LIKE @ServiceAddressComments)");
                    ((System.Data.SqlClient.SqlCommand)dbc).Parameters.Add("@ServiceAddressComments", SqlDbType.NVarChar).Value = blnWildcard ? txtServiceAddressComments.Text : "%" + txtServiceAddressComments.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.OleDb.OleDbCommand))
                {
                    SQLSelect.Append(" AND ([ServiceAddressComments] LIKE @ServiceAddressComments)");
                    ((System.Data.OleDb.OleDbCommand)dbc).Parameters.Add("@ServiceAddressComments", System.Data.OleDb.OleDbType.VarWChar).Value = blnWildcard ? txtServiceAddressComments.Text : "%" + txtServiceAddressComments.Text + "%";
                }
                else if (dbCommandType == typeof(System.Data.Odbc.OdbcCommand))
                {
                    SQLSelect.Append(" AND ([ServiceAddressComments] LIKE ?)");
                    ((System.Data.Odbc.OdbcCommand)dbc).Parameters.Add("@ServiceAddressComments", System.Data.Odbc.OdbcType.VarChar).Value = blnWildcard ? txtServiceAddressComments.Text : "%" + txtServiceAddressComments.Text + "%";
                }
            }

            // An unchanged length means no criterion appended anything, so an empty form never
            // runs an unfiltered SELECT over the whole table. Checking "not answered" appends its
            // literal clause, so that box alone is enough to pass this test.
            if (SQLSelect.Length == iBaseSQLSelectCount) return false;

            // Appended only after the emptiness check, because adding it earlier would change the
            // length and the comparison above could never detect an empty search. With no
            // direction given, rows come back in ascending capture-time order.
            SQLSelect.Append(" ORDER BY [RTCaptureTime]");
            // At this point SQLSelect holds the full statement and dbc holds one parameter for
            // each placeholder in it.
            return true;
        }

    }
}
