using System;
using System.Text;
using System.Collections;
using RG.Basics;
using System.Data.SqlClient;
using MySql.Data.Common;
using MySql.Data.MySqlClient;
using System.Data;


namespace RG.SQL
{
    /*---------------------- class RsltSQL -------------------
     * -------------------------------------------------------- */
    /// <summary>
    /// SQL connections will return this instance.
    /// </summary>
	public class RsltSQL:Rslt
	{
        /// <summary>
        /// Error code from SQL engine or .NET object (Exception).
        /// </summary>
        public int m_ErrCode=0;

        /// <summary>
        /// MySQLClient Exception cannot 'read' Exception.ErrorCode. In the
        /// MySQL instance (Dbg) it has not yield Errors-Array.
        /// </summary>
        public int m_Number=0;

        /// <summary>
        /// Init Code and Number.
        /// </summary>
        public RsltSQL()
        {
            // Both codes start at 0, which insertIsDbl and recycle read as "no server error".
            m_ErrCode = 0;
            m_Number = 0;
        }


        /// <summary>
        /// Init with p_IsOK and ..
        /// </summary>
        public RsltSQL(bool p_IsOK) : base(p_IsOK)
        {
            m_ErrCode = 0;
            m_Number = 0;
        }


        /// <summary>
        /// Hides, rather than overrides, the base method. It adds the MySQL codes: ErrorCode goes
        /// to m_ErrCode and the server error Number to m_Number, which insertIsDbl and recycle
        /// test.
        /// </summary>
        public void setRsltByExcp(MySql.Data.MySqlClient.MySqlException p_Excp)
        {
            base.setRsltByExcp(p_Excp);
            this.addRsltAddInfo("Error Code: " + p_Excp.ErrorCode);
            this.addRsltAddInfo("Number: " + p_Excp.Number);
            m_ErrCode = p_Excp.ErrorCode;
            m_Number = p_Excp.Number;
        }
	}


    /*---------------------- class RGMySQL -------------------
     * -------------------------------------------------------- */
    /// <summary>
    /// Wrapper of MySQL Connector, which works only in very basic mode (executing given
    /// query, returns the number of touched rows). RGSQL downwards is able resolving
    /// MySqlExceptions returned.
    /// </summary>
    public class RGMySQL : RsltSQL
    {
        /// <summary>
        /// MySQLConnect object, instance of MySqlConnection connecting to server.
        /// </summary>
        private MySql.Data.MySqlClient.MySqlConnection m_MyConn;

        /// <summary>
        /// Kept for recycle, which rebuilds the connection from it.
        /// </summary>
        private string m_myConnectionString;


        /// <summary>
        /// This calls RGMySQL.execNoData2 directly. The methods are hidden, not overridden, so
        /// going through RGSQL2.commit2 still leaves m_LastQCmnd unchanged. The same holds for
        /// rollBack2, startTrans2 and testConnection.
        /// </summary>
        public RsltSQL commit2()
        {
            RsltSQL tQRes;
            string tQHeadStmt = "COMMIT";

            tQRes = execNoData2(ref tQHeadStmt);
            return tQRes;
        }



