// Stand-in for Microsoft SQL Server: turns the T-SQL forms this project sends into MariaDB SQL
// (run with sql_mode MSSQL and lower_case_table_names=1). Only the forms the callers use.
using System.Text;

namespace SqlServerStandIn;

enum TT { Word, Quoted, Str, Num, Var, SysVar, Op, Group }

/// <summary>A token; Group holds a parenthesised list.</summary>
sealed class Tok
{
    public TT T;
    public string S;
    public List<Tok> Items;   // for Group
    public Tok(TT t, string s) { T = t; S = s; }
    public bool Is(string w) => (T == TT.Word) && S.Equals(w, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string o) => T == TT.Op && S == o;
    public string U => S.ToUpperInvariant();
    public override string ToString() => Rewriter.Render(new List<Tok> { this });
}

abstract record Stmt;
sealed record SqlStmt(string Sql, string Verb) : Stmt;
sealed record UseStmt(string Db) : Stmt;
sealed record NoopStmt(string Why) : Stmt;
sealed record IfStmt(string CondSql, List<Stmt> Then, List<Stmt> Else) : Stmt;
sealed record BackupStmt(string Db, Tok File) : Stmt;
sealed record RestoreStmt(string Db, Tok File) : Stmt;
sealed record ExecStmt(string Proc, List<(string name, Tok value)> Args) : Stmt;

