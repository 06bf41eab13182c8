// Stand-in for Microsoft SQL Server: runs the rewritten statements on MariaDB (MySqlConnector)
// and turns MariaDB's results, row counts and errors into TDS tokens.
using System.Diagnostics;
using MySqlConnector;

namespace SqlServerStandIn;

sealed class Param
{
    public string Name;      // with '@'
    public TdsType Type;
    public object Value;
    public bool Output;
}

/// <summary>A TDS-level error to report (number, message).</summary>
sealed class TdsError : Exception
{
    public int Number;
    public TdsError(int number, string msg) : base(msg) { Number = number; }
}

static class Config
{
    public static int Port = 1433;
    public static string Password = "";
    public static string Socket = "";
    public static string User = "root";
    public static bool Log;

    public static string ConnString(string db) => new MySqlConnectionStringBuilder
    {
        Server = Socket, ConnectionProtocol = MySqlConnectionProtocol.UnixSocket, UserID = User,
        Database = db ?? "", AllowUserVariables = true, IgnoreCommandTransaction = true,
        ConvertZeroDateTime = true, TreatTinyAsBoolean = true, DefaultCommandTimeout = 0, Pooling = true,
        CharacterSet = "utf8mb4",
    }.ConnectionString;

    public static void Trace(string s) { if (Log) Console.Error.WriteLine(s); }
}

/// <summary>One MariaDB connection behind one TDS connection.</summary>
sealed class Bridge : IDisposable
{
    public MySqlConnection Conn;
    public string Database;   // as the client named it

    public Bridge(string db)
    {
        Database = db;
        Conn = new MySqlConnection(Config.ConnString(db));
        Conn.Open();
    }

    public void Dispose() => Conn.Dispose();

    public static bool DatabaseExists(string db)
    {
        using var c = new MySqlConnection(Config.ConnString(null));
        c.Open();
        using var cmd = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE LOWER(SCHEMA_NAME) = LOWER(@db)", c);
        cmd.Parameters.AddWithValue("@db", db);
        return System.Convert.ToInt64(cmd.ExecuteScalar()) > 0;
    }

    public static void EnsureDatabase(string db)
    {
        using var c = new MySqlConnection(Config.ConnString(null));
        c.Open();
        using var cmd = new MySqlCommand($"CREATE DATABASE IF NOT EXISTS `{db}`", c);
        cmd.ExecuteNonQuery();
    }

    /// <summary>Resets the session (sp_reset_connection): open transaction rolled back, login database again.</summary>
    public void Reset(string loginDb)
    {
        // In SQL Server, sp_reset_connection also drops temporary tables and restores SET options.
        // Here only an open transaction is rolled back and the login database chosen again.
        Exec("ROLLBACK");
        if (!string.Equals(Database, loginDb, StringComparison.OrdinalIgnoreCase)) { Conn.ChangeDatabase(loginDb); Database = loginDb; }
    }

    public void Exec(string sql)
    {
        using var c = new MySqlCommand(sql, Conn);
        c.ExecuteNonQuery();
    }

    // ---------- running a T-SQL batch ----------

    /// <summary>Runs a T-SQL batch; writes result sets and DONE/DONEINPROC tokens (with DONE_MORE) to w.
    /// Returns false after an error (already written as an ERROR token).</summary>
    public bool RunBatch(string sql, List<Param> ps, TdsWriter w, byte doneToken)
    {
        List<Stmt> stmts;
        try
        {
            stmts = Rewriter.Parse(sql, n => ps.Any(p => p.Name.Equals(n, StringComparison.OrdinalIgnoreCase) && p.Value is string));
        }
        catch (Exception e)
        {
            Config.Trace($"  parse error: {e}");
            w.Error(102, "Incorrect syntax: " + e.Message, 15);
            w.Done(doneToken, TdsWriter.DoneError | TdsWriter.DoneMore, 0, 0);
            return false;
        }
        return RunStmts(stmts, ps, w, doneToken);
    }