        /// <summary>
        /// It is used to concatenate individual values to behave strings at the end.
        /// </summary>
        /// <param name="p_Str">String to escape.</param>
        /// <returns>Escaped string</returns>
        /// <remarks>This function substitutes ampersands, double quotes, ticks
        /// and tildes by their html codes. Than it substitutes the back slashes
        /// by tildes.</remarks>
        public string escapeStr2(string p_Str)
        {
            // Change '&' first!
            string tStr = p_Str.Replace("&", "&#038;");
            // Exchange '"' by '&#034;' (HTML coding of ")
            tStr = tStr.Replace("\"", "&#034;");
            // Exchange ''' by '&#039;'
            tStr = tStr.Replace("'", "&#039;");
            // Literal tildes are encoded before back slashes become tildes. Otherwise a tilde and
            // an encoded back slash could not be told apart on reading. Example: a\b~' becomes
            // a~b&#126;&#039;.
            tStr = tStr.Replace("~", "&#126;");
            // Back slashes to become tildes
            tStr = tStr.Replace(@"\", "~");

            // Return escaped
            return tStr;
        }


        /// <summary>
        /// Executes 'SQL-Query' 
        /// <code>
        /// SHOW CHARACTER SET LIKE 'utf8';
        /// </code>
        /// to tests problems like character set.
        /// </summary>
        /// <returns>Server denies, if not set properly,
        /// since the client sets 'utf8'.</returns>
        public RsltSQL testConnection()
        {
            RsltSQL tQRes;
            // Run through ExecuteNonQuery, so the returned rows are not examined. The result only
            // tells whether the server accepted the statement.
            string tQHeadStmt = "SHOW CHARACTER SET LIKE 'utf8';";

            tQRes = execNoData2(ref tQHeadStmt);
            return tQRes;
        }




        /// <summary>
        /// Reverses escapeStr2 in the opposite order. Bare tildes are turned back into back slashes
        /// first; this is unambiguous because escapeStr2 already stored literal tildes as
        /// &amp;#126;. Example: "a~b&amp;#126;&amp;#039;" becomes "a\b&amp;#126;&amp;#039;", then
        /// "a\b~'".
        /// </summary>
        public string unescapeStr(string p_Str)
        {
            // Change ~ by \
            string tStr = p_Str.Replace('~', '\\');

            // Change escaped ~ &#126; by ~
            tStr = tStr.Replace("&#126;", "~");

            // Change escaped quot &#039; by '
            tStr = tStr.Replace("&#039;", "'");

            // Change escaped double quot &#034; by "
            tStr = tStr.Replace("&#034;", "\"");

            // Change ampersand, last!
            tStr = tStr.Replace("&#038;", "&");

            // Return unescaped
            return tStr;
        }


        public RsltSQL execNoData2(ref string p_Query)
        {
            RsltSQL tQRes = new RsltSQL(true);

            try
            {
                MySql.Data.MySqlClient.MySqlCommand tMyCmd;

                tMyCmd = new MySql.Data.MySqlClient.MySqlCommand(p_Query, m_MyConn);
                // On success a fresh OK result is returned. Only MySqlException is turned into an
                // error result; other exceptions reach the caller.
                tMyCmd.ExecuteNonQuery();
                return tQRes;
            }
            catch (MySql.Data.MySqlClient.MySqlException tSExcp1)
            {
                tQRes.setRsltByExcp(tSExcp1);
                tQRes.addRsltAddInfo("'RG.RGMySQL.RGMySQL.execNoData(..)' failed.");
                return tQRes;
            }
        }



        /// <summary>
        /// Löscht Zeilen, deren Spalte p_ColName den Wert p_Val hat; der Wert geht als Parameter.
        /// </summary>
        /// <param name="p_TableName">zu löschende Tabelle</param>
        /// <param name="p_ColName">Spalte der WHERE-Bedingung</param>
        /// <param name="p_Val">Wert der Spalte</param>
        public RsltSQL delete2(ref string p_TableName, string p_ColName, string p_Val)
        {
            RsltSQL tQRes = new RsltSQL(true);

            try
            {
                // Only the value is bound as a parameter. Table and column names are concatenated
                // as given.
                MySql.Data.MySqlClient.MySqlCommand tMyCmd = new MySql.Data.MySqlClient.MySqlCommand(
                    "DELETE FROM " + p_TableName + " WHERE " + p_ColName + " = @p_Val", m_MyConn);
                tMyCmd.Parameters.AddWithValue("@p_Val", p_Val);
                tMyCmd.ExecuteNonQuery();
            }
            catch (MySql.Data.MySqlClient.MySqlException tSExcp1)
            {
                tQRes.setRsltByExcp(tSExcp1);
                tQRes.addRsltAddInfo("'RG.SQL.RGSQL.delete(..)' failed.");
            }

            return tQRes;
        } // delete2



        public RsltTable execRead(ref string p_Query, ref string[] p_ColNames)
        {
            int tI1, tK1;
            int tColNum = p_ColNames.Length;
            MySql.Data.MySqlClient.MySqlCommand tMyCom;
            MySql.Data.MySqlClient.MySqlDataReader tReader;
            string tStr1;
            string[] tA1;
            RsltTable tQRes = new RsltTable(p_ColNames);

            tMyCom = new MySql.Data.MySqlClient.MySqlCommand(p_Query, m_MyConn);
            // This runs outside the try, and no exception is caught in this method. Any
            // MySqlException from the query or the reads reaches the caller. The reader is still
            // closed by the finally block.
            tReader = tMyCom.ExecuteReader();

            try
            {
                while (tReader.Read())
                {
                    // Read row
                    tK1 = tReader.FieldCount;
                    tA1 = new String[tColNum];

                    for (tI1 = 0; tI1 < tK1; tI1++)
                    {
                        // A database NULL is stored as "", so it reads the same as an empty
                        // string.
                        if (tReader.IsDBNull(tI1))
                        {
                            tA1[tI1] = "";
                        }
                        else
                        {
                            tStr1 = tReader.GetString(tI1);
                            // Read value
                            tA1[tI1] = this.unescapeStr(tStr1);
                        }
                    }

                    tQRes.Add(tA1);
                }
            }
            finally
            {
                tReader.Close();
            }
            tQRes.setOK();

            // If it arrived here, there were no (SQL exceptions)
            if (tQRes.notOK())
            {
                tQRes.addRsltAddInfo("'RG.RGMySQL.RGMySQL.execRead(..)' failed.");
            }

            return tQRes;
        }


        public RsltSQL readBlob(ref string p_Query,
                                   ref string p_BlobColName,
                                   ref string p_BlobSizeName,
                                   ref byte[] p_BlobData)
        {
            MySql.Data.MySqlClient.MySqlCommand tMyCom;
            MySql.Data.MySqlClient.MySqlDataReader tReader = null;
            int tBlobSize;
            RsltSQL tQRes = new RsltSQL(true);

            try
            {
                // Create a MySqlCommand object and specify the SQL statement to execute
                tMyCom = new MySql.Data.MySqlClient.MySqlCommand();
                // Specify a connection with the data source that is to be used by the MySqlCommand object.
                tMyCom.Connection = m_MyConn;
                // Specify the string of the SQL statement that is to be executed against the data source.
                tMyCom.CommandText = p_Query;

                // Create a MySqlDataReader object and a byte array object to hold the binary data that is read
                tReader = tMyCom.ExecuteReader();
                // With no rows the result is marked isEmpty and p_BlobData is left as passed in.
                // Otherwise only the first row is read.
                if (!tReader.HasRows)
                    tQRes.setRsltStat(RsltStatVal.isEmpty);
                else
                {
                    tReader.Read();

                    // Query the size of the BLOB and create a byte array object to hold the binary data from the BLOB
                    // in the data source.
                    tBlobSize = tReader.GetInt32(tReader.GetOrdinal(p_BlobSizeName));
                    p_BlobData = new byte[tBlobSize];


                    // Send the binary data of the BLOB column in the data source to the byte array.
                    tReader.GetBytes(tReader.GetOrdinal(p_BlobColName), 0, p_BlobData, 0, tBlobSize);
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException tSExcp1)
            {
                tQRes.setRsltByExcp(tSExcp1);
            }
            finally
            {
                // Close the reader.
                if (tReader != null) tReader.Close();
            }

            // Return function value
            return tQRes;
        }



        public RsltSQL rollBack2()
        {
            RsltSQL tQRes;
            string tQHeadStmt = "ROLLBACK";

            tQRes = execNoData2(ref tQHeadStmt);
            return tQRes;
        }



        public RsltSQL startTrans2()
        {
            RsltSQL tQRes;
            string tQHeadStmt = "START TRANSACTION";

            tQRes = execNoData2(ref tQHeadStmt);
            return tQRes;
        }




        public bool insertIsDbl(RsltSQL p_Res)
        {
            bool tIsDbl = false;
            // 1062 is the MySQL server's duplicate-entry error number. This relies on m_Number
            // being filled by setRsltByExcp, and it is 0 on success.
            if (1062 == p_Res.m_Number) tIsDbl = true;
            return tIsDbl;
        }



        /// <summary>
        /// Writes a BLOB into a table. The table must feature a blob data type for,
        /// althoug its name will be given as parameter, since it is not known by class QuerySet.
        /// </summary>
        public RsltSQL writeBlob(QuerySet p_Qset,
                                    ref string p_BlobColName,
                                    ref string p_SizeColName,
                                    byte[] p_BlobData)
        {
            RsltSQL tQRes = new RsltSQL(true);
            int tRowsAffected, tI1, tRowNum, tBlobSize;
            string tQry = "";
            MySql.Data.MySqlClient.MySqlCommand tMyCom;
            string tParamName;
            string tParamVal;

            try
            {
                tMyCom = new MySql.Data.MySqlClient.MySqlCommand();
                tBlobSize = p_BlobData.Length;

                // Concatenate Query
                tQry = "INSERT INTO " + p_Qset.m_TableName + " SET ";
                tRowNum = p_Qset.getRowNum();

                // Concatenate Columns
                for (tI1 = 0; tI1 < tRowNum; tI1++)
                {
                    if (tI1 > 0) tQry += ", ";
                    tQry += p_Qset.getQColName(tI1);
                    tQry = tQry + "=?v" + p_Qset.getQColName(tI1);
                }

                // After the loop tI1 equals tRowNum. The comma is added only if at least one
                // ordinary column precedes the size column.
                if (tI1 > 0) tQry += ", ";
                tQry += p_SizeColName;
                tQry = tQry + "=?v" + p_SizeColName;

                tQry = tQry + ", " + p_BlobColName;
                tQry = tQry + "=?v" + p_BlobColName;

                // Add tailing string
                tQry += ";";

                // Set connection and query
                tMyCom.Connection = m_MyConn;
                tMyCom.CommandText = tQry;

                // Add parameters
                for (tI1 = 0; tI1 < tRowNum; tI1++)
                {
                    // Parameter names are "?v" plus the column name, so every column name must be
                    // distinct and usable inside a parameter name.
                    tParamName = "?v" + p_Qset.getQColName(tI1);
                    // Values are escaped even though they are passed as parameters. This keeps
                    // them in the same stored form that execRead unescapes.
                    tParamVal = escapeStr2(p_Qset.getQColVal(tI1));
                    tMyCom.Parameters.AddWithValue(tParamName, tParamVal);
                }

                tParamName = "?v" + p_SizeColName;
                // The size column always receives p_BlobData.Length. readBlob later uses it to
                // size its buffer.
                tMyCom.Parameters.AddWithValue(tParamName, tBlobSize);
                tParamName = "?v" + p_BlobColName;
                tMyCom.Parameters.AddWithValue(tParamName, p_BlobData);

                // Execute
                tRowsAffected = tMyCom.ExecuteNonQuery();
                tQRes.addRsltAddInfo("RC from ExecuteNonQuery: " +
                                  tRowsAffected);
            }
            catch (MySql.Data.MySqlClient.MySqlException tSExcp1)
            {
                tQRes.setRsltByExcp(tSExcp1);
            }

            // True, if notOK
            if (tQRes.notOK())
            {
                // The full statement is added only on failure. It contains parameter names, not
                // values.
                tQRes.addRsltAddInfo("Query: " + tQry);
                tQRes.addRsltAddInfo("'RG.RGMySQL.RGMySQL.writeBlob(..)' failed.");
            }

            // Return function value
            return tQRes;
        }



        /// <summary>
        /// In some cases it has turned out necessary to re-establish the connection to database.
        /// </summary>
        public RsltSQL recycle()
        {
            RsltSQL tQRes = new RsltSQL(true);

            // The old connection is released before a new one is built from the stored connection
            // string.
            close();

            try
            {
                m_MyConn = new MySql.Data.MySqlClient.MySqlConnection(m_myConnectionString);
                m_MyConn.Open();
            }
            catch (MySql.Data.MySqlClient.MySqlException tSExcp1)
            {
                tQRes.setRsltByExcp(tSExcp1);
                string tErrTxt = "";

                switch (tQRes.m_Number)
                {
                    // Number 0 is treated as "server not reachable" and 1045 as bad credentials.
                    // For any other number an empty info line is added.
                    case 0:
                        tErrTxt = "Cannot connect to server.";
                        break;
                    case 1045:
                        tErrTxt = "Invalid username/password specified.";
                        break;
                }
                tQRes.addRsltAddInfo(tErrTxt);
            }

            return tQRes;
        }


        public RGMySQL(string p_ServerName, string p_DBName, string p_User, string p_PW)
        {
            // The connection string is kept in m_myConnectionString so recycle can reopen with the
            // same settings.
            m_myConnectionString = "server=" + p_ServerName + ";uid=" + p_User
                + ";pwd=" + p_PW + ";database=" + p_DBName + ";";

            try
            {
                m_MyConn = new MySql.Data.MySqlClient.MySqlConnection(m_myConnectionString);
                m_MyConn.Open();
                // Success is set only after Open returns. On failure the error is stored on this
                // object itself. Callers must check notOK after construction.
                this.m_ResStat = RsltStatVal.isOK;
            }
            catch (MySql.Data.MySqlClient.MySqlException tSExcp1)
            {
                this.setRsltByExcp(tSExcp1);
                string tCnnStr;

                tCnnStr = "Connect failed to " + p_ServerName 
                    + " for " + p_DBName + "  has failed.";

                switch (this.m_Number)
                {
                    case 0:
                        tCnnStr += " Reason: Cannot connect to server.";
                        break;
                    case 1045:
                        tCnnStr += " Reason: Invalid username/password specified.";
                        break;
                }
                this.addRsltAddInfo(tCnnStr);
            }
        }



        public RsltSQL close()
        {
            RsltSQL tQRes = new RsltSQL(true);

            try
            {
                // Only MySqlException is caught. Other exceptions from Dispose or Close reach the
                // caller.
                m_MyConn.Dispose(); // Cheap but works!
                m_MyConn.Close();
            }
            catch (MySql.Data.MySqlClient.MySqlException tSExcp1)
            {
                tQRes.setRsltByExcp(tSExcp1);
            }
            return tQRes;
        }
	}



    /*-------------------- class RGSQL2 -------------------
      -------------------------------------------------------
      Basic database functions and initialisation for all
      database operations
      ------------------------------------------------------ */
    ///<summary>
    ///Stellt allgemeine SQL verbindungs- Komponenten bereit, die über
    ///Table definierte SQL Abfragen herstellen.
    ///</summary>
    public class RGSQL2:RGMySQL
    {

        /// <summary>
        /// Last failed (Statement) command before 'ConnectionError' is raised.
        /// </summary>
        public string m_LastQCmnd;


        ///<summary>
        ///Macht eine alte SQLverbindung überflüssig und eine neue ist
        ///noch nicht aufgebaut.
        ///</summary>
        public void close()
        {
            // Hides RGMySQL.close. A call through an RGMySQL reference reaches the base version
            // directly.
            base.close();
        } // close()


        public RsltSQL commit2()
        {
            RsltSQL tQRes = base.commit2();

            if (tQRes.notOK())
            {
                tQRes.addRsltAddInfo("'RG.SQL.RGSQL.commit(..)' failed.");
            }

            return tQRes;
        }


        /// <summary>
        /// Löscht Zeilen
        /// </summary>
        /// <param name="p_TableName">zu löschende Tabelle</param>
        /// <param name="p_WhereStmt">    WHERE-Anhang "column='muell'"</param>
        public RsltSQL delete2(ref string p_TableName, ref string p_WhereStmt)
        {
            RsltSQL tQRes;

            // SQL-Abfrage zusammenbauen
            string tQHeadStmt = "DELETE FROM " + p_TableName +
                                      " WHERE " + p_WhereStmt;

            // das jetzt von execNoData2 kommt:
            tQRes = execNoData2(ref tQHeadStmt);

            if (tQRes.notOK())
            {
                tQRes.addRsltAddInfo("'RG.SQL.RGSQL.delete(..)' failed.");
            }

            return tQRes;
        } // delete2








        /// <summary>
        /// Führt die übergebene Abfrage OHNE DATENRÜCKGABE aus.
        /// LastQCmnd wird belegt
        /// </summary>
        /// <param name="p_Query">Eine vollstaendige SQL-Anweisung</param>
        protected RsltSQL execNoData2(ref string p_Query)
        {
            // Stored before execution, so after a failure it still holds the statement that
            // failed. Only calls made through RGSQL2's own methods set it.
            this.m_LastQCmnd = p_Query;

            // Hides the public base method with a protected one. Callers holding an RGMySQL
            // reference still reach the base version, without the extra info.
            RsltSQL tQRes = base.execNoData2(ref p_Query);

            if (tQRes.notOK())
            {
                tQRes.addRsltAddInfo("'RG.SQL.RGSQL.execNoData(..)' failed.");
            }

            return tQRes;
        }



        /// <summary>
        /// Führt die übergebene Abfrage MIT DATENRÜCKGABE aus.
        /// Das Ergebnis wird als mehrdimensionales string-ARray zurückgegeben.
        /// f. 2d: Die Daten geben die Zeilen wieder. f. 1d: Die Spaltennamen.
        /// </summary>
        /// <param name="p_Query">Eine vollstaendige SQL-Anweisung</param>
        protected RsltTable execRead(ref string p_Query, ref string[] p_ColNames)
        {
            this.m_LastQCmnd = p_Query;
            RsltTable tTable = base.execRead(ref p_Query, ref p_ColNames);

            if (tTable.notOK())
            {
                tTable.addRsltAddInfo("'RG.SQL.RGSQL.execRead(..)' failed.");
            }

            return tTable;
        }



        /// <summary>
        /// Liest eine freie Spaltenauswahl. Diese muss im Array 
        /// p_ColNames angegeben sein. p_TailStmnt 
        /// ist der übliche Anhang (mit WHERE, GROUP BY, etc.) Diese Version 
        /// fügt zwischen ColNames automatisch ', ' ein.
        /// </summary>
        public RsltTable freeSelect(ref string p_HeadStmnt, 
                                        ref string[] p_ColNames, ref string p_TailStmnt)
        {
            int tI1, tK1;
            RsltTable tTable;

            // p_HeadStmnt is expected to end with a space and p_TailStmnt to start with one.
            // Example: "SELECT ", {"a","b"}, " FROM t" gives "SELECT a, b FROM t".
            string tStatement = p_HeadStmnt;

            tK1 = p_ColNames.Length;

            for (tI1 = 0; tI1 < tK1; tI1++)
            {
                if (0 < tI1) tStatement += ", ";
                tStatement += p_ColNames[tI1];
            }

            tStatement += p_TailStmnt;
            // p_ColNames also names the result columns, so its order is the order of values in
            // each row.
            tTable = this.execRead(ref tStatement, ref p_ColNames);

            if (tTable.notOK())
            {
                tTable.addRsltAddInfo("'RG.SQL.RGSQL.freeSelect(..)' failed.");
            }

            return tTable;
        } // freeSelect




        
        /// <summary>
        /// Gibt die Eintraege ohne Spaltennamen zurück.
        /// </summary>
        public SetList getKeys(ref string p_KeyColName, ref string p_TailStmnt)
        {
            SetList tArray;
            string[] tKA = new string[1];
            tKA[0] = p_KeyColName;

            // p_TailStmnt must start with " FROM ...". The cast throws InvalidCastException if
            // execRead does not return a SetList.
            string tStatement = "SELECT ";
            tStatement += p_KeyColName;
            tStatement += p_TailStmnt;

            // KeyColumn does not have a name for return RsltTable
            tArray = (SetList)this.execRead(ref tStatement, 
                                              ref tKA);

            if (tArray.notOK())
            {
                tArray.addRsltAddInfo("'RG.SQL.RGSQL.getKeys(..)' failed.");
            }

            return tArray;
        }



        /// <summary>
        /// Fügt Spalten und deren Werte in eine Tabelle ein
        /// </summary>
        /// <param name="p_Qset">Tabellenname, Spalten und Werte</param>
        public RsltSQL insert2(QuerySet p_Qset)
        {
            RsltSQL tQRes;
            int tI1, tRowNum;
            string tValsStr = "";
            // Format query: "INSERT INTO table_name (col1,col2,...) VALUES(value1,value2,...)"
            string tQHeadStmt = "INSERT INTO " + p_Qset.m_TableName + " (";

            // Query column specification
            tRowNum = p_Qset.getRowNum();

            for (tI1 = 0; tI1 < tRowNum; tI1++)
            {
                if (tI1 > 0) tValsStr += ", ";
                tValsStr += p_Qset.getQColName(tI1);
            }

            // Terminate and start new query
            tQHeadStmt = tQHeadStmt + tValsStr + ") VALUES ( ";

            
            for (tI1 = 0; tI1 < tRowNum; tI1++)
            {
                if (tI1 > 0) tQHeadStmt += ", ";
                // Every value is quoted as a string literal. escapeStr2 turns ' into &#039;, so a
                // value cannot end the quote. Example: O'Hara is sent as 'O&#039;Hara'. A null
                // value throws NullReferenceException in escapeStr2.
                tQHeadStmt = tQHeadStmt + "'" 
                    + this.escapeStr2(p_Qset.getQColVal(tI1)) + "'";
            }

            tQHeadStmt += " )";
            tQRes = execNoData2(ref tQHeadStmt);
            
            if (tQRes.notOK())
            {
                tQRes.addRsltAddInfo("'RG.SQL.RGSQL.insert(..)' failed.");
            }
            return tQRes;
        }



        /// <summary>
        /// Test return value of a function call, insert i.p.
        /// </summary>
        public bool insertIsDbl(RsltSQL p_Res)
        {
            bool tIsDbl = base.insertIsDbl(p_Res);
            return tIsDbl;
        }


        /// <summary>
        /// Fügt ein; bei doppeltem Eintrag wird stattdessen geändert.
        /// </summary>
        /// <param name="p_Qset">Tabellenname, Spalten und Werte</param>
        public RsltSQL insertUpdate2(ref QuerySet p_Qset)
        {
            RsltSQL tQRes;

            // The insert is tried first and an update is made only on a duplicate-key failure. In
            // that case the insert's error info is dropped and the update's result is returned.
            // Any other insert failure is returned unchanged.
            tQRes = insert2(p_Qset);

            if (this.insertIsDbl(tQRes))
            {
                tQRes = update2(ref p_Qset);
            }

            if (tQRes.notOK())
            {
                tQRes.addRsltAddInfo("'RG.SQL.RGSQL.insertUpdate(..)' failed.");
            }
            return tQRes;
        }





        public RsltSQL readBlob(ref string p_Query,
                                    string p_BlobColName,
                                    string p_BlobSizeName,
                                    ref byte[] p_BlobData)
        {
            RsltSQL tQRes;
            tQRes = base.readBlob(ref p_Query, ref p_BlobColName, 
                                        ref p_BlobSizeName, ref p_BlobData);
            return tQRes;
        }


        /// <summary>
        /// Re-establishes the connection to database.
        /// </summary>
        public new RsltSQL recycle()
        {
            return base.recycle();
        }


        public RsltSQL rollBack2()
        {
            RsltSQL tQRes = base.rollBack2();

            /* Special error handling */
            if (tQRes.notOK())
            {
                tQRes.addRsltAddInfo("'RG.SQL.RGSQL.rollBack(..)' failed.");
            }

            return tQRes;
        } // rollBack2


        /// <summary>
        /// Liest eine freie Spaltenauswahl. Diese muss aber im ArrayLst p_ColNames 
        /// gweoehnlicher String sein.
        /// </summary>
        public RsltTable select(ref string p_TableName, 
                                    ref string[] p_ColNames, ref string p_Appx)
        {
            RsltTable tArr;
            string tStmnt1 = "SELECT ";
            // p_Appx follows after a space and may be empty, e.g. "WHERE x='1' ORDER BY y".
            string tStmnt2 = " FROM " + p_TableName + " " + p_Appx;

            tArr = freeSelect(ref tStmnt1, ref p_ColNames, ref tStmnt2);

            if (tArr.notOK())
            {
                tArr.addRsltAddInfo("'RG.SQL.RGSQL.select(..)' failed.");
            }

            return tArr;
        } // select



        /// <summary>
        /// Liest eine freie Spaltenauswahl. Diese muss aber im ArrayLst 
        /// p_ColNames gweoehnlicher String sein.
        /// </summary>
        public RsltTable selectDnt(ref string p_TableName,
                                    ref string[] p_ColNames, ref string p_Appx)
        {
            RsltTable tArr;
            string tStmnt1 = "SELECT DISTINCT ";
            string tStmnt2 = " FROM " + p_TableName + " " + p_Appx;

            tArr = freeSelect(ref tStmnt1, ref p_ColNames, ref tStmnt2);

            if (tArr.notOK())
            {
                tArr.addRsltAddInfo("'RG.SQL.RGSQL.select(..)' failed.");
            }

            return tArr;
        } // selectDnt




        /// <summary>
        /// Startet eine neue Transaktion
        /// </summary>
        public RsltSQL startTrans2()
        {
            RsltSQL tQRes = base.startTrans2();

            if (tQRes.notOK())
            {
                tQRes.addRsltAddInfo("'RG.SQL.RGSQL.startTrans(..)' failed.");
            }

            return tQRes;
        } // startTrans2


        public RsltSQL testConnection()
        {
            return base.testConnection();
        }


        /// <summary>
        /// Ändert Spalten und deren Werte in einer Tabelle
        /// </summary>
        /// <param name="p_Qset">Tabellenname, Spalten und Werte; Schlüsselspalten bilden die WHERE-Bedingung</param>
        public RsltSQL update2(ref QuerySet p_Qset)
        {
            int tI1, tRowNum, tAssigns;
            RsltSQL tQRes;
            // Format query: "UPDATE table_name SET col1='value1',... WHERE key1='value'"

            // Query name of table
            string tStatement = "UPDATE " + p_Qset.m_TableName + " SET ";

            // Query column specification
            tAssigns = 0;
            tRowNum = p_Qset.getRowNum();

            // Non-key columns form the SET list and key columns form the WHERE list, joined with
            // AND. Example: key id=7 and column name=x give "UPDATE t SET name= 'x' WHERE id=
            // '7'". With no non-key columns, or no key columns, the statement is malformed and the
            // server returns an error.
            for (tI1 = 0; tI1 < tRowNum; tI1++)
            {
                // Unless a key is involved in the search term, concatenate string also with the 'SET' clause
                if (!p_Qset.isKey(tI1))
                {
                    if (tAssigns > 0) tStatement += ", ";
                    tStatement += p_Qset.getQColName(tI1);
                    tStatement = tStatement + "= '" + escapeStr2(p_Qset.getQColVal(tI1)) + "'";
                    tAssigns++;
                }

            }

            tStatement += " WHERE ";

            // Query column specification
            tAssigns = 0;

            for (tI1 = 0; tI1 < tRowNum; tI1++)
            {
                // Key columns are concatenated with the 'WHERE' clause
                if (p_Qset.isKey(tI1))
                {
                    if (tAssigns > 0) tStatement += " AND ";
                    tStatement += p_Qset.getQColName(tI1);
                    tStatement = tStatement + "= '" +
                                  escapeStr2(p_Qset.getQColVal(tI1)) + "'";
                    tAssigns++;
                }
            }

            tQRes = execNoData2(ref tStatement);

            if (tQRes.notOK())
            {
                tQRes.addRsltAddInfo("'RG.SQL.RGSQL.update(..)' failed.");
            }

            return tQRes;
        }


        public RsltSQL writeBlob(QuerySet p_Qset,
                                    string p_BlobColName,
                                    string p_SizeColName,
                                    byte[] p_BlobData)
        {
            // Only forwards; no extra error info is added here. writeBlob in the base already
            // appends the query on failure.
            RsltSQL tQRes = base.writeBlob(p_Qset, ref p_BlobColName, ref p_SizeColName, p_BlobData);
            return tQRes;
        }



        /*-------------------- Constructor RGSQL2 -------
          -----------------------------------------------
          Opens the connection through the base class
          ------------------------------------------------ */
        ///<summary>
        /// Contructor
        ///</summary>
        public RGSQL2(string p_ServerName, string p_DBName, string p_User, string p_PW)
            : base (p_ServerName, p_DBName, p_User, p_PW)
        {
            
            // The base constructor has already tried to open the connection. Only the failure case
            // gets extra info.
            if (notOK())
            {
                this.addRsltAddInfo("'RG.SQL.RGSQL.RGSQL(..)' failed.");
            }

        } // Constructor
    } // auto-class RGSQL2


    /*-------------------- class QuerySet -------------------
      -------------------------------------------------------
      Column names and values of a single query
      ------------------------------------------------------ */
    ///<summary>
    /// DB-Zeile ist ein 2-dim-Array, mit der 
    /// Kombination SpaltenName QuerySet.add als
    /// ZeilenNameWert.         
    ///</summary>
    public class QuerySet:Rslt2DArray
    {
        /// <summary>
        /// Name
        /// </summary>
        public string m_TableName;

        /// <summary>
        /// Keys = T.
        /// </summary>
        protected bool[] m_isKey;


        /// <summary>
        /// Gets name of col of value given by index i first
        /// col = 0...
        /// </summary>
        /// <param name="i">Index of h-point</param>
        public string getQColName(int i)
        {
            string tStrRtrn;
            // Cells are addressed by row 0 and column i. getQColVal reads the same index i from
            // row 1.
            tStrRtrn = (string)base.getCell(0, i);
            return tStrRtrn;
        }



        public string getQColVal(int i)
        {
            string tStrRtrn;
            tStrRtrn = (string)this.getCell(1, i);
            return tStrRtrn;
        }




        /// <summary>
        /// Is KEy = T
        /// </summary>
        public bool isKey(int i)
        {
            bool tIKey;
            // i must be below the capacity given to the constructor.
            tIKey = this.m_isKey[i];
            return tIKey;
        }




        /// <summary>
        /// addKeyCol adds a Column that is KEY-COLUMN of the underlying db-Table
        /// </summary>
        public void addKeyCol(string p_Name, string p_Val)
        {
            int tI2;
            string[] tStrArr;
            tStrArr = new string[2];
            tStrArr[0] = p_Name;
            tStrArr[1] = p_Val;
            // Count is read before Add, so tI2 is the index of the new entry. If more than p_QCols
            // columns are added, the entry is already added when m_isKey throws
            // IndexOutOfRangeException.
            tI2 = this.Count;
            this.Add(tStrArr);
            this.m_isKey[tI2] = true;
        }




        /// <summary>
        /// addQCol adds a normale Column to the QuerySet to be transported to SQL method
        /// </summary>
        public void addQCol(string p_Name, string p_Val)
        {
            int tI2;
            string[] tStrArr;
            tStrArr = new string[2];
            tStrArr[0] = p_Name;
            tStrArr[1] = p_Val;
            tI2 = this.Count;
            this.Add(tStrArr);
            this.m_isKey[tI2] = false;
        }








        public QuerySet(int p_QCols)
            : base(2, p_QCols)
        {
            // One key flag per column. The capacity given here bounds how many addKeyCol/addQCol
            // calls can succeed and which indexes isKey accepts.
            m_isKey = new bool[p_QCols];
        }
    } // auto-class QuerySet



    /* ---------------------- auto-class MSSQL ----------------------
       --------------------------------------------------------------
       Implements core stuff to use vb.net SQL queries
       and handle all that naturally belonging issues
       ------------------------------------------------------------ */
    /// <summary>
    /// Wrapper for SqlConnect object. SQLConnect object is initialized by 'DBName' te constructor.
    /// The object would become usefull, having been passed it properly.
    /// </summary>
    public class MSSQL : Rslt
    {
        /// <summary>
        /// Connection instance (SqlClient)
        /// </summary>
        private System.Data.SqlClient.SqlConnection m_SQLConnect;

        /// <summary>
        /// SQL errors
        /// </summary>
        private int m_ErrNum;

        /// <summary>
        /// SQL errors
        /// </summary>
        private int m_ErrState;


        /// <summary>
        /// Empties Rslt props
        /// </summary>
        public new void resetRslt()
        {
            // Hides Rslt.resetRslt and also clears the SQL error fields that lastInsertDbl reads.
            m_ErrNum = 0;
            m_ErrState = 0;
            base.resetRslt();
        }


        public void close()
        {
            // Release resources
            m_SQLConnect.Close();
        }


        public void commit()
        {
            string tQHeadStmt = "COMMIT";
            execNoData(ref tQHeadStmt);
        }




        /// <summary>
        /// Executes the query without returning any results
        /// </summary>
        protected void execNoData(ref string p_Query)
        {
            try
            {
                SqlCommand tSqlCmnd;
                tSqlCmnd = new SqlCommand(p_Query, m_SQLConnect);
                tSqlCmnd.ExecuteNonQuery();
                // Status and error info live on this MSSQL object, not in a returned result.
                // Callers check this object after each call.
                this.setOK();
            }
            catch (SqlException tSExcp1)
            {
                handleExcp(ref tSExcp1, p_Query);
                this.addRsltAddInfo("'RG.MSSQL.MSSQL.execNoData(..)' failed.");
            }
            catch (Exception tExcp1)
            {
                handleExcp(ref tExcp1);
                this.addRsltAddInfo("'RG.MSSQL.MSSQL.execNoData(..)' failed.");
            }
        } // execNoData





        /// <summary>
        /// Executes given query. 
        /// Result is written into an Array (ArrayList of strings Arrays)
        /// The returned bi-dim array exists of datasets with lines p_ColNames given
        /// named collumns.
        /// </summary>
        protected RsltTable execRead(ref string p_Query, ref string[] p_ColNames)
        {
            bool tHasData = false;
            // Equals p_ColNames.Length for the single-dimension array.
            int tColNum = p_ColNames.GetUpperBound(0) + 1;
            int tColIndx;
            RsltTable tQSetArrl = new RsltTable(tColNum, p_ColNames);
            // The result starts as isEmpty and becomes OK only when at least one row was read. On
            // an error it takes over this object's error status.
            tQSetArrl.setRsltStat(RsltStatVal.isEmpty);
            SqlDataReader tReader = null;

            try
            {
                SqlCommand tSqlCmnd;
                tSqlCmnd = new SqlCommand(p_Query, m_SQLConnect);
                tReader = tSqlCmnd.ExecuteReader();

                while (tReader.Read())
                {
                    // Read row
                    string[] tStrArr1 = new string[tColNum];
                    // Columns are read by position 0..tColNum-1. A query returning fewer columns
                    // throws, and that exception is recorded by the general catch.
                    for (tColIndx = 0; tColIndx < tColNum; tColIndx++)
                    {
                        tStrArr1[tColIndx] = tReader.IsDBNull(tColIndx) ? "" : Convert.ToString(tReader.GetValue(tColIndx));
                    }
                    tQSetArrl.Add(tStrArr1);
                    tHasData = true;
                }

                tReader.Close();
                if (tHasData)
                {
                    tQSetArrl.setOK();
                }
            }
            catch (SqlException tSExcp1)
            {
                handleExcp(ref tSExcp1, p_Query);
                this.addRsltAddInfo("'RG.MSSQL.MSSQL.execRead(..)' failed.");
                tQSetArrl.setRsltStat(this);
            }
            catch (Exception tExcp1)
            {
                handleExcp(ref tExcp1);
                this.addRsltAddInfo("'RG.MSSQL.MSSQL.execRead(..)' failed.");
                tQSetArrl.setRsltStat(this);
            }
            finally
            {
                if (tReader != null) tReader.Close();
            }

            return tQSetArrl;
        } // execRead


        /// <summary>
        /// Handle Exc
        /// </summary>
        private void handleExcp(ref Exception p_Excp)
        {
            this.setRsltByExcp(p_Excp);
        }


        /// <summary>
        /// Handle SQLExc
        /// </summary>
        private void handleExcp(ref SqlException p_Excp, string p_Query)
        {
            // Status is set here explicitly. The SqlException path does not go through
            // setRsltByExcp.
            this.m_ResStat = RsltStatVal.inError;

            // Store SQL-Excepton properties in 
            // class fields
            m_ErrNum = p_Excp.Number;
            m_ErrState = p_Excp.State;
            // Errors are added from last to first. Each entry records source, line, procedure and
            // message.
            for (int tI1 = p_Excp.Errors.Count - 1; tI1 > -1; tI1--)
            {
                string tWrk = "Source: " + p_Excp.Errors[tI1].Source +
                             "; Line: " + p_Excp.Errors[tI1].LineNumber +
                             "; Procedure: " + p_Excp.Errors[tI1].Procedure +
                             "; Message: " + p_Excp.Errors[tI1].Message;
                this.addRsltAddInfo(tWrk);
            }

            // Stack, message, type and the failed query are added after the individual errors.
            this.addRsltAddInfo("Stack: " + p_Excp.StackTrace);
            this.addRsltAddInfo("Message: '" + 
                p_Excp.Message + "'");
            this.addRsltAddInfo("SqlException '" +
                p_Excp.GetType().ToString() + "' occured at '" +
                p_Excp.TargetSite + "'");
            this.addRsltAddInfo("Query that failed: '" +
                p_Query + "'");
        }


        /// <summary>
        /// Test if last query revealed a double entry error
        /// </summary>
        public bool lastInsertDbl()
        {
            // prüft ob steller druch doppelteina
            // trag zur Fehler führet
            bool tDbl = false;
            // 2627 is the SQL Server unique-constraint violation number. m_ErrNum is cleared only
            // by resetRslt and the finalizer. After a later success this therefore still reports
            // the number from the last SqlException.
            if (2627 == m_ErrNum) tDbl = true;
            return tDbl;
        } // lastInsertDbl



        /// <summary>
        /// Rolls back, what a ..
        /// </summary>
        public void rollBack()
        {
            string tQHeadStmt = "ROLLBACK";
            execNoData(ref tQHeadStmt);
        }




        /// <summary>
        /// Starts transaction
        /// </summary>
        public void startTrans()
        {
            // T-SQL syntax. The MySQL classes use "START TRANSACTION" instead.
            string tQHeadStmt = "BEGIN TRAN";
            execNoData(ref tQHeadStmt);
        } // startTrans











        /// <summary>
        /// Construct
        /// </summary>
        public MSSQL(string p_DBName, string p_ServerName)
        {
            bool tIsOK;

            try
            {
                // An empty name records an error without connecting, so m_SQLConnect stays null. A
                // null name throws here, and the catch below records it.
                if (p_DBName.Length < 1)
                {
                    this.setInError("No Database to open specified.");
                }
                else
                {

                    // Initialize
                    this.m_SQLConnect = 
                            new System.Data.SqlClient.SqlConnection(
                          "Trusted_Connection=yes;"
                          + "Database=" + p_DBName + ";"
                          + "server=" + p_ServerName + ";");

                    m_SQLConnect.Open();
                    tIsOK = ConnectionState.Open == m_SQLConnect.State;

                    if (!tIsOK)
                    {
                        setInError("Unexpected state '" + m_SQLConnect.State +
                                       "' for database '" + p_ServerName + "." +
                                       p_DBName + "'.");
                    }
                    else
                    {
                        setOK();
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                this.handleExcp(ref ex);
                this.addRsltAddInfo("'RG.MSSQL.MSSQL.MSSQL(..)' failed.");
            }
        } // Sub New

        /// <summary>
        /// Destructor
        /// </summary>
        ~MSSQL()
        {
            // The connection is closed only if the constructor got far enough to create it.
            if (null != m_SQLConnect)
            {
                m_ErrNum = 0;
                m_ErrState = 0;
                m_SQLConnect.Close();
            }
        }
    } // auto-class MSSQL
	
	
}