static class Rewriter
{
    // ---------- tokenizing ----------
    public static List<Tok> Tokenize(string sql)
    {
        var list = new List<Tok>();
        int i = 0, n = sql.Length;
        while (i < n)
        {
            char c = sql[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            // A block comment ends at the first closing marker in this stub, while SQL Server lets
            // block comments nest and waits for the matching close.
            if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && sql[i + 1] == '*') { int e = sql.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; continue; }
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
            {
                int st = c == '\'' ? i : i + 1, j = st + 1;
                while (j < n) { if (sql[j] == '\'') { if (j + 1 < n && sql[j + 1] == '\'') { j += 2; continue; } break; } j++; }
                list.Add(new Tok(TT.Str, sql.Substring(st, Math.Min(j + 1, n) - st)));
                i = j + 1; continue;
            }
            if (c == '[')
            {
                int j = i + 1; var sb = new StringBuilder();
                while (j < n) { if (sql[j] == ']') { if (j + 1 < n && sql[j + 1] == ']') { sb.Append(']'); j += 2; continue; } break; } sb.Append(sql[j]); j++; }
                list.Add(new Tok(TT.Quoted, sb.ToString())); i = j + 1; continue;
            }
            if (c == '"' || c == '`')
            {
                int j = sql.IndexOf(c, i + 1); if (j < 0) j = n;
                list.Add(new Tok(TT.Quoted, sql.Substring(i + 1, j - i - 1))); i = j + 1; continue;
            }
            if (c == '@')
            {
                int j = i + 1; bool sys = j < n && sql[j] == '@'; if (sys) j++;
                while (j < n && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_' || sql[j] == '$' || sql[j] == '#')) j++;
                list.Add(new Tok(sys ? TT.SysVar : TT.Var, sql.Substring(i, j - i))); i = j; continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
            {
                int j = i;
                if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X')) { j += 2; while (j < n && Uri.IsHexDigit(sql[j])) j++; }
                else
                {
                    while (j < n && (char.IsDigit(sql[j]) || sql[j] == '.')) j++;
                    if (j < n && (sql[j] == 'e' || sql[j] == 'E') && j + 1 < n && (char.IsDigit(sql[j + 1]) || sql[j + 1] == '-' || sql[j + 1] == '+')) { j += 2; while (j < n && char.IsDigit(sql[j])) j++; }
                }
                list.Add(new Tok(TT.Num, sql.Substring(i, j - i))); i = j; continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '#')
            {
                int j = i; while (j < n && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_' || sql[j] == '$' || sql[j] == '#')) j++;
                list.Add(new Tok(TT.Word, sql.Substring(i, j - i))); i = j; continue;
            }
            string two = i + 1 < n ? sql.Substring(i, 2) : "";
            if (two is "<>" or "<=" or ">=" or "!=" or "||" or ":=" or "!<" or "!>") { list.Add(new Tok(TT.Op, two)); i += 2; continue; }
            list.Add(new Tok(TT.Op, c.ToString())); i++;
        }
        return Nest(list);
    }

    static List<Tok> Nest(List<Tok> flat)
    {
        var stack = new Stack<List<Tok>>();
        var cur = new List<Tok>();
        foreach (var t in flat)
        {
            if (t.IsOp("(")) { stack.Push(cur); cur = new List<Tok>(); }
            else if (t.IsOp(")") && stack.Count > 0) { var g = new Tok(TT.Group, "()") { Items = cur }; cur = stack.Pop(); cur.Add(g); }
            else cur.Add(t);
        }
        while (stack.Count > 0) { var g = new Tok(TT.Group, "()") { Items = cur }; cur = stack.Pop(); cur.Add(g); }
        return cur;
    }

    // ---------- rendering ----------
    public static string Render(List<Tok> toks)
    {
        var sb = new StringBuilder();
        Tok prev = null;
        foreach (var t in toks)
        {
            bool space = prev != null && !(prev.IsOp(".") || t.IsOp(".") || t.IsOp(",") || t.IsOp(";")
                || (t.T == TT.Group && (prev.T == TT.Word || prev.T == TT.Quoted) && !IsKeyword(prev)));
            if (space) sb.Append(' ');
            switch (t.T)
            {
                case TT.Quoted: sb.Append('`').Append(t.S.Replace("`", "``")).Append('`'); break;
                case TT.Group: sb.Append('(').Append(Render(t.Items)).Append(')'); break;
                case TT.Str: sb.Append(t.S.Replace("\\", "\\\\")); break;   // T-SQL has no backslash escapes
                default: sb.Append(t.S); break;
            }
            prev = t;
        }
        return sb.ToString();
    }

    static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT","FROM","WHERE","AND","OR","NOT","AS","ON","SET","WHEN","THEN","ELSE","END","CASE","LIKE","IN","IS",
        "BETWEEN","ORDER","BY","GROUP","HAVING","JOIN","INNER","LEFT","RIGHT","OUTER","CROSS","FULL","VALUES","INTO","UNION",
        "ALL","DISTINCT","LIMIT","ASC","DESC","TOP","EXISTS","NULL","UPDATE","INSERT","DELETE","WITH","OFFSET","ESCAPE","EXCEPT","INTERSECT","RETURN"
    };
    static bool IsKeyword(Tok t) => t.T == TT.Word && Keywords.Contains(t.S);

    // ---------- statements ----------
    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT","INSERT","UPDATE","DELETE","SET","IF","BEGIN","END","DECLARE","USE","EXEC","EXECUTE","PRINT",
        "COMMIT","ROLLBACK","TRUNCATE","DROP","ALTER","CREATE","BACKUP","RESTORE","KILL","ELSE","RETURN","GO"
    };

    /// <summary>Splits a T-SQL batch into statements and rewrites each. isStringParam tells if @name is bound to a string.</summary>
    public static List<Stmt> Parse(string sql, Func<string, bool> isStringParam)
    {
        var toks = Tokenize(sql);
        int pos = 0;
        if (toks.Any(t => t.T == TT.Word && t.U == "SYSPROCESSES"))
        {
            // BackupRestore's loop killing other sessions: nothing to do here; keep a leading USE.
            var r = new List<Stmt>();
            if (toks.Count > 1 && toks[0].Is("USE")) r.Add(new UseStmt(toks[1].S));
            // A batch naming SYSPROCESSES runs nothing here apart from a leading USE; SQL Server
            // would run it and its KILL statements would end the other sessions.
            r.Add(new NoopStmt("KILL loop")); return r;
        }
        return ParseBlock(toks, ref pos, false, isStringParam);
    }

    static List<Stmt> ParseBlock(List<Tok> toks, ref int i, bool untilEnd, Func<string, bool> isStr)
    {
        var list = new List<Stmt>();
        while (i < toks.Count)
        {
            var t = toks[i];
            if (t.IsOp(";") || t.Is("GO")) { i++; continue; }
            if (untilEnd && t.Is("END")) { i++; return list; }
            list.Add(ParseOne(toks, ref i, isStr));
        }
        return list;
    }

    static Stmt ParseOne(List<Tok> toks, ref int i, Func<string, bool> isStr)
    {
        var t = toks[i];
        Tok At(int k) => k < toks.Count ? toks[k] : null;
        if (t.Is("USE") && At(i + 1) != null) { i += 2; return new UseStmt(At(i - 1).S); }
        if (t.Is("BEGIN") && (At(i + 1)?.Is("TRAN") == true || At(i + 1)?.Is("TRANSACTION") == true))
        {
            i += 2; if (At(i)?.T == TT.Word && !Starters.Contains(At(i).S)) i++;
            return new SqlStmt("START TRANSACTION", "BEGIN");
        }
        if ((t.Is("COMMIT") || t.Is("ROLLBACK")))
        {
            i++;
            if (At(i)?.Is("TRAN") == true || At(i)?.Is("TRANSACTION") == true || At(i)?.Is("WORK") == true) { i++; if (At(i)?.T == TT.Word && !Starters.Contains(At(i).S)) i++; }
            return new SqlStmt(t.U, t.U);
        }
        if (t.Is("BEGIN"))
        {
            i++;
            var inner = ParseBlock(toks, ref i, true, isStr);
            return inner.Count == 1 ? inner[0] : new IfStmt(null, inner, null);
        }
        if (t.Is("IF"))
        {
            int st = ++i;
            while (i < toks.Count && !(toks[i].T == TT.Word && Starters.Contains(toks[i].S) && !toks[i].Is("SELECT"))) i++;
            // a SELECT starting the body: condition ends at the first top-level SELECT after a complete predicate
            var cond = toks.GetRange(st, i - st);
            int selIdx = cond.FindIndex(1, x => x.Is("SELECT"));
            if (selIdx > 0) { i = st + selIdx; cond = toks.GetRange(st, selIdx); }
            var condSql = Render(RewriteExpr(cond, isStr));
            var thenB = ParseBody(toks, ref i, isStr);
            List<Stmt> elseB = null;
            while (i < toks.Count && toks[i].IsOp(";")) i++;
            if (At(i)?.Is("ELSE") == true) { i++; elseB = ParseBody(toks, ref i, isStr); }
            return new IfStmt(condSql, thenB, elseB);
        }
        if (t.Is("ALTER") && At(i + 1)?.Is("DATABASE") == true)
        {
            // ALTER DATABASE x SET SINGLE_USER/MULTI_USER WITH ROLLBACK IMMEDIATE: nothing to do
            i += 2;
            while (i < toks.Count && !toks[i].IsOp(";") && !(toks[i].T == TT.Word && Starters.Contains(toks[i].S) && !toks[i].Is("SET") && !toks[i].Is("ROLLBACK"))) i++;
            // ALTER DATABASE is accepted and ignored here, so SINGLE_USER and MULTI_USER change
            // nothing; in SQL Server they change who may connect and can roll back other sessions.
            return new NoopStmt("ALTER DATABASE");
        }
        // KILL does nothing in this stub, whereas SQL Server ends the named session.
        if (t.Is("KILL")) { i += 2; return new NoopStmt("KILL"); }
        if (t.Is("SET") && At(i + 1)?.T == TT.Word && !At(i + 1).S.StartsWith("@"))
        {
            // Session options such as NOCOUNT or DATEFORMAT are dropped here, while SQL Server
            // applies them, for example to row-count messages or to how date strings are read.
            i = StmtEnd(toks, i); return new NoopStmt("SET option");   // SET NOCOUNT ON, SET DATEFORMAT ...
        }
        // PRINT sends no message here; SQL Server returns its text to the client as an
        // informational message.
        if (t.Is("PRINT")) { i = StmtEnd(toks, i); return new NoopStmt("PRINT"); }
        if (t.Is("BACKUP") || t.Is("RESTORE"))
        {
            int end = StmtEnd(toks, i);
            var part = toks.GetRange(i, end - i);
            i = end;
            string db = part.Count > 2 ? part[2].S : "";
            int d = part.FindIndex(x => x.Is("DISK"));
            Tok file = d >= 0 && d + 2 < part.Count ? part[d + 2] : null;
            return t.Is("BACKUP") ? new BackupStmt(db, file) : new RestoreStmt(db, file);
        }
        if (t.Is("DECLARE"))
        {
            // DECLARE @x type [= value] [, ...]  ->  SET @x = value
            int end = StmtEnd(toks, i);
            var part = toks.GetRange(i + 1, end - i - 1);
            i = end;
            var sets = new List<string>();
            foreach (var piece in SplitTop(part, ","))
            {
                if (piece.Count == 0 || piece[0].T != TT.Var) continue;
                int eq = piece.FindIndex(x => x.IsOp("="));
                var val = eq >= 0 ? Render(RewriteExpr(piece.GetRange(eq + 1, piece.Count - eq - 1), isStr)) : "NULL";
                sets.Add($"{piece[0].S} = {val}");
            }
            // The declared type is dropped and the variable becomes a MariaDB user variable that
            // lives for the whole connection; in SQL Server a declared variable lasts only for its
            // batch and assigned values are converted to its type.
            return sets.Count == 0 ? new NoopStmt("DECLARE") : new SqlStmt("SET " + string.Join(", ", sets), "SET");
        }
        if (t.Is("EXEC") || t.Is("EXECUTE"))
        {
            int end = StmtEnd(toks, i);
            var part = toks.GetRange(i + 1, end - i - 1);
            i = end;
            int k = 0; var name = new StringBuilder();
            while (k < part.Count && (part[k].T is TT.Word or TT.Quoted || part[k].IsOp("."))) name.Append(part[k++].S);
            var args = new List<(string, Tok)>();
            foreach (var piece in SplitTop(part.GetRange(k, part.Count - k), ","))
            {
                if (piece.Count >= 3 && piece[0].T == TT.Var && piece[1].IsOp("=")) args.Add((piece[0].S, piece[2]));
                else if (piece.Count >= 1) args.Add((null, piece[0]));
            }
            return new ExecStmt(name.ToString(), args);
        }
        {
            int end = StmtEnd(toks, i);
            var part = toks.GetRange(i, end - i);
            i = end;
            var verb = part[0].U;
            return new SqlStmt(Render(RewriteStatement(part, isStr)), verb);
        }
    }

    static List<Stmt> ParseBody(List<Tok> toks, ref int i, Func<string, bool> isStr)
    {
        while (i < toks.Count && toks[i].IsOp(";")) i++;
        if (i >= toks.Count) return new List<Stmt>();
        if (toks[i].Is("BEGIN") && !(i + 1 < toks.Count && (toks[i + 1].Is("TRAN") || toks[i + 1].Is("TRANSACTION"))))
        {
            i++; return ParseBlock(toks, ref i, true, isStr);
        }
        return new List<Stmt> { ParseOne(toks, ref i, isStr) };
    }

    /// <summary>Index just past the statement starting at i (T-SQL needs no semicolons).</summary>
    static int StmtEnd(List<Tok> toks, int i)
    {
        var first = toks[i].U;
        if (first == "CREATE" && i + 1 < toks.Count && (toks[i + 1].Is("PROCEDURE") || toks[i + 1].Is("FUNCTION") || toks[i + 1].Is("TRIGGER") || toks[i + 1].Is("DEFINER")))
            return toks.Count;   // a routine body runs to the end of the batch
        int caseDepth = 0; bool seenValues = false, seenSelect = first == "SELECT";
        for (int j = i + 1; j < toks.Count; j++)
        {
            var t = toks[j];
            if (t.IsOp(";")) return j;
            if (t.T != TT.Word) continue;
            var u = t.U;
            if (u == "CASE") { caseDepth++; continue; }
            if (u == "END" && caseDepth > 0) { caseDepth--; continue; }
            if (u == "VALUES") seenValues = true;
            if (first is "CREATE" || !Starters.Contains(u)) continue;
            var prev = toks[j - 1];
            if (u == "SELECT")
            {
                if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")) continue;
                if (first == "INSERT" && !seenValues && !seenSelect) { seenSelect = true; continue; }
                return j;
            }
            if (u == "SET" && first == "UPDATE") continue;
            if (u == "IF" && (prev.Is("TABLE") || prev.Is("PROCEDURE") || prev.Is("VIEW") || prev.Is("FUNCTION") || prev.Is("DATABASE") || prev.Is("TRIGGER") || prev.Is("INDEX"))) continue;
            if ((u == "UPDATE" || u == "DELETE") && prev.Is("ON")) continue;
            return j;
        }
        return toks.Count;
    }

    static List<List<Tok>> SplitTop(List<Tok> toks, string sep)
    {
        var r = new List<List<Tok>> { new() };
        foreach (var t in toks) { if (t.IsOp(sep)) r.Add(new List<Tok>()); else r[^1].Add(t); }
        return r;
    }

    // ---------- rewriting one statement ----------
    static List<Tok> RewriteStatement(List<Tok> toks, Func<string, bool> isStr)
    {
        toks = RewriteExpr(toks, isStr);
        if (toks.Count > 0 && toks[0].Is("UPDATE")) toks = UpdateFrom(toks);
        if (toks.Count > 0 && toks[0].Is("CREATE") && toks.Count > 2 && toks[1].Is("DATABASE"))
            toks.Insert(2, new Tok(TT.Word, "IF NOT EXISTS"));
        return toks;
    }

    /// <summary>Token-level rewrites, recursively into parentheses.</summary>
    public static List<Tok> RewriteExpr(List<Tok> src, Func<string, bool> isStr)
    {
        var o = new List<Tok>();
        for (int i = 0; i < src.Count; i++)
        {
            var t = src[i];
            Tok next = i + 1 < src.Count ? src[i + 1] : null;
            if (t.T == TT.Group) { o.Add(new Tok(TT.Group, "()") { Items = RewriteExpr(t.Items, isStr) }); continue; }
            if (t.T == TT.Str && t.S.Length > 0 && t.S[0] != '\'') { o.Add(new Tok(TT.Str, t.S.Substring(1))); continue; }
            if (t.T == TT.Str && (t.S.Equals("'true'", StringComparison.OrdinalIgnoreCase) || t.S.Equals("'false'", StringComparison.OrdinalIgnoreCase))
                && ((o.Count > 0 && IsComparison(o[^1])) || (next != null && IsComparison(next))))
            {
                o.Add(new Tok(TT.Num, t.S.Length == 6 ? "1" : "0")); continue;   // bit = 'True' / 'False'
            }
            // dbo.x / [dbo].x / db.dbo.x / master..x
            if ((t.Is("dbo") || (t.T == TT.Quoted && t.S.Equals("dbo", StringComparison.OrdinalIgnoreCase))) && next != null && next.IsOp("."))
            {
                if (o.Count > 0 && o[^1].IsOp(".")) o.RemoveAt(o.Count - 1);    // db.dbo.x -> db.x
                i++; continue;
            }
            if (t.IsOp(".") && next != null && next.IsOp(".")) { continue; }  // master..x -> master.x
            if (t.T == TT.Word && (t.U is "SYSDATABASES" || (t.U == "DATABASES" && o.Count >= 2 && o[^1].IsOp(".") && o[^2].Is("sys"))))
            {
                while (o.Count > 0 && (o[^1].IsOp(".") || o[^1].Is("master") || o[^1].Is("sys"))) o.RemoveAt(o.Count - 1);
                o.Add(new Tok(TT.Group, "()") { Items = Tokenize("SELECT SCHEMA_NAME AS name FROM information_schema.SCHEMATA") });
                o.Add(new Tok(TT.Word, "sysdatabases"));
                continue;
            }
            bool call = next != null && next.T == TT.Group;
            if (t.T == TT.Word && call)
            {
                switch (t.U)
                {
                    case "ISNULL": o.Add(new Tok(TT.Word, "IFNULL")); continue;
                    // LEN becomes CHAR_LENGTH, which counts trailing spaces, so 'ab  ' gives 4
                    // here and 2 in SQL Server.
                    case "LEN": o.Add(new Tok(TT.Word, "CHAR_LENGTH")); continue;
                    case "CHARINDEX": o.Add(new Tok(TT.Word, "LOCATE")); continue;
                    case "GETDATE": o.Add(new Tok(TT.Word, "NOW")); continue;
                    case "GETUTCDATE": o.Add(new Tok(TT.Word, "UTC_TIMESTAMP")); continue;
                    case "NEWID": o.Add(new Tok(TT.Word, "UUID")); continue;
                    case "SCOPE_IDENTITY": o.Add(new Tok(TT.Word, "LAST_INSERT_ID")); continue;
                    case "CONVERT":
                    {
                        var args = SplitTop(RewriteExpr(next.Items, isStr), ",");
                        if (args.Count >= 2) { o.AddRange(Convert(args)); i++; continue; }
                        break;
                    }
                }
            }
            if (t.T == TT.SysVar)
            {
                if (t.U == "@@IDENTITY") { o.Add(new Tok(TT.Word, "LAST_INSERT_ID")); o.Add(new Tok(TT.Group, "()") { Items = new() }); continue; }
                // ROW_COUNT() in MariaDB gives -1 after a SELECT, while @@ROWCOUNT in SQL Server
                // gives the number of rows the SELECT returned.
                if (t.U == "@@ROWCOUNT") { o.Add(new Tok(TT.Word, "ROW_COUNT")); o.Add(new Tok(TT.Group, "()") { Items = new() }); continue; }
            }
            o.Add(t);
        }
        o = Top(o);
        o = Concat(o, isStr);
        o = QualifyStar(o);
        return o;
    }

    /// <summary>SELECT a, * FROM t x -> SELECT a, x.* FROM t x (MariaDB wants a bare * first).</summary>
    static List<Tok> QualifyStar(List<Tok> o)
    {
        int sel = o.FindIndex(t => t.Is("SELECT"));
        if (sel < 0) return o;
        int from = o.FindIndex(sel, t => t.Is("FROM"));
        if (from < 0 || from + 1 >= o.Count) return o;
        for (int i = sel + 2; i < from; i++)
        {
            if (!o[i].IsOp("*") || !o[i - 1].IsOp(",")) continue;
            int k = from + 1;
            var name = o[k];
            if (k + 2 < o.Count && o[k + 1].IsOp(".")) { k += 2; name = o[k]; }
            if (k + 1 < o.Count && o[k + 1].Is("AS")) k++;
            if (k + 1 < o.Count && (o[k + 1].T is TT.Word or TT.Quoted) && !IsKeyword(o[k + 1])) name = o[k + 1];
            o.InsertRange(i, new[] { name, new Tok(TT.Op, ".") });
            i += 2; from += 2;
        }
        return o;
    }

    /// <summary>CONVERT(type, x [, style]) -> CAST(x AS type) / DATE_FORMAT / STR_TO_DATE.</summary>
    static List<Tok> Convert(List<List<Tok>> args)
    {
        var type = args[0].Count > 0 ? args[0][0].U : "";
        var x = args[1];
        string style = args.Count > 2 && args[2].Count == 1 ? args[2][0].S : null;
        string fmt = style switch
        {
            "101" => "%m/%d/%Y", "103" => "%d/%m/%Y", "104" => "%d.%m.%Y", "105" => "%d-%m-%Y", "106" => "%d %b %Y",
            "107" => "%b %d, %Y", "108" => "%H:%i:%s", "110" => "%m-%d-%Y", "111" => "%Y/%m/%d", "112" => "%Y%m%d",
            "120" => "%Y-%m-%d %H:%i:%s", "121" => "%Y-%m-%d %H:%i:%s.%f", "23" => "%Y-%m-%d", "1" => "%m/%d/%y", "3" => "%d/%m/%y",
            _ => null
        };
        string target = type switch
        {
            "VARCHAR" or "NVARCHAR" or "CHAR" or "NCHAR" or "TEXT" or "NTEXT" => "CHAR",
            "INT" or "BIGINT" or "SMALLINT" or "TINYINT" => "SIGNED",
            "BIT" => "UNSIGNED",
            "DATETIME" or "DATETIME2" or "SMALLDATETIME" => "DATETIME",
            "DATE" => "DATE",
            "FLOAT" or "REAL" => "DOUBLE",
            "MONEY" => "DECIMAL(19,4)",
            "DECIMAL" or "NUMERIC" => args[0].Count > 1 ? "DECIMAL" + Render(args[0].GetRange(1, 1)) : "DECIMAL(18,0)",
            "UNIQUEIDENTIFIER" => "CHAR",
            _ => type
        };
        var r = new List<Tok>();
        if (fmt != null && target == "CHAR")
        {
            r.Add(new Tok(TT.Word, "DATE_FORMAT"));
            var g = new List<Tok>(x) { new Tok(TT.Op, ","), new Tok(TT.Str, "'" + fmt + "'") };
            r.Add(new Tok(TT.Group, "()") { Items = g });
            return r;
        }
        if (fmt != null && (target == "DATETIME" || target == "DATE"))
        {
            r.Add(new Tok(TT.Word, "STR_TO_DATE"));
            var g = new List<Tok>(x) { new Tok(TT.Op, ","), new Tok(TT.Str, "'" + fmt + "'") };
            r.Add(new Tok(TT.Group, "()") { Items = g });
            return r;
        }
        r.Add(new Tok(TT.Word, "CAST"));
        var items = new List<Tok>(x) { new Tok(TT.Word, "AS") };
        items.AddRange(Tokenize(target));
        r.Add(new Tok(TT.Group, "()") { Items = items });
        return r;
    }

    /// <summary>SELECT [DISTINCT] TOP n / TOP (n) [PERCENT] ... -> ... LIMIT n (per nesting level).</summary>
    static List<Tok> Top(List<Tok> o)
    {
        for (int i = 0; i < o.Count; i++)
        {
            if (!o[i].Is("TOP") || i == 0) continue;
            var prev = o[i - 1];
            if (!(prev.Is("SELECT") || prev.Is("DISTINCT") || prev.Is("ALL") || prev.Is("UPDATE") || prev.Is("DELETE"))) continue;
            if (i + 1 >= o.Count) continue;
            var n = o[i + 1];
            var limit = n.T == TT.Group ? n.Items : new List<Tok> { n };
            int cut = 2;
            // Any PERCENT drops the limit altogether, so TOP 10 PERCENT returns every row here,
            // whereas SQL Server returns only that share of the rows.
            if (i + 2 < o.Count && o[i + 2].Is("PERCENT")) { o.RemoveRange(i, 3); return o; }  // TOP 100 PERCENT: no limit
            o.RemoveRange(i, cut);
            o.Add(new Tok(TT.Word, "LIMIT"));
            o.AddRange(limit);
            return o;
        }
        return o;
    }

    static readonly HashSet<string> StringFuncs = new(StringComparer.OrdinalIgnoreCase)
    {
        "CONCAT","LTRIM","RTRIM","TRIM","UPPER","LOWER","SUBSTRING","SUBSTR","LEFT","RIGHT","REPLACE","CHAR","DATE_FORMAT",
        "REVERSE","SPACE","REPEAT","LPAD","RPAD","CONCAT_WS","MONTHNAME","DAYNAME","UUID","FORMAT","GROUP_CONCAT"
    };

    static bool IsStringOperand(List<Tok> op, Func<string, bool> isStr)
    {
        if (op.Count == 1)
        {
            if (op[0].T == TT.Str) return true;
            if (op[0].T == TT.Var) return isStr(op[0].S);
            if (op[0].T == TT.Group) return op[0].Items.Count > 0 && IsStringOperand(op[0].Items, isStr);
        }
        if (op.Count == 2 && op[0].T == TT.Word && op[1].T == TT.Group)
        {
            var f = op[0].U;
            if (StringFuncs.Contains(f)) return true;
            if (f == "CAST") return op[1].Items.Count >= 2 && op[1].Items[^2].Is("AS") && op[1].Items[^1].Is("CHAR");
            if (f is "IFNULL" or "COALESCE" or "NULLIF")
                return SplitTop(op[1].Items, ",").Any(a => IsStringOperand(a, isStr));
        }
        return false;
    }

    static bool IsComparison(Tok t) => t.T == TT.Op && t.S is "=" or "<>" or "!=";

    static bool IsAtom(Tok t) => t.T is TT.Str or TT.Num or TT.Var or TT.SysVar or TT.Quoted or TT.Group || (t.T == TT.Word && !IsKeyword(t));

    /// <summary>a + 'x' + b (string operands) -> CONCAT(a, 'x', b).</summary>
    static List<Tok> Concat(List<Tok> o, Func<string, bool> isStr)
    {
        if (!o.Any(t => t.IsOp("+"))) return o;
        var r = new List<Tok>();
        int i = 0;
        while (i < o.Count)
        {
            // read an operand chain starting at i: operands joined by + (and other arithmetic)
            int st = i;
            var operands = new List<List<Tok>>();
            var cur = new List<Tok>();
            bool lastWasAtom = false;
            int j = i;
            for (; j < o.Count; j++)
            {
                var t = o[j];
                if (t.IsOp("+")) { if (cur.Count == 0) break; operands.Add(cur); cur = new List<Tok>(); lastWasAtom = false; continue; }
                bool joiner = t.IsOp(".") || t.IsOp("*") || t.IsOp("/") || t.IsOp("-") || t.IsOp("%") || t.IsOp("||");
                if (joiner) { cur.Add(t); lastWasAtom = false; continue; }
                if (!IsAtom(t) && !((t.Is("LEFT") || t.Is("RIGHT")) && j + 1 < o.Count && o[j + 1].T == TT.Group)) break;
                bool callArgs = t.T == TT.Group && cur.Count > 0 && cur[^1].T == TT.Word;
                if (lastWasAtom && !callArgs && !(cur.Count > 0 && cur[^1].IsOp("."))) break;
                cur.Add(t); lastWasAtom = true;
            }
            if (cur.Count > 0) operands.Add(cur);
            if (operands.Count > 1 && operands.Any(op => IsStringOperand(op, isStr)))
            {
                var items = new List<Tok>();
                for (int k = 0; k < operands.Count; k++) { if (k > 0) items.Add(new Tok(TT.Op, ",")); items.AddRange(operands[k]); }
                r.Add(new Tok(TT.Word, "CONCAT"));
                r.Add(new Tok(TT.Group, "()") { Items = items });
                // a trailing '+' that broke the loop (no operand after it) is kept
                i = j;
                continue;
            }
            if (j == st) { r.Add(o[i]); i++; continue; }
            for (int k = st; k < j; k++) r.Add(o[k]);
            i = j;
        }
        return r;
    }

    /// <summary>UPDATE t SET ... FROM a JOIN b ... [WHERE ...] -> UPDATE a JOIN b ... SET ... [WHERE ...].</summary>
    static List<Tok> UpdateFrom(List<Tok> toks)
    {
        int set = toks.FindIndex(t => t.Is("SET"));
        if (set < 0) return toks;
        int from = toks.FindIndex(set, t => t.Is("FROM"));
        if (from < 0) return toks;
        int where = toks.FindIndex(from, t => t.Is("WHERE"));
        int tail = where < 0 ? toks.Count : where;
        var target = toks.GetRange(1, set - 1);
        var setPart = toks.GetRange(set, from - set);
        var fromPart = toks.GetRange(from + 1, tail - from - 1);
        var rest = toks.GetRange(tail, toks.Count - tail);
        var r = new List<Tok> { toks[0] };
        string tname = target.Count > 0 ? target[^1].S : "";
        int at = fromPart.FindIndex(t => (t.T is TT.Word or TT.Quoted) && t.S.Equals(tname, StringComparison.OrdinalIgnoreCase));
        if (at < 0) { r.AddRange(target); r.Add(new Tok(TT.Op, ",")); }
        else
        {
            // UPDATE t SET t.x = .. FROM t a JOIN ..: the table is known by its alias in MariaDB
            int k = at + 1;
            if (k < fromPart.Count && fromPart[k].Is("AS")) k++;
            if (k < fromPart.Count && (fromPart[k].T is TT.Word or TT.Quoted) && !IsKeyword(fromPart[k]))
            {
                var alias = fromPart[k];
                for (int j = 0; j + 1 < setPart.Count; j++)
                    if ((setPart[j].T is TT.Word or TT.Quoted) && setPart[j].S.Equals(tname, StringComparison.OrdinalIgnoreCase) && setPart[j + 1].IsOp("."))
                        setPart[j] = alias;
            }
        }
        r.AddRange(fromPart);
        r.AddRange(setPart);
        r.AddRange(rest);
        return r;
    }
}