    bool RunStmts(List<Stmt> stmts, List<Param> ps, TdsWriter w, byte doneToken)
    {
        foreach (var s in stmts)
        {
            try
            {
                if (!RunStmt(s, ps, w, doneToken)) return false;
            }
            catch (Exception e)
            {
                var (num, msg) = MapError(e);
                Config.Trace($"  error {num}: {msg}");
                // Any error ends the whole batch here, whereas SQL Server ends only the statement
                // for errors such as 2627 or 547 and goes on with the next one. Severity is fixed
                // at 16 (11 for 4060), while SQL Server gives each error its own level, 14 for
                // 2627.
                w.Error(num, msg, num == 4060 ? (byte)11 : (byte)16);
                w.Done(doneToken, TdsWriter.DoneError | TdsWriter.DoneMore, 0, 0);
                return false;
            }
        }
        return true;
    }

    static (int, string) MapError(Exception e)
    {
        if (e is TdsError te) return (te.Number, te.Message);
        if (e is MySqlException me)
        {
            // Common MariaDB numbers become the SQL Server ones, such as duplicate key 1062 to
            // 2627 and missing table 1146 to 208. Other numbers pass through unchanged, and the
            // message stays MariaDB's text rather than SQL Server's.
            int n = me.Number switch
            {
                1062 => 2627, 1146 => 208, 1054 => 207, 1049 => 911, 1451 or 1452 => 547, 1305 => 2812, 1064 => 102,
                _ => me.Number == 0 ? 50000 : me.Number,
            };
            return (n, me.Message);
        }
        return (50000, e.Message);
    }

    bool RunStmt(Stmt s, List<Param> ps, TdsWriter w, byte doneToken)
    {
        switch (s)
        {
            case SqlStmt q:
                Config.Trace("  -> " + q.Sql);
                RunSql(q.Sql, ps, w, doneToken, q.Verb);
                return true;
            case NoopStmt n:
                Config.Trace("  -> (nothing: " + n.Why + ")");
                return true;
            case UseStmt u:
            {
                Config.Trace("  -> USE " + u.Db);
                if (!DatabaseExists(u.Db)) throw new TdsError(911, $"Database '{u.Db}' does not exist. Make sure that the name is entered correctly.");
                var old = Database;
                Conn.ChangeDatabase(u.Db.ToLowerInvariant());
                Database = u.Db;
                w.EnvChange(1, u.Db, old);
                return true;
            }
            case IfStmt f:
            {
                bool cond = true;
                if (f.CondSql != null)
                {
                    var sql = "SELECT CASE WHEN " + f.CondSql + " THEN 1 ELSE 0 END";
                    Config.Trace("  -> IF: " + sql);
                    using var c = NewCommand(sql, ps);
                    cond = System.Convert.ToInt64(c.ExecuteScalar()) == 1;
                }
                var branch = cond ? f.Then : f.Else;
                return branch == null || RunStmts(branch, ps, w, doneToken);
            }
            case BackupStmt b:
            {
                var file = FilePath(b.File, ps);
                Config.Trace($"  -> mariadb-dump {b.Db} > {file}");
                // Unlike SQL Server's BACKUP, the file written here is a mariadb-dump SQL script,
                // not a SQL Server backup set.
                var (code, err) = RunTool("mariadb-dump", $"--routines --triggers --single-transaction --skip-comments {b.Db.ToLowerInvariant()}", null, file);
                if (code != 0) throw new TdsError(3201, $"Cannot open backup device '{file}'. {err}");
                return true;
            }
            case RestoreStmt r:
            {
                var file = FilePath(r.File, ps);
                var db = r.Db.ToLowerInvariant();
                Config.Trace($"  -> restore {db} < {file}");
                if (!File.Exists(file)) throw new TdsError(3201, $"Cannot open backup device '{file}'. Operating system error 2(The system cannot find the file specified.).");
                Exec($"DROP DATABASE IF EXISTS `{db}`");
                Exec($"CREATE DATABASE `{db}`");
                var (code, err) = RunTool("mariadb", db, file, null);
                if (code != 0) throw new TdsError(3013, "RESTORE DATABASE is terminating abnormally. " + err);
                return true;
            }
            case ExecStmt e:
            {
                var args = new List<Param>();
                int k = 0;
                foreach (var (name, val) in e.Args)
                {
                    object v = val.T switch
                    {
                        TT.Str => val.S.Substring(1, val.S.Length - 2).Replace("''", "'"),
                        TT.Num => decimal.Parse(val.S, System.Globalization.CultureInfo.InvariantCulture),
                        TT.Var => ps.FirstOrDefault(p => p.Name.Equals(val.S, StringComparison.OrdinalIgnoreCase))?.Value ?? DBNull.Value,
                        _ => DBNull.Value,
                    };
                    args.Add(new Param { Name = name ?? "#" + k, Value = v, Type = TdsType.NVarChar(4000) });
                    k++;
                }
                RunProc(e.Proc, args, w, doneToken, false);
                return true;
            }
        }
        return true;
    }

