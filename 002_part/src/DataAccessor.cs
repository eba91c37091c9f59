using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;

/// <summary>
/// Runs the program's SQL on its file database (xbrl.db beside the program, created on first use
/// from the schema script xbrl.sql shipped with it). A statement that fails returns null or -1
/// and leaves its error text for GetMessage; each call starts with an empty message.
/// </summary>
public class DataAccessor
{
    public static string DatabasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xbrl.db");

    private string lastMessage = string.Empty;

    private SqliteConnection Open()
    {
        CreateDatabase();
        SqliteConnection connection = new SqliteConnection("Data Source=" + DatabasePath);
        connection.Open();
        return connection;
    }

    // Creates the database file from the schema script beside it, when there is no file yet.
    public static void CreateDatabase()
    {
        if (File.Exists(DatabasePath)) return;
        using (SqliteConnection connection = new SqliteConnection("Data Source=" + DatabasePath))
        using (SqliteCommand command = new SqliteCommand(File.ReadAllText(Path.ChangeExtension(DatabasePath, ".sql")), connection))
        {
            connection.Open();
            command.ExecuteNonQuery();
        }
    }

    public DataTable GetDataTable(string sql)
    {
        lastMessage = string.Empty;
        // SQLite has no "select top N ...": it takes "select ... limit N".
        sql = System.Text.RegularExpressions.Regex.Replace(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", "select $2 limit $1", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        try
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                DataTable table = new DataTable();
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
                return table;
            }
        }
        catch (Exception ex)
        {
            lastMessage = ex.Message;
            return null;
        }
    }

    public int ExecuteNonQuery(string sql)
    {
        lastMessage = string.Empty;
        try
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = new SqliteCommand(sql, connection))
                return command.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            lastMessage = ex.Message;
            return -1;
        }
    }

    /// <summary>
    /// Writes the added, changed and deleted rows of each table back to the database table of the
    /// same name, keyed by the table's primary key. The message tells how many rows were saved, or
    /// the error; it stays empty when no table had changes.
    /// </summary>
    public void SaveTables(params DataTable[] tables)
    {
        lastMessage = string.Empty;
        int saved = 0;
        try
        {
            using (SqliteConnection connection = Open())
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                foreach (DataTable table in tables)
                {
                    DataTable changes = table == null ? null : table.GetChanges();
                    if (changes == null) continue;
                    foreach (DataRow row in changes.Rows)
                    {
                        SaveRow(connection, transaction, table, row);
                        saved++;
                    }
                }
                transaction.Commit();
            }
            foreach (DataTable table in tables)
                if (table != null) table.AcceptChanges();
            if (saved > 0) lastMessage = saved + " row(s) saved.";
        }
        catch (Exception ex)
        {
            lastMessage = ex.Message;
        }
    }

    private static void SaveRow(SqliteConnection connection, SqliteTransaction transaction, DataTable table, DataRow row)
    {
        SqliteCommand command = new SqliteCommand(string.Empty, connection, transaction);
        List<string> names = new List<string>();
        List<string> keys = new List<string>();
        DataColumn[] keyColumns = table.PrimaryKey.Length > 0 ? table.PrimaryKey : new DataColumn[0];
        foreach (DataColumn column in row.Table.Columns)
        {
            names.Add("[" + column.ColumnName + "]");
            command.Parameters.AddWithValue("@v" + column.Ordinal, row.RowState == DataRowState.Deleted ? DBNull.Value : row[column]);
        }
        foreach (DataColumn key in keyColumns)
        {
            int ordinal = row.Table.Columns[key.ColumnName].Ordinal;
            keys.Add("[" + key.ColumnName + "] = @k" + ordinal);
            command.Parameters.AddWithValue("@k" + ordinal, row[ordinal, row.RowState == DataRowState.Added ? DataRowVersion.Current : DataRowVersion.Original]);
        }
        string where = " WHERE " + (keys.Count > 0 ? string.Join(" AND ", keys) : "0");
        if (row.RowState == DataRowState.Added)
        {
            List<string> values = names.ConvertAll(n => "@v" + names.IndexOf(n));
            command.CommandText = "INSERT INTO [" + table.TableName + "] (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", values) + ")";
        }
        else if (row.RowState == DataRowState.Modified)
        {
            List<string> sets = names.ConvertAll(n => n + " = @v" + names.IndexOf(n));
            command.CommandText = "UPDATE [" + table.TableName + "] SET " + string.Join(", ", sets) + where;
        }
        else
        {
            command.CommandText = "DELETE FROM [" + table.TableName + "]" + where;
        }
        command.ExecuteNonQuery();
    }

    public string GetMessage()
    {
        return lastMessage;
    }

    public DataTable RecordSet_Data(string sql) { return GetDataTable(sql); }
    public DataTable GetTable(string sql) { return GetDataTable(sql); }
    public int ePCExecute(string sql) { return ExecuteNonQuery(sql); }
    public string GetErrorMessages() { return GetMessage(); }
    public string GetLastMessage() { return GetMessage(); }
}

/// <summary>
/// Hands out a database accessor to each form and report.
/// </summary>
public static class DatabaseFactory
{
    public static DataAccessor Create()
    {
        return new DataAccessor();
    }

    public static DataAccessor GetDataAccessor() { return Create(); }
    public static DataAccessor CreateAccessor() { return Create(); }
}
