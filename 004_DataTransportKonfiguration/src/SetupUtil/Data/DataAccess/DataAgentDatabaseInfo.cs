using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SetupUtil.Data.Model;
using SetupUtil.DialogForm;
using SetupUtil.ServiceReferenceDataTransportService;

namespace SetupUtil.Data.DataAccess
{
    /// <summary>
    /// Reads and writes the system flags and the registered data sets of an installed database,
    /// through the objects of the minimal database package, with Windows authentication.
    /// </summary>
    public class DataAgentDatabaseInfo
    {
        private readonly string connectionString;

        public DataAgentDatabaseInfo(string server, string database)
        {
            connectionString = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = database, IntegratedSecurity = true }.ConnectionString;
        }

        /// <summary>
        /// Returns the flag's value. errorNumber is the procedure's return value, negative when the
        /// flag is missing or the call fails; errorString then says why.
        /// </summary>
        public string HentSystemFlag(string flag, out int errorNumber, out string errorString)
        {
            try
            {
                using (var connection = new SqlConnection(connectionString))
                using (var command = new SqlCommand("[System].[HentFlag]", connection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.AddWithValue("@Flag", flag);
                    var value = command.Parameters.Add("@FlagVarcharVaerdi", SqlDbType.NVarChar, -1);
                    value.Direction = ParameterDirection.Output;
                    var returnValue = command.Parameters.Add("@ReturnValue", SqlDbType.Int);
                    returnValue.Direction = ParameterDirection.ReturnValue;
                    connection.Open();
                    command.ExecuteNonQuery();

                    errorNumber = (int)returnValue.Value;
                    errorString = errorNumber < 0 ? "Flaget findes ikke: " + flag : string.Empty;
                    return value.Value as string ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("HentSystemFlag({0}) fejlede: {1}", flag, ex);
                errorNumber = -1;
                errorString = ex.Message;
                return string.Empty;
            }
        }

        public List<DataSaet> HentDatasaetListAsDataSaet()
        {
            var result = new List<DataSaet>();
            foreach (var info in HentDatasaetListAsDatabaseInfo())
            {
                result.Add(new DataSaet { KildeSystemTypeID = info.KildeSystemTypeID, SystemId = info.SystemID, Navn = info.Navn });
            }
            return result;
        }

        /// <summary>The registered data sets; empty when the database can't be read, which is logged.</summary>
        public List<DatasaetDatabaseInfo> HentDatasaetListAsDatabaseInfo()
        {
            var result = new List<DatasaetDatabaseInfo>();
            try
            {
                using (var connection = new SqlConnection(connectionString))
                using (var command = new SqlCommand("SELECT [DatabaseInfoID], [KildeSystemTypeID], [SystemID], [Navn] FROM [System].[DatabaseInfo] ORDER BY [KildeSystemTypeID], [SystemID];", connection))
                {
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Add(new DatasaetDatabaseInfo
                            {
                                DatabaseInfoID = reader.GetInt32(0),
                                KildeSystemTypeID = reader.GetInt32(1),
                                SystemID = reader.GetString(2),
                                Navn = reader.IsDBNull(3) ? null : reader.GetString(3)
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Datasæt kunne ikke læses fra [System].[DatabaseInfo]: {0}", ex);
            }
            return result;
        }

        public bool GemDatasaetListToDatabaseInfo(List<DatasaetVis> datasaetList)
        {
            return GemDatasaetListToDatabaseInfo(DatasaetDatabaseInfo.ConvertDataSaetToDatabaseInfoList(datasaetList ?? new List<DatasaetVis>()));
        }

        /// <summary>Registers the data sets not registered already; false when the database refuses.</summary>
        public bool GemDatasaetListToDatabaseInfo(List<DatasaetDatabaseInfo> datasaetList)
        {
            return ForHver(datasaetList,
                "IF NOT EXISTS (SELECT 1 FROM [System].[DatabaseInfo] WHERE [KildeSystemTypeID] = @KildeSystemTypeID AND [SystemID] = @SystemID) "
                + "INSERT INTO [System].[DatabaseInfo] ([KildeSystemTypeID], [SystemID], [Navn]) VALUES (@KildeSystemTypeID, @SystemID, @Navn);");
        }

        public bool SletDatasaetListFromDatabaseInfo(List<DatasaetDatabaseInfo> datasaetList)
        {
            return ForHver(datasaetList, "DELETE FROM [System].[DatabaseInfo] WHERE [KildeSystemTypeID] = @KildeSystemTypeID AND [SystemID] = @SystemID;");
        }

        /// <summary>Runs the statement once for each data set, in one transaction.</summary>
        private bool ForHver(List<DatasaetDatabaseInfo> datasaetList, string sql)
        {
            try
            {
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (var transaction = connection.BeginTransaction())
                    {
                        foreach (var datasaet in datasaetList)
                        {
                            using (var command = new SqlCommand(sql, connection, transaction))
                            {
                                command.Parameters.AddWithValue("@KildeSystemTypeID", datasaet.KildeSystemTypeID);
                                command.Parameters.AddWithValue("@SystemID", datasaet.SystemID);
                                command.Parameters.AddWithValue("@Navn", (object)datasaet.Navn ?? DBNull.Value);
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Datasæt kunne ikke gemmes i [System].[DatabaseInfo]: {0}", ex);
                return false;
            }
        }
    }
}