    static string FilePath(Tok t, List<Param> ps)
    {
        if (t == null) throw new TdsError(102, "Incorrect syntax near 'DISK'.");
        string f = t.T == TT.Str ? t.S.Substring(1, t.S.Length - 2).Replace("''", "'")
            : t.T == TT.Var ? System.Convert.ToString(ps.FirstOrDefault(p => p.Name.Equals(t.S, StringComparison.OrdinalIgnoreCase))?.Value) : t.S;
        return f.Replace('\\', '/');
    }

    static (int, string) RunTool(string tool, string args, string stdinFile, string stdoutFile)
    {
        var psi = new ProcessStartInfo(tool, $"--no-defaults --socket={Config.Socket} -u{Config.User} {args}")
        {
            RedirectStandardInput = stdinFile != null, RedirectStandardOutput = stdoutFile != null, RedirectStandardError = true, UseShellExecute = false,
        };
        using var p = Process.Start(psi);
        var errTask = p.StandardError.ReadToEndAsync();
        Task outTask = Task.CompletedTask;
        if (stdoutFile != null)
        {
            var fs = File.Create(stdoutFile);
            outTask = p.StandardOutput.BaseStream.CopyToAsync(fs).ContinueWith(_ => fs.Dispose());
        }
        if (stdinFile != null)
        {
            using (var fin = File.OpenRead(stdinFile)) fin.CopyTo(p.StandardInput.BaseStream);
            p.StandardInput.Close();
        }
        p.WaitForExit();
        outTask.Wait();
        return (p.ExitCode, errTask.Result.Trim());
    }

    MySqlCommand NewCommand(string sql, List<Param> ps)
    {
        var c = new MySqlCommand(sql, Conn) { CommandTimeout = 0 };
        foreach (var p in ps)
            if (p.Name != null && p.Name.StartsWith("@") && !c.Parameters.Contains(p.Name))
                c.Parameters.AddWithValue(p.Name, ToMy(p.Value));
        return c;
    }

    static object ToMy(object v) => v switch
    {
        null => DBNull.Value,
        Guid g => g.ToString(),
        _ => v,
    };

    static readonly HashSet<string> CountedVerbs = new(StringComparer.OrdinalIgnoreCase) { "INSERT", "UPDATE", "DELETE", "REPLACE", "CALL", "MERGE" };

