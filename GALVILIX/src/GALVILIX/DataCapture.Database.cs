/*
 * Sets up the shared SQL Server, Access (OLE DB) and ODBC connections for one results table: it
 * adds missing columns, then builds the insert and update commands that write the table. Each
 * database is handled only while its connection is open. Any schema error closes that connection,
 * and the later State checks then skip it. Both UpgradeDatabases and BuildCommands reuse the same
 * per-database command, adapter and DataSet objects, so each one clears parameters and resets the
 * DataSet before reading the schema. Command text and parameter lists are built only from the
 * columns that the table really has.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.ServiceProcess;
using System.Windows.Forms;

namespace GALVILIX
{
public partial class DataCapture
	{
		#region Database Methods

		/// <summary>
		/// Checks the schema of an SQL Server, Microsoft Access or ODBC database to see if it needs to
		/// be upgraded to the latest version and then upgrades it.
		/// </summary>
		public bool UpgradeDatabases()
		{
			// The two arrays are parallel: fieldnames[i] is added with the definition in
			// fieldtypes[i], so both must keep the same length and order. The same definitions are
			// sent to all three database kinds.
			string[] fieldnames  = {"Latitude" ,"Longitude","Uncertainty","Confidence","ResultCode","ResultText","RecordNo"      };
			// The last entry makes RecordNo an identity column and the primary key, under the
			// constraint name PK_callstats. The update commands in BuildCommands find their row by
			// this column in their WHERE clause.
			string[] fieldtypes  = {"VARCHAR(13) NULL"     ,"VARCHAR(14) NULL"  ,"VARCHAR(5) NULL","VARCHAR(3) NULL","VARCHAR(3) NULL","VARCHAR(50) NULL","INT IDENTITY CONSTRAINT PK_callstats PRIMARY KEY"};

			DataTable theTable = null;

			//If connected to SQL Server database get the table schema
			if (SQLcon.State == ConnectionState.Open)
			{
				// SQLcmd is shared with BuildCommands and with any code that runs the SELECT, so
				// parameters left from an earlier use are cleared before the command is reused.
				SQLcmd.Parameters.Clear();
				SQLcmd.CommandText = String.Format("SELECT * from {0}",PDCSettings.TableName);
				SQLcmd.Connection = SQLcon;
				SQLda.SelectCommand = SQLcmd;
				SQLda.InsertCommand = null;
				SQLda.DeleteCommand = null;
				// Without the reset, tables or columns from an earlier FillSchema would stay in
				// SQLds, and the Contains checks below could see columns that this table lacks.
				SQLds.Reset();	//reset the schema table
				try 
				{
					// SchemaType.Source reads only column metadata for the SELECT * result. No
					// rows are fetched, so theTable lists exactly the columns that the table has
					// now.
					SQLda.FillSchema(SQLds, SchemaType.Source, PDCSettings.TableName);
					theTable = SQLds.Tables[PDCSettings.TableName];	//contains the database schema
					//Add fields to SQL Server table if needed
					for (int I = 0; I <= fieldnames.GetUpperBound(0); I++) 
					{
						// Only missing columns are altered, so running the upgrade again on an
						// upgraded table sends no statements.
						if (!theTable.Columns.Contains(fieldnames[I])) 
						{
							// For example, a table named Calls that lacks Latitude gets "ALTER
							// TABLE Calls ADD Latitude VARCHAR(13) NULL". SQLcmd's text is
							// overwritten here, so the earlier SELECT text is gone after this
							// point.
							SQLcmd.CommandText = string.Format("ALTER TABLE {0} ADD {1} {2}", PDCSettings.TableName, fieldnames[I], fieldtypes[I]);
							try 
							{
								// A failure on one column is caught just below, so the loop goes
								// on to try the remaining columns.
								SQLcmd.ExecuteNonQuery();
								PDCLogger.Log(string.Format("Added new data field {0} to SQL database {1} table", fieldnames[I], PDCSettings.TableName));
							}
							catch (SqlException ex) 
							{
								// The X8 format writes the same number again as eight hex digits;
								// for example, number 208 is shown as "208 (000000D0)". Only the
								// first entry of ex.Errors is reported.
								PDCLogger.Log(string.Format("SQL error adding data field {0} to SQL database {1} table\r\n   Error Code: {2} ({2:X8})\r\nError Message: {3}\r\n       Number: {4} ({4:X8})\r\n     SQLState: {5}",fieldnames[I], PDCSettings.TableName, ex.ErrorCode, ex.Errors[0].Message, ex.Errors[0].Number, ex.Errors[0].State), null, false, true);
							}
						}
					}
				}
				catch (SqlException ex) 
				{
					// SQL Server error 208: invalid object name, the table is missing.
					if (ex.Number == 208)
					{
						PDCLogger.Log(String.Format("SQL Server database {0} {1} does not contain a {2} table",PDCSettings.SQLServer, PDCSettings.SQLDatabase, PDCSettings.TableName ),null,false,true);
					}
					else
					{
						// Covers every schema error other than the missing table, such as login or
						// permission failures. It uses the same layout as the per-column message.
						PDCLogger.Log(string.Format("SQL error retrieving schema of SQL database {0} table\r\n   Error Code: {1} ({1:X8})\r\nError Message: {2}\r\n       Number: {3} ({3:X8})\r\n     SQLState: {4}",PDCSettings.TableName, ex.ErrorCode, ex.Errors[0].Message, ex.Errors[0].Number, ex.Errors[0].State), null, false, true);        
					}
					// Closing here means that BuildCommands, which checks SQLcon.State, builds no
					// SQL Server commands for a table whose schema could not be read.
					SQLcon.Close();
				}
				catch (Exception ex)
				{
					// Any other failure, such as a null theTable or a failure that is not a
					// SqlException, is logged with only its message, and the connection is closed
					// in the same way.
					PDCLogger.Log("SQL exception upgrading database table fields",ex.Message,false,true);
					SQLcon.Close();
				}
			}

			//If connected to Microsoft Access Database get the database schema
			if (OLEDBcon != null && OLEDBcon.State == ConnectionState.Open)
			{
				// Same steps as the SQL Server block, using the OLE DB objects. OLEDBcon is also
				// tested for null, because Access may not be configured.
				OLEDBcmd.Parameters.Clear();
				OLEDBcmd.CommandText = String.Format("SELECT * from {0}",PDCSettings.TableName);
				OLEDBcmd.Connection = OLEDBcon;
				OLEDBda.SelectCommand = OLEDBcmd;
				OLEDBda.InsertCommand = null;
				OLEDBda.DeleteCommand = null;
				OLEDBds.Reset();	//reset the schema table
				try 
				{
					OLEDBda.FillSchema(OLEDBds, SchemaType.Source, PDCSettings.TableName);
					theTable = OLEDBds.Tables[PDCSettings.TableName];
					// A null table means FillSchema returned no table under that name. The table
					// is then reported as missing and the connection is closed, just as a SQL
					// error 208 is handled above.
					if (theTable != null)
					{
						//Add fields to OLEDB Access table if needed
						for (int I = 0; I <= fieldnames.GetUpperBound(0); I++) 
						{
							if (!theTable.Columns.Contains(fieldnames[I])) 
							{
								// The SQL Server definitions, including IDENTITY and CONSTRAINT,
								// are sent to Access unchanged. Any column that Access refuses is
								// logged below and then skipped.
								OLEDBcmd.CommandText = string.Format("ALTER TABLE {0} ADD {1} {2}", PDCSettings.TableName, fieldnames[I], fieldtypes[I]);
								try 
								{
									OLEDBcmd.ExecuteNonQuery();
									PDCLogger.Log(string.Format("Added new data field {0} to Access database {1} table", fieldnames[I], PDCSettings.TableName));
								}
								catch (OleDbException ex) 
								{
									// OLE DB errors carry NativeError and SQLState in place of SQL
									// Server's Number and State, so this message uses those
									// fields.
									PDCLogger.Log(string.Format("OLEDB error adding data field {0} to Access database {1} table\r\n   Error Code: {2} ({2:X8})\r\nError Message: {3}\r\n Native Error: {4} ({4:X8})\r\n     SQLState: {5}",fieldnames[I], PDCSettings.TableName, ex.ErrorCode, ex.Errors[0].Message, ex.Errors[0].NativeError, ex.Errors[0].SQLState),null,false,true);
								}
							}
						}
					}
					else
					{
						PDCLogger.Log(String.Format("Microsoft Access database {0} does not contain a {1} table", PDCSettings.MSAccessDatabase, PDCSettings.TableName),null,false,true);
						// Closing the connection on a missing table stops the later command
						// building from using this database.
						OLEDBcon.Close();
					}
				}
				catch (OleDbException ex) 
				{
					PDCLogger.Log(string.Format("OLEDB error retrieving schema of Access database {0} table\r\n   Error Code: {1} ({1:X8})\r\nError Message: {2}\r\n Native Error: {3} ({3:X8})\r\n     SQLState: {4}",PDCSettings.TableName, ex.ErrorCode, ex.Errors[0].Message, ex.Errors[0].NativeError, ex.Errors[0].SQLState), null,false,true);
                    // A schema error also closes the Access connection, so that later State checks
                    // skip this database.
                    OLEDBcon.Close();
				}
				catch (Exception ex)
				{
					PDCLogger.Log("OLEDB exception upgrading database table fields", ex.Message,false,true);
					OLEDBcon.Close();
				}
			}               

			//If connected to ODBC Database get the database schema
			if (ODBCcon.State == ConnectionState.Open)
			{
				// ODBC follows the same steps as the Access block. Unlike OLEDBcon, ODBCcon is not
				// tested for null.
				ODBCcmd.Parameters.Clear();
				ODBCcmd.CommandText = String.Format("SELECT * from {0}",PDCSettings.TableName);
				ODBCcmd.Connection = ODBCcon;
				ODBCda.SelectCommand = ODBCcmd;
				ODBCda.InsertCommand = null;
				ODBCda.DeleteCommand = null;
				ODBCds.Reset();	//reset the schema table
				try 
				{
					ODBCda.FillSchema(ODBCds, SchemaType.Source, PDCSettings.TableName);
					theTable = ODBCds.Tables[PDCSettings.TableName];
					// A null theTable means the data source has no table with the configured name.
					// It is logged with the DSN, and the connection is closed.
					if (theTable != null)
					{
						//Add fields to ODBC  table if needed
						for (int I = 0; I <= fieldnames.GetUpperBound(0); I++) 
						{
							if (!theTable.Columns.Contains(fieldnames[I])) 
							{
								// The same ALTER text as for the other databases. Whether the
								// driver accepts the SQL Server type syntax depends on the data
								// source, and any refusal is logged below.
								ODBCcmd.CommandText = string.Format("ALTER TABLE {0} ADD {1} {2}", PDCSettings.TableName, fieldnames[I], fieldtypes[I]);
								try 
								{
									ODBCcmd.ExecuteNonQuery();
									PDCLogger.Log(string.Format("Added new data field {0} to ODBC database {1} table", fieldnames[I], PDCSettings.TableName));
								}
								catch (OdbcException ex) 
								{
									PDCLogger.Log(string.Format("ODBC error adding data field {0} to ODBC database {1} table\r\n   Error Code: {2} ({2:X8})\r\nError Message: {3}\r\n Native Error: {4} ({4:X8})\r\n     SQLState: {5}",fieldnames[I], PDCSettings.TableName, ex.ErrorCode, ex.Errors[0].Message, ex.Errors[0].NativeError, ex.Errors[0].SQLState),null,false,true);
								}
							}
						}
					}
					else
					{
						PDCLogger.Log(String.Format("ODBC database {0} does not contain a {1} table", PDCSettings.ODBCDSN, PDCSettings.TableName),null,false,true);
						ODBCcon.Close();
					}
				}
				catch (OdbcException ex) 
				{
					PDCLogger.Log(string.Format("ODBC error retrieving schema of ODBC database {0} table\r\n   Error Code: {1} ({1:X8})\r\nError Message: {2}\r\n Native Error: {3} ({3:X8})\r\n     SQLState: {4}",PDCSettings.TableName, ex.ErrorCode, ex.Errors[0].Message, ex.Errors[0].NativeError, ex.Errors[0].SQLState), null,false,true);
					ODBCcon.Close();
				}
				catch (Exception ex)
				{
					PDCLogger.Log("ODBC exception upgrading database table fields", ex.Message,false,true);
					// Closing on any error keeps BuildCommands from building ODBC commands for a
					// table with an unknown schema.
					ODBCcon.Close();
				}
			}               
			// Every path that reaches the end returns true, even when a schema read or an ALTER
			// failed. Those failures show only in the log and as closed connections.
			return true;
		}


		/// <summary>
		/// Builds five commands for each open database: insert and update for the LOG fields,
		/// insert and update for the RTP fields, and insert for the Import fields. The schema is
		/// read again first, so if UpgradeDatabases ran earlier, the columns it added are included.
		/// An enum field is placed in a command only when the table has a column of that name.
		/// theTable is reused across the three database sections, and each section overwrites it
		/// with its own schema.
		/// </summary>
		public void BuildCommands()
		{
			// CommandText holds the column list (or the SET list), and ColumnText holds the VALUES
			// list. Both are reset by setting Length to 0 before each command, so one pair of
			// builders serves all fifteen commands.
			StringBuilder CommandText = new StringBuilder();
			StringBuilder ColumnText = new StringBuilder();
			DataTable theTable = null;

			#region SQL Server Database Commands
			//If connected to SQL Server database get the table schema
			if (SQLcon.State == ConnectionState.Open)
			{
				// Same schema read as in UpgradeDatabases, on the same shared SQLcmd, SQLda and
				// SQLds objects.
				SQLcmd.Parameters.Clear();

				// get the Call table schema - don't use the parameter here
				SQLcmd.CommandText = String.Format("SELECT * from {0}",PDCSettings.TableName);
				SQLcmd.Connection = SQLcon;

				SQLda.SelectCommand = SQLcmd;
				SQLda.InsertCommand = null;
				SQLda.DeleteCommand = null;
				SQLds.Reset();	//reset the schema table

				try 
				{
					// FillSchema supplies each column's DataType and MaxLength, which become each
					// parameter's type and size below.
					SQLda.FillSchema(SQLds, SchemaType.Source, PDCSettings.TableName);
					theTable = SQLds.Tables[PDCSettings.TableName];	//contains the database schema
				}
				catch (SqlException ex) 
				{
					PDCLogger.Log(string.Format("SQL error retrieving schema of SQL database {0} table\r\n   Error Code: {1} ({1:X8})\r\nError Message: {2}\r\n       Number: {3} ({3:X8})\r\n     SQLState: {4}",PDCSettings.TableName, ex.ErrorCode, ex.Errors[0].Message, ex.Errors[0].Number, ex.Errors[0].State), null, false, true);        
					// Closing on failure makes the State test below false, so no SQL Server
					// commands are built.
					SQLcon.Close();
				}
				catch (Exception ex)
				{
					PDCLogger.Log("SQL exception building SQL command", ex.Message, false, true);
					SQLcon.Close();
				}
			}

			// A schema that could not be read closed its connection, so no commands are built
			// from another database's schema, or from none.
			if (SQLcon.State == ConnectionState.Open)
			{
				//Build insert and update commands
				SQLInsertLOG.Parameters.Clear();
				// CommandTimeout is a setting on this class that is applied to every command built
				// here.
				SQLInsertLOG.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				// For example, if LOGFields lists A, B and C and the table has only A and C, the
				// result is "INSERT INTO T ([A],[C]) VALUES (@A,@C)".
				CommandText.AppendFormat("INSERT INTO {0} (",PDCSettings.TableName);
				ColumnText.Length = 0;
				ColumnText.Append(" VALUES (");
				//iterate through all the data fields
				foreach (string col in Enum.GetNames(typeof(LOGFields)))
				{
					//if field exists in table add to insert query
					if (theTable.Columns.Contains(col))										
					{
						CommandText.AppendFormat("[{0}],",col);				
						ColumnText.AppendFormat("@{0},",col);										
						// Arguments: parameter name, provider type mapped from the column's .NET
						// type, size from the column's MaxLength, and source column. Because of
						// the source column, an adapter that runs this command takes each value
						// from the DataRow column of the same name.
						SQLInsertLOG.Parameters.Add(string.Format("@{0}",col) ,GetSqlDbType(theTable.Columns[col].DataType), theTable.Columns[col].MaxLength, col);
					}
				}
				CommandText[CommandText.Length-1] = ')';	//replace trailing comma with closing bracket
				ColumnText[ColumnText.Length-1] = ')';		
				// The two builders are joined only after both lists are complete, so the column
				// names and the @ placeholders stay in the same order.
				SQLInsertLOG.CommandText = CommandText.ToString() + ColumnText.ToString();
				SQLInsertLOG.Connection = SQLcon;

				SQLUpdateLOG.Parameters.Clear();
				SQLUpdateLOG.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("UPDATE {0} SET ",PDCSettings.TableName);
				// Only the fields listed in LOGUpdateFields are written by the update, so fields
				// outside that list keep their stored values.
				foreach (LOGFields col in LOGUpdateFields)
				{
					string colName = Enum.GetName(typeof(LOGFields),col);
					if (theTable.Columns.Contains(colName))
					{
						// Brackets let column names that contain spaces or are reserved words work
						// as identifiers.
						CommandText.AppendFormat("[{0}]=@{0},",colName);
						SQLUpdateLOG.Parameters.Add(string.Format("@{0}",colName), GetSqlDbType(theTable.Columns[colName].DataType), theTable.Columns[colName].MaxLength, colName);
					}
				}
				// Removes the trailing comma. For example, "UPDATE T SET [A]=@A,[C]=@C," becomes
				// "UPDATE T SET [A]=@A,[C]=@C", and then the WHERE clause is appended.
				CommandText.Length--;
				CommandText.Append(" WHERE RecordNo=@RecordNo");		//add the identifier field
				// RecordNo is added even when the table has no such column; the identity column
				// that UpgradeDatabases adds is expected. A size of -1 is passed for this integer
				// key, and its value comes from each row's RecordNo column.
				SQLUpdateLOG.Parameters.Add("@RecordNo", System.Data.SqlDbType.Int, -1, "RecordNo");
				SQLUpdateLOG.CommandText = CommandText.ToString();
				SQLUpdateLOG.Connection = SQLcon;


				// The RTP insert repeats the LOG pattern with the RTPFields names, so one table
				// receives rows from both kinds of source, each with its own subset of columns.
				SQLInsertRTP.Parameters.Clear();
				SQLInsertRTP.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("INSERT INTO {0} (",PDCSettings.TableName);
				ColumnText.Length = 0;
				ColumnText.Append(" VALUES (");
				//iterate through all the data fields
				foreach (string col in Enum.GetNames(typeof(RTPFields)))
				{
					//if field exists in table add to insert query
					if (theTable.Columns.Contains(col))										
					{
						CommandText.AppendFormat("[{0}],",col);				
						ColumnText.AppendFormat("@{0},",col);										
						SQLInsertRTP.Parameters.Add(string.Format("@{0}",col) ,GetSqlDbType(theTable.Columns[col].DataType), theTable.Columns[col].MaxLength, col);
					}
				}
				CommandText[CommandText.Length-1] = ')';	//replace trailing comma with closing bracket
				ColumnText[ColumnText.Length-1] = ')';		
				SQLInsertRTP.CommandText = CommandText.ToString() + ColumnText.ToString();
				SQLInsertRTP.Connection = SQLcon;

				SQLUpdateRTP.Parameters.Clear();
				SQLUpdateRTP.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("UPDATE {0} SET ",PDCSettings.TableName);
				foreach (RTPFields col in RTPUpdateFields)
				{
					string colName = Enum.GetName(typeof(RTPFields),col);
					if (theTable.Columns.Contains(colName))
					{
						CommandText.AppendFormat("[{0}]=@{0},",colName);
						SQLUpdateRTP.Parameters.Add(string.Format("@{0}",colName), GetSqlDbType(theTable.Columns[colName].DataType), theTable.Columns[colName].MaxLength, colName);
					}
				}
				CommandText.Length--;
				CommandText.Append(" WHERE RecordNo=@RecordNo");		//add the identifier field
				SQLUpdateRTP.Parameters.Add("@RecordNo", System.Data.SqlDbType.Int, -1, "RecordNo");
				SQLUpdateRTP.CommandText = CommandText.ToString();
				SQLUpdateRTP.Connection = SQLcon;

				// The Import insert has no matching update command in any of the three database
				// sections.
				SQLInsertImport.Parameters.Clear();
				SQLInsertImport.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("INSERT INTO {0} (",PDCSettings.TableName);
				ColumnText.Length = 0;
				ColumnText.Append(" VALUES (");
				//iterate through all the data fields
				foreach (string col in Enum.GetNames(typeof(ImportFields)))
				{
					//if field exists in table add to insert query
					if (theTable.Columns.Contains(col))										
					{
						CommandText.AppendFormat("[{0}],",col);				
						ColumnText.AppendFormat("@{0},",col);										
						SQLInsertImport.Parameters.Add(string.Format("@{0}",col) ,GetSqlDbType(theTable.Columns[col].DataType), theTable.Columns[col].MaxLength, col);
					}
				}
				CommandText[CommandText.Length-1] = ')';	//replace trailing comma with closing bracket
				ColumnText[ColumnText.Length-1] = ')';		
				SQLInsertImport.CommandText = CommandText.ToString() + ColumnText.ToString();
				SQLInsertImport.Connection = SQLcon;
			}
			#endregion

			#region Microsoft Access Database Commands
			//If connected to Microsoft Access Database get the table schema
			if (OLEDBcon != null && OLEDBcon.State == ConnectionState.Open)
			{
				// The Access schema read. A failure closes OLEDBcon, so the next block does not
				// build Access commands.
				OLEDBcmd.Parameters.Clear();
				OLEDBcmd.CommandText = String.Format("SELECT * from {0}",PDCSettings.TableName);
				OLEDBcmd.Connection = OLEDBcon;
				OLEDBda.SelectCommand = OLEDBcmd;
				OLEDBda.InsertCommand = null;
				OLEDBda.DeleteCommand = null;
				OLEDBds.Reset();	//reset the schema table
				try 
				{
					OLEDBda.FillSchema(OLEDBds, SchemaType.Source, PDCSettings.TableName);
					theTable = OLEDBds.Tables[PDCSettings.TableName];
				}
				catch (OleDbException ex) 
				{
					PDCLogger.Log(string.Format("OLEDB error retrieving schema of Access database {0} table\r\n   Error Code: {1} ({1:X8})\r\nError Message: {2}\r\n Native Error: {3} ({3:X8})\r\n     SQLState: {4}",PDCSettings.TableName, ex.ErrorCode, ex.Errors[0].Message, ex.Errors[0].NativeError, ex.Errors[0].SQLState), null,false,true);
					OLEDBcon.Close();
				}
				catch (Exception ex)
				{
					PDCLogger.Log("OLEDB exception building SQL command", ex.Message, false, true);
					OLEDBcon.Close();
				}
			}

			// The null test comes first so that a missing Access connection is never dereferenced.
			if (OLEDBcon != null && OLEDBcon.State == ConnectionState.Open)
			{
				OLEDBInsertLOG.Parameters.Clear();
				OLEDBInsertLOG.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("INSERT INTO {0} (",PDCSettings.TableName);
				ColumnText.Length = 0;
				ColumnText.Append(" VALUES (");
				//iterate through array list of table data field names
				foreach (string col in Enum.GetNames(typeof(LOGFields)))
				{
					//if field exists in table add to the insert statement
					if (theTable.Columns.Contains(col))										
					{
						CommandText.AppendFormat("[{0}],",col);									
						// OLE DB uses positional "?" markers. The col argument has no format slot
						// and is not written into the text. The names given to the parameters do
						// not bind them; their order does.
						ColumnText.AppendFormat("?,",col);										
						// The parameters are added in the same order as the columns are appended,
						// so the Nth "?" receives the Nth parameter.
						OLEDBInsertLOG.Parameters.Add(String.Format("@{0}",col) , this.GetOleDbType(theTable.Columns[col].DataType), theTable.Columns[col].MaxLength, col);
					}
				}
				CommandText[CommandText.Length-1] = ')';	//replace trailing comma with closing bracket
				ColumnText[ColumnText.Length-1] = ')';		
				OLEDBInsertLOG.CommandText = CommandText.ToString() + ColumnText.ToString();
				OLEDBInsertLOG.Connection = OLEDBcon;

				OLEDBUpdateLOG.Parameters.Clear();
				OLEDBUpdateLOG.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("UPDATE {0} SET ",PDCSettings.TableName);
				foreach (LOGFields col in LOGUpdateFields)
				{
					string colName = Enum.GetName(typeof(LOGFields),col);
					if (theTable.Columns.Contains(colName))
					{
						// The SET list gets one "?" for each column, in the same order as the
						// parameters added on the next line.
						CommandText.AppendFormat("[{0}]=?,",colName);	//need the brackets for names with spaces or reserved words like, 'Desc'
						OLEDBUpdateLOG.Parameters.Add(string.Format("@{0}",colName), this.GetOleDbType(theTable.Columns[colName].DataType), theTable.Columns[colName].MaxLength, colName);
					}
				}
				CommandText.Length--;
				CommandText.Append(" WHERE RecordNo=?");	//add the primary key field as an identifier
				// RecordNo must be added last, because its "?" is the last one in the text, in the
				// WHERE clause. Adding it earlier would bind the key value to a SET column.
				OLEDBUpdateLOG.Parameters.Add("@RecordNo", OleDbType.Integer, -1, "RecordNo");
				OLEDBUpdateLOG.CommandText = CommandText.ToString();
				OLEDBUpdateLOG.Connection = OLEDBcon;


				// Same positional building for the RTP insert on Access.
				OLEDBInsertRTP.Parameters.Clear();
				OLEDBInsertRTP.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("INSERT INTO {0} (",PDCSettings.TableName);
				ColumnText.Length = 0;
				ColumnText.Append(" VALUES (");
				//iterate through array list of table data field names
				foreach (string col in Enum.GetNames(typeof(RTPFields)))
				{
					//if field exists in table add to the insert statement
					if (theTable.Columns.Contains(col))										
					{
						CommandText.AppendFormat("[{0}],",col);									
						ColumnText.AppendFormat("?,",col);										
						OLEDBInsertRTP.Parameters.Add(String.Format("@{0}",col) , this.GetOleDbType(theTable.Columns[col].DataType), theTable.Columns[col].MaxLength, col);
					}
				}
				CommandText[CommandText.Length-1] = ')';	//replace trailing comma with closing bracket
				ColumnText[ColumnText.Length-1] = ')';		
				OLEDBInsertRTP.CommandText = CommandText.ToString() + ColumnText.ToString();
				OLEDBInsertRTP.Connection = OLEDBcon;

				// RTP update for Access. The rule that parameter order matches the "?" order holds
				// here as well, with RecordNo added last.
				OLEDBUpdateRTP.Parameters.Clear();
				OLEDBUpdateRTP.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("UPDATE {0} SET ",PDCSettings.TableName);
				foreach (RTPFields col in RTPUpdateFields)
				{
					string colName = Enum.GetName(typeof(RTPFields),col);
					if (theTable.Columns.Contains(colName))
					{
						CommandText.AppendFormat("[{0}]=?,",colName);	//need the brackets for names with spaces or reserved words like, 'Desc'
						OLEDBUpdateRTP.Parameters.Add(string.Format("@{0}",colName), this.GetOleDbType(theTable.Columns[colName].DataType), theTable.Columns[colName].MaxLength, colName);
					}
				}
				CommandText.Length--;
				CommandText.Append(" WHERE RecordNo=?");	//add the primary key field as an identifier
				OLEDBUpdateRTP.Parameters.Add("@RecordNo", OleDbType.Integer, -1, "RecordNo");
				OLEDBUpdateRTP.CommandText = CommandText.ToString();
				OLEDBUpdateRTP.Connection = OLEDBcon;

				// Import insert for Access, built from the ImportFields names that exist in the
				// table.
				OLEDBInsertImport.Parameters.Clear();
				OLEDBInsertImport.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("INSERT INTO {0} (",PDCSettings.TableName);
				ColumnText.Length = 0;
				ColumnText.Append(" VALUES (");
				//iterate through array list of table data field names
				foreach (string col in Enum.GetNames(typeof(ImportFields)))
				{
					//if field exists in table add to the insert statement
					if (theTable.Columns.Contains(col))										
					{
						CommandText.AppendFormat("[{0}],",col);									
						ColumnText.AppendFormat("?,",col);										
						OLEDBInsertImport.Parameters.Add(String.Format("@{0}",col) , this.GetOleDbType(theTable.Columns[col].DataType), theTable.Columns[col].MaxLength, col);
					}
				}
				CommandText[CommandText.Length-1] = ')';	//replace trailing comma with closing bracket
				ColumnText[ColumnText.Length-1] = ')';		
				OLEDBInsertImport.CommandText = CommandText.ToString() + ColumnText.ToString();
				OLEDBInsertImport.Connection = OLEDBcon;
			}
			#endregion

			#region ODBC Database Commands
			//If connected to ODBC Database get the database schema
			if (ODBCcon.State == ConnectionState.Open)
			{
				// The ODBC schema read, on the shared ODBC command, adapter and DataSet.
				ODBCcmd.Parameters.Clear();
				ODBCcmd.CommandText = String.Format("SELECT * from {0}",PDCSettings.TableName);
				ODBCcmd.Connection = ODBCcon;
				ODBCda.SelectCommand = ODBCcmd;
				ODBCda.InsertCommand = null;
				ODBCda.DeleteCommand = null;
				ODBCds.Reset();	//reset the schema table
				try 
				{
					ODBCda.FillSchema(ODBCds, SchemaType.Source, PDCSettings.TableName);
					theTable = ODBCds.Tables[PDCSettings.TableName];
				}
				catch (OdbcException ex) 
				{
					PDCLogger.Log(string.Format("ODBC error retrieving schema of database {0} table\r\n   Error Code: {1} ({1:X8})\r\nError Message: {2}\r\n Native Error: {3} ({3:X8})\r\n     SQLState: {4}",PDCSettings.TableName, ex.ErrorCode, ex.Errors[0].Message, ex.Errors[0].NativeError, ex.Errors[0].SQLState), null,false,true);
					// Closing the connection on a schema error makes the next test skip the
					// building of ODBC commands.
					ODBCcon.Close();
				}
				catch (Exception ex)
				{
					PDCLogger.Log("ODBC exception building SQL command", ex.Message, false, true);
					ODBCcon.Close();
				}
			}

			// ODBC also binds "?" markers by position, so each command below adds its parameters
			// in the order its text lists them.
			if (ODBCcon.State == ConnectionState.Open)
			{
				// Build the Log Insert Command
				ODBCInsertLOG.Parameters.Clear();
				ODBCInsertLOG.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("INSERT INTO {0} (",PDCSettings.TableName);
				ColumnText.Length = 0;
				ColumnText.Append(" VALUES (");
				//iterate through array list of table data field names
				foreach (string col in Enum.GetNames(typeof(LOGFields)))
				{
					//if field exists in table add to the insert statement
					if (theTable.Columns.Contains(col))										
					{
						CommandText.AppendFormat("[{0}],",col);									
						ColumnText.AppendFormat("?,",col);											
						// GetOdbcType maps the column's .NET type to an OdbcType, and MaxLength
						// gives the size.
						ODBCInsertLOG.Parameters.Add(string.Format("@{0}",col) ,GetOdbcType(theTable.Columns[col].DataType), theTable.Columns[col].MaxLength, col);
					}
				}			
				CommandText[CommandText.Length-1] = ')';	//replace trailing comma with closing bracket
				ColumnText[ColumnText.Length-1] = ')';		
				ODBCInsertLOG.CommandText = CommandText.ToString() + ColumnText.ToString();
				ODBCInsertLOG.Connection = ODBCcon;
				
				// Build the Log Update Command
				ODBCUpdateLOG.Parameters.Clear();
				ODBCUpdateLOG.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("UPDATE {0} SET ",PDCSettings.TableName);
				foreach (LOGFields col in LOGUpdateFields)
				{
					string colName = Enum.GetName(typeof(LOGFields),col);
					if (theTable.Columns.Contains(colName))
					{
						CommandText.AppendFormat("[{0}]=?,",colName);	//need the brackets for names with spaces or reserved words
						ODBCUpdateLOG.Parameters.Add(string.Format("@{0}",colName), this.GetOdbcType(theTable.Columns[colName].DataType), theTable.Columns[colName].MaxLength, colName);
					}
				}
				CommandText.Length--;
				CommandText.Append(" WHERE RecordNo=?");	//add the primary key field as an identifier
				// Added after the SET parameters because the WHERE "?" comes last in the text.
				ODBCUpdateLOG.Parameters.Add("@RecordNo", OdbcType.Int, -1, "RecordNo");
				ODBCUpdateLOG.CommandText = CommandText.ToString();
				ODBCUpdateLOG.Connection = ODBCcon;
				
				// Build the RTP Insert Command
				ODBCInsertRTP.Parameters.Clear();
				ODBCInsertRTP.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("INSERT INTO {0} (",PDCSettings.TableName);
				ColumnText.Length = 0;
				ColumnText.Append(" VALUES (");
				//iterate through array list of table data field names
				foreach (string col in Enum.GetNames(typeof(RTPFields)))
				{
					//if field exists in table add to the insert statement
					if (theTable.Columns.Contains(col))										
					{
						CommandText.AppendFormat("[{0}],",col);									
						ColumnText.AppendFormat("?,",col);											
						ODBCInsertRTP.Parameters.Add(string.Format("@{0}",col) ,GetOdbcType(theTable.Columns[col].DataType), theTable.Columns[col].MaxLength, col);
					}
				}			
				CommandText[CommandText.Length-1] = ')';	//replace trailing comma with closing bracket
				ColumnText[ColumnText.Length-1] = ')';		
				ODBCInsertRTP.CommandText = CommandText.ToString() + ColumnText.ToString();
				ODBCInsertRTP.Connection = ODBCcon;
				
				// Build the RTP Update Command
				ODBCUpdateRTP.Parameters.Clear();
				ODBCUpdateRTP.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("UPDATE {0} SET ",PDCSettings.TableName);
				foreach (RTPFields col in RTPUpdateFields)
				{
					string colName = Enum.GetName(typeof(RTPFields),col);
					if (theTable.Columns.Contains(colName))
					{
						CommandText.AppendFormat("[{0}]=?,",colName);	//need the brackets for names with spaces or reserved words
						ODBCUpdateRTP.Parameters.Add(string.Format("@{0}",colName), this.GetOdbcType(theTable.Columns[colName].DataType), theTable.Columns[colName].MaxLength, colName);
					}
				}
				CommandText.Length--;
				CommandText.Append(" WHERE RecordNo=?");	//add the primary key field as an identifier
				// The key parameter goes last, matching the final "?" in the WHERE clause.
				ODBCUpdateRTP.Parameters.Add("@RecordNo", OdbcType.Int, -1, "RecordNo");
				ODBCUpdateRTP.CommandText = CommandText.ToString();
				ODBCUpdateRTP.Connection = ODBCcon;
				
				// Build the Import Insert Command
				ODBCInsertImport.Parameters.Clear();
				ODBCInsertImport.CommandTimeout = CommandTimeout;
				CommandText.Length = 0;
				CommandText.AppendFormat("INSERT INTO {0} (",PDCSettings.TableName);
				ColumnText.Length = 0;
				ColumnText.Append(" VALUES (");
				//iterate through array list of table data field names
				foreach (string col in Enum.GetNames(typeof(ImportFields)))
				{
					//if field exists in table add to the insert statement
					if (theTable.Columns.Contains(col))										
					{
						CommandText.AppendFormat("[{0}],",col);									
						ColumnText.AppendFormat("?,",col);											
						ODBCInsertImport.Parameters.Add(string.Format("@{0}",col) ,GetOdbcType(theTable.Columns[col].DataType), theTable.Columns[col].MaxLength, col);
					}
				}			
				CommandText[CommandText.Length-1] = ')';	//replace trailing comma with closing bracket
				ColumnText[ColumnText.Length-1] = ')';		
				ODBCInsertImport.CommandText = CommandText.ToString() + ColumnText.ToString();
				ODBCInsertImport.Connection = ODBCcon;
			}
			#endregion
		}

		/// <summary>
		/// Maps a .NET column type to a SqlDbType through the DbType enum. The type's Name, such as
		/// "String" or "DateTime", is parsed into a DbType member by the enum's type converter.
		/// Setting DbType on a new SqlParameter makes the provider choose the matching SqlDbType,
		/// which is then returned. For example, typeof(DateTime) gives "DateTime", then
		/// DbType.DateTime, then SqlDbType.DateTime.
		/// </summary>
		private System.Data.SqlDbType GetSqlDbType(Type theType)
		{
			SqlParameter param = new SqlParameter();
			TypeConverter tc = TypeDescriptor.GetConverter(param.DbType);
			// Both branches convert theType.Name, so the CanConvertFrom test decides only whether
			// a failed conversion is caught. When it is caught, the parameter keeps the type it
			// was created with.
			if (tc.CanConvertFrom(theType)) param.DbType = (DbType) tc.ConvertFrom(theType.Name);
			else 
			{
				// A name that is not a DbType member, such as "Byte[]", throws inside the
				// conversion. The exception is swallowed, so the default provider type is
				// returned.
				try {param.DbType = (DbType) tc.ConvertFrom(theType.Name);} catch {}
			}
			return param.SqlDbType;
		}

		/// <summary>
		/// Same mapping as GetSqlDbType, using OleDbParameter so that the provider's OleDbType for
		/// the DbType is returned.
		/// </summary>
		private System.Data.OleDb.OleDbType GetOleDbType(Type theType)
		{
			OleDbParameter param = new OleDbParameter();
			TypeConverter tc = TypeDescriptor.GetConverter(param.DbType);
			if (tc.CanConvertFrom(theType)) param.DbType = (DbType) tc.ConvertFrom(theType.Name);
			else 
			{
				try {param.DbType = (DbType) tc.ConvertFrom(theType.Name);} catch {}
			}
			return param.OleDbType;
		}

		/// <summary>
		/// Same mapping again, using OdbcParameter to get the OdbcType.
		/// </summary>
		private System.Data.Odbc.OdbcType GetOdbcType(Type theType)
		{
			OdbcParameter param = new OdbcParameter();
			TypeConverter tc = TypeDescriptor.GetConverter(param.DbType);
			if (tc.CanConvertFrom(theType)) param.DbType = (DbType) tc.ConvertFrom(theType.Name);
			else 
			{
				try {param.DbType = (DbType) tc.ConvertFrom(theType.Name);} catch {}
			}
			return param.OdbcType;
		}

		/// <summary>
		/// Opens a connection to the Microsoft Access database
		/// </summary>
        public bool OpenOleDbDatabase(bool ShowMessageBox)
		{
			// An empty connection string, or no OLE DB connection object, means Access is not in
			// use. The method then returns false without trying to open it.
			if (OLEDBcon != null && OLEDBcon.ConnectionString != "")
			{
				try
				{
					OLEDBcon.Open();
					PDCLogger.Log(string.Format("Connected to Microsoft Access database {0}",PDCSettings.MSAccessDatabase));
					// True is returned only after Open succeeds; every failure falls through to
					// the final return false.
					return true;
				}
				catch (Exception ex)
				{
					// The connection is closed after a failed open, so its State is no longer Open
					// and the other methods skip Access.
					OLEDBcon.Close();
					string msg = string.Format("Error opening Microsoft Access database {0}\r\n{1}",PDCSettings.MSAccessDatabase,ex.Message);
					PDCLogger.Log(msg, true);
					if (ShowMessageBox) MessageBox.Show(msg, "Database Open Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// The same message goes to the log, to an optional dialog and to email. The
					// dialog is shown only when the caller asks, so non-interactive callers can
					// pass false.
					EMail(msg);
				}
			}
			return false;
		}
        /// <summary>
        /// Opens a connection to the SQL Server database
        /// </summary>
        public bool OpenSQLServerDatabase(bool ShowMessageBox)
		{
			// SQLcon is not tested for null here, unlike the OLE DB connection.
			if (SQLcon.ConnectionString != "")
			{
				try
				{
					SQLcon.Open();
					PDCLogger.Log(string.Format("Connected to SQL Server database {0} on host {1}",PDCSettings.SQLDatabase,PDCSettings.SQLServer));
					return true;
				}
				catch (Exception ex)
				{
					SQLcon.Close();
					string msg = string.Format("Error opening SQL Server connection to host {0}\r\n{1}",PDCSettings.SQLServer,ex.Message);
					string cn = SQLcon.ConnectionString;
					// The logged connection string is cut just after the password key, and
					// everything after it is replaced with asterisks. For example,
					// "Server=s;Password=x;Database=d" becomes "Server=s;Password=************".
					// Any settings that follow the password are also dropped from the log.
					int pwdIndex = cn.IndexOf("Password=", StringComparison.OrdinalIgnoreCase);
					int keyLength = 9;
					// keyLength is the length of the key that was found: 9 for "Password=" and 4
					// for "Pwd=". The cut then keeps the key itself. Both searches ignore case.
					if (pwdIndex < 0) { pwdIndex = cn.IndexOf("Pwd=", StringComparison.OrdinalIgnoreCase); keyLength = 4; }
					if (pwdIndex >= 0)
					{
						cn = cn.Substring(0,pwdIndex+keyLength) + "************";
					}
					// The full exception text goes into the log's detail, while only the shorter
					// message is shown in the dialog.
					PDCLogger.Log(msg + "\r\nConnectionString '" + cn + "'",ex.ToString(),false,true);
					if (ShowMessageBox) MessageBox.Show(msg, "Database Open Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// The email includes the masked connection string and the full exception,
					// unlike the dialog.
					EMail(msg + "\r\nConnectionString '" + cn + "'\r\n" + ex.ToString());
				}
			}
			return false;
		}
        /// <summary>
        /// Opens a connection to the ODBC data source
        /// </summary>
        public bool OpenODBCDatabase(bool ShowMessageBox)
		{
			// An empty connection string means ODBC is not configured.
			if (ODBCcon.ConnectionString != "")
			{
				try
				{
					// Returns true only when the data source opens; any exception is handled
					// below, and the method returns false.
					ODBCcon.Open();
					PDCLogger.Log(string.Format("Connected to ODBC data source {0}",PDCSettings.ODBCDSN));
					return true;
				}
				catch (Exception ex)
				{
					// Closing after a failed open makes ODBCcon.State something other than Open,
					// so the other methods skip ODBC.
					ODBCcon.Close();
					string msg = string.Format("Error opening ODBC data source {0}\r\n{1}",PDCSettings.ODBCDSN,ex.Message);
					PDCLogger.Log(msg, true);
					if (ShowMessageBox) MessageBox.Show(msg, "Database Open Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					EMail(msg);
				}
			}
			return false;
		}
		#endregion
    }
}
