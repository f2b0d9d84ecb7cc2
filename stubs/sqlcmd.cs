// Stand-in for SQL Server's sqlcmd: runs a T-SQL script, batch by batch (split at GO lines),
// through the SqlClient stand-in. Usage: mono sqlcmd.exe "<connection string>" script.sql
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

class sqlcmd
{
	static int Main(string[] args)
	{
		SqlConnection connection = new SqlConnection(args[0]);
		connection.Open();
		foreach (string batch in Regex.Split(File.ReadAllText(args[1]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
			if (batch.Trim() != "" && !Regex.IsMatch(batch, @"^(\s*(--[^\n]*)?\n?)*$"))
				new SqlCommand(batch, connection).ExecuteNonQuery();
		connection.Close();
		return 0;
	}
}