    void RunSql(string sql, List<Param> ps, TdsWriter w, byte doneToken, string verb)
    {
        using var c = NewCommand(sql, ps);
        using var rd = c.ExecuteReader();
        SendResults(rd, w, doneToken);
        rd.Close();
        // Only these verbs get a DONE token with a row count, and every one carries CmdInsert. SQL
        // Server sends a DONE after each statement, with the command code of its kind.
        if (CountedVerbs.Contains(verb))
            w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, TdsWriter.CmdInsert, Math.Max(0, rd.RecordsAffected));
    }

    /// <summary>Writes every result set of the reader.</summary>
    static void SendResults(MySqlDataReader rd, TdsWriter w, byte doneToken)
    {
        do
        {
            if (rd.FieldCount == 0) continue;
            var schema = rd.GetColumnSchema();
            int n = rd.FieldCount;
            var rows = new List<object[]>();
            while (rd.Read())
            {
                var vals = new object[n];
                for (int i = 0; i < n; i++)
                {
                    try { vals[i] = rd.GetValue(i); }
                    catch (Exception) { try { vals[i] = rd.GetString(i); } catch { vals[i] = DBNull.Value; } }
                }
                rows.Add(vals);
            }
            var types = new List<TdsType>();
            var names = new List<string>();
            for (int i = 0; i < n; i++)
            {
                types.Add(MapColumn((MySqlDbColumn)schema[i], rows, i));
                names.Add(schema[i].ColumnName ?? "");
            }
            w.ColMetadata(types, names);
            foreach (var r in rows) w.Row(types, r);
            w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, TdsWriter.CmdSelect, rows.Count);
        } while (rd.NextResult());
    }

    static TdsType MapColumn(MySqlDbColumn c, List<object[]> rows, int i)
    {
        bool computed = string.IsNullOrEmpty(c.BaseTableName);
        bool FitsInt() => rows.All(r => r[i] is DBNull || (System.Convert.ToDecimal(r[i]) is var d && d >= int.MinValue && d <= int.MaxValue && d == Math.Truncate(d)));
        int size = c.ColumnSize ?? 0;
        TdsType t;
        switch (c.ProviderType)
        {
            case MySqlDbType.Bool: t = TdsType.BitN(); break;
            case MySqlDbType.Bit: t = size == 1 ? TdsType.BitN() : TdsType.IntN(8); break;
            case MySqlDbType.Byte: case MySqlDbType.UByte: t = TdsType.IntN(1); break;
            case MySqlDbType.Int16: t = TdsType.IntN(2); break;
            case MySqlDbType.UInt16: case MySqlDbType.Int24: case MySqlDbType.UInt24: case MySqlDbType.Int32: case MySqlDbType.Year:
                t = TdsType.IntN(4); break;
            case MySqlDbType.UInt32: case MySqlDbType.Int64: case MySqlDbType.UInt64:
                // MariaDB types COUNT(*) and integer arithmetic as BIGINT. A computed column whose
                // values all fit is reported as int, nearer to SQL Server, which types such
                // columns by their expression rather than by the rows.
                t = computed && FitsInt() ? TdsType.IntN(4) : TdsType.IntN(8); break;
            case MySqlDbType.Decimal: case MySqlDbType.NewDecimal:
            {
                int scale = c.NumericScale ?? 0, prec = c.NumericPrecision ?? 18;
                if (computed && scale == 0 && FitsInt()) t = TdsType.IntN(4);
                else t = TdsType.DecimalN(Math.Min(prec, 38), Math.Min(scale, Math.Min(prec, 38)));
                break;
            }
            case MySqlDbType.Double: t = TdsType.FltN(8); break;
            case MySqlDbType.Float: t = TdsType.FltN(4); break;
            case MySqlDbType.DateTime: case MySqlDbType.Timestamp: case MySqlDbType.Date: case MySqlDbType.Newdate:
                t = TdsType.DateTimeN(); break;
            case MySqlDbType.Time: t = new TdsType { Code = 0x29, Kind = TKind.Time, Scale = 7 }; break;
            case MySqlDbType.Guid: t = TdsType.GuidN(); break;
            case MySqlDbType.TinyBlob: case MySqlDbType.Blob: case MySqlDbType.MediumBlob: case MySqlDbType.LongBlob:
            case MySqlDbType.Binary: case MySqlDbType.VarBinary:
                if (rows.Any(r => r[i] is Guid)) { t = TdsType.GuidN(); break; }
                t = TdsType.VarBinary(Math.Max(size, rows.Select(r => r[i] is byte[] b ? b.Length : 0).DefaultIfEmpty(0).Max())); break;
            default:
                if (rows.Count > 0 && rows.All(r => r[i] is Guid or DBNull) && rows.Any(r => r[i] is Guid)) { t = TdsType.GuidN(); break; }
                int longest = rows.Select(r => r[i] is DBNull ? 0 : TdsType.ToText(r[i]).Length).DefaultIfEmpty(0).Max();
                t = TdsType.NVarChar(Math.Max(Math.Max(size, longest), 1));
                break;
        }
        return t;   // always flagged nullable: Mono's SqlClient misreads INTN etc. flagged NOT NULL
    }

    // ---------- stored procedures ----------

    /// <summary>Calls a MariaDB procedure with parameters matched by name (missing ones NULL).
    /// Writes results, RETURNSTATUS and RETURNVALUE tokens (not the final DONEPROC).</summary>
    public void RunProc(string name, List<Param> ps, TdsWriter w, byte doneToken, bool rpc)
    {
        var proc = name.Replace("[", "").Replace("]", "");
        if (proc.Contains('.')) proc = proc.Substring(proc.LastIndexOf('.') + 1);
        static string Norm(string n) => n.TrimStart('@').ToLowerInvariant();
        // The procedure's comment (null when there is no such procedure). A procedure whose T-SQL
        // body is EXEC(@param) says so in its comment: the parameter's text is run here as a
        // T-SQL batch.
        string comment;
        using (var c = new MySqlCommand("SELECT ROUTINE_COMMENT FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE() AND ROUTINE_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE'", Conn))
        {
            c.Parameters.AddWithValue("@n", proc);
            comment = c.ExecuteScalar() as string;
        }
        if (comment == null) throw new TdsError(2812, $"Could not find stored procedure '{name}'.");
        var exec = System.Text.RegularExpressions.Regex.Match(comment, @"^EXEC\s*\(\s*@(\w+)\s*\)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        if (exec.Success)
        {
            var text = ps.FirstOrDefault(x => Norm(x.Name) == exec.Groups[1].Value.ToLowerInvariant())?.Value as string ?? "";
            foreach (var st in Rewriter.Parse(text, _ => false)) RunStmt(st, new List<Param>(), w, doneToken);
            if (rpc) { w.U8(0x79); w.I32(0); }   // RETURNSTATUS 0
            return;
        }
        var decl = new List<(string name, string mode)>();
        using (var c = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", Conn))
        {
            c.Parameters.AddWithValue("@n", proc);
            using var rd = c.ExecuteReader();
            while (rd.Read()) decl.Add((rd.GetString(0), rd.GetString(1)));
        }
        var args = new List<string>();
        var sets = new List<string>();
        var outs = new List<(Param p, string var)>();
        var call = new MySqlCommand { Connection = Conn, CommandTimeout = 0 };
        int k = 0;
        foreach (var (pname, mode) in decl)
        {
            var p = ps.FirstOrDefault(x => Norm(x.Name) == Norm(pname))
                    ?? (ps.Count > k && ps[k].Name.StartsWith("#") ? ps[k] : null);
            if (mode == "IN")
            {
                // A parameter that is not passed becomes NULL here, whereas SQL Server raises
                // error 201 unless the parameter has a default.
                if (p == null) args.Add("NULL");
                else { args.Add("@a" + k); call.Parameters.AddWithValue("@a" + k, ToMy(p.Value)); }
            }
            else
            {
                var v = "@__out" + k;
                sets.Add($"{v} = " + (p == null ? "NULL" : "@a" + k));
                if (p != null) call.Parameters.AddWithValue("@a" + k, ToMy(p.Value));
                args.Add(v);
                if (p != null && p.Output) outs.Add((p, v));
            }
            k++;
        }
        var sql = (sets.Count > 0 ? "SET " + string.Join(", ", sets) + "; " : "") + $"CALL `{proc}`(" + string.Join(", ", args) + ")";
        Config.Trace("  -> " + sql);
        call.CommandText = sql;
        using (call)
        using (var rd = call.ExecuteReader())
        {
            SendResults(rd, w, doneToken);
            rd.Close();
            if (rd.RecordsAffected > 0) w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, TdsWriter.CmdInsert, rd.RecordsAffected);
        }
        if (!rpc) return;
        var values = new Dictionary<Param, object>();
        if (outs.Count > 0)
        {
            using var c = new MySqlCommand("SELECT " + string.Join(", ", outs.Select(o => o.var)), Conn);
            using var rd = c.ExecuteReader();
            rd.Read();
            for (int i = 0; i < outs.Count; i++) values[outs[i].p] = rd.GetValue(i);
        }
        // The return status is always 0, whereas SQL Server sends the value of the procedure's
        // RETURN.
        w.U8(0x79); w.I32(0);   // RETURNSTATUS 0
        int ord = 0;
        foreach (var p in ps)
        {
            if (p.Output) WriteReturnValue(w, ord, p, values.TryGetValue(p, out var v) ? v : DBNull.Value);
            ord++;
        }
    }

    public static void WriteReturnValue(TdsWriter w, int ordinal, Param p, object value)
    {
        w.U8(0xAC); w.U16(ordinal); w.BVarChar(p.Name); w.U8(0x01); w.U32(0); w.U16(0x0001 | 0x0008);
        var t = p.Type;
        if (t.Kind is TKind.NText or TKind.Text or TKind.Image)   // long types come back as MAX
            t = t.Kind == TKind.Image ? TdsType.VarBinary(0) : TdsType.NVarChar(0);
        t.WriteTypeInfo(w);
        try { t.WriteValue(w, value); }
        catch (Exception) { t.WriteValue(w, DBNull.Value); }
    }
}
