// Stand-in for System.Data.SqlClient (SQL Server can't be had here): the members the site calls,
// compiled into the site's assembly, handing each statement on to a local PostgreSQL through
// Npgsql after translating the T-SQL the site speaks.
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace System.Data.SqlClient
{
	public class SqlException : Exception
	{
		public SqlException(string message, Exception inner) : base(message, inner) {}
	}

	public class SqlConnection
	{
		internal NpgsqlConnection inner;

		public SqlConnection(string connectionString)
		{
			inner = new NpgsqlConnection(connectionString);
		}

		public void Open()
		{
			// Any failure here becomes a SqlException, including opening a connection that is
			// already open, where the real SqlConnection throws InvalidOperationException.
			try { inner.Open(); }
			catch (Exception e) { throw new SqlException(e.Message, e); }
		}

		public void Close()
		{
			inner.Close();
		}
	}

	public class SqlCommand
	{
		internal NpgsqlCommand inner;

		public SqlCommand(string cmdText, SqlConnection connection)
		{
			// Unlike the real SqlCommand, which sends its text unchanged, this one rewrites it
			// through TSql.Translate first; a null connection also throws here, where the real
			// class accepts it.
			inner = new NpgsqlCommand(TSql.Translate(cmdText), connection.inner);
		}

		public int ExecuteNonQuery()
		{
			try { return inner.ExecuteNonQuery(); }
			catch (NpgsqlException e) { throw new SqlException(e.Message, e); }
		}
	}

	public class SqlDataAdapter
	{
		NpgsqlDataAdapter inner;

		public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
			: this(new SqlCommand(selectCommandText, selectConnection)) {}

		public SqlDataAdapter(SqlCommand selectCommand)
		{
			inner = new NpgsqlDataAdapter(selectCommand.inner);
		}

		public int Fill(DataSet dataSet)
		{
			try { return inner.Fill(dataSet); }
			catch (NpgsqlException e) { throw new SqlException(e.Message, e); }
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			try { return inner.Fill(dataSet, srcTable); }
			catch (NpgsqlException e) { throw new SqlException(e.Message, e); }
		}

		public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable)
		{
			try { return inner.Fill(dataSet, startRecord, maxRecords, srcTable); }
			catch (NpgsqlException e) { throw new SqlException(e.Message, e); }
		}
	}

	/// <summary>Rewrites the T-SQL forms the site uses into PostgreSQL's.</summary>
	static class TSql
	{
		static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s", RegexOptions.IgnoreCase);
		static readonly Regex Call = new Regex(@"\b(datediff|datepart|convert)\s*\(", RegexOptions.IgnoreCase);

		public static string Translate(string sql)
		{
			sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)", "serial", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\bdatetime\b", "timestamp", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\bgetdate\s*\(\s*\)", "localtimestamp", RegexOptions.IgnoreCase);
			Match m;
			while ((m = Call.Match(sql)).Success)
			{
				int end;
				string[] args = Arguments(sql, m.Index + m.Length, out end);
				string name = m.Groups[1].Value.ToLower(), text;
				if (name == "datediff")
					text = "(cast(" + args[2] + " as date)-cast(" + args[1] + " as date))";
				else if (name == "datepart")
					text = "cast(extract(" + (args[0].ToLower() == "hh" ? "hour" : args[0]) + " from " + args[1] + ") as int)";
				else
					text = "to_char(" + args[1] + ",'YYYY-MM-DD')";
				sql = sql.Substring(0, m.Index) + text + sql.Substring(end);
			}
			m = Top.Match(sql);
			if (m.Success)
				sql = "select " + sql.Substring(m.Length).TrimEnd().TrimEnd(';') + " limit " + m.Groups[1].Value;
			return sql;
		}

		// Splits the arguments of a call at top-level commas, outside quotes; end is past the ')'.
		static string[] Arguments(string sql, int start, out int end)
		{
			System.Collections.Generic.List<string> args = new System.Collections.Generic.List<string>();
			StringBuilder arg = new StringBuilder();
			int depth = 0;
			bool quoted = false;
			for (int i = start; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c == '\'') quoted = !quoted;
				else if (!quoted && c == '(') depth++;
				else if (!quoted && c == ')' && depth-- == 0)
				{
					args.Add(arg.ToString().Trim());
					end = i + 1;
					return args.ToArray();
				}
				else if (!quoted && c == ',' && depth == 0)
				{
					args.Add(arg.ToString().Trim());
					arg.Length = 0;
					continue;
				}
				arg.Append(c);
			}
			throw new SqlException("unbalanced parentheses in: " + sql, null);
		}
	}
}
