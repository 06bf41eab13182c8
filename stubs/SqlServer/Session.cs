// Stand-in for Microsoft SQL Server: one client connection, from PRELOGIN and LOGIN7 through
// SQL batches, RPC calls (sp_executesql, stored procedures) and transaction manager requests.
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Serves one client connection, handling each TDS request in turn and sending the reply that the
/// handler built in the shared writer.
/// </summary>
sealed class Session
{
    readonly TcpClient client;
    readonly Stream net;
    int packetSize = 4096;
    string loginDb = "master";
    Bridge db;
    long tranId;
    byte[] tranDesc = new byte[8];
    readonly TdsWriter w = new();

    public Session(TcpClient c) { client = c; net = c.GetStream(); }

    public void Run()
    {
        try
        {
            var rd = new TdsMessageReader(net);
            while (true)
            {
                var msg = rd.Read();
                if (msg == null) break;
                var (type, status, data) = msg.Value;
                try
                {
                    switch (type)
                    {
                        case PacketType.PreLogin: PreLogin(); break;
                        case PacketType.Login7: if (!Login(data)) return; break;
                        case PacketType.SqlBatch: Reset(status); Batch(data); break;
                        case PacketType.Rpc: Reset(status); Rpc(data); break;
                        case PacketType.TransactionManager: Reset(status); Tm(data); break;
                        // An attention message is read only after the previous request has
                        // finished and sent its reply, so nothing is cancelled here, whereas SQL
                        // Server stops the running request.
                        case PacketType.Attention: w.Done(TdsWriter.DoneAttn); break;
                        default: w.Error(50000, $"Unsupported TDS message type {type}."); w.Done(TdsWriter.DoneError); break;
                    }
                }
                catch (Exception e) when (e is not IOException)
                {
                    Config.Trace("  internal error: " + e);
                    w.Ms.SetLength(0);
                    w.Error(50000, e.Message);
                    w.Done(TdsWriter.DoneError);
                }
                if (w.Ms.Length > 0) w.Send(net, packetSize);
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        finally
        {
            db?.Dispose();
            client.Dispose();
        }
    }

    void PreLogin()
    {
        // VERSION, ENCRYPTION (NOT_SUP: no TLS), INSTOPT, MARS, terminator
        byte[][] opts = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
        byte[] ids = { 0, 1, 2, 4 };
        int off = opts.Length * 5 + 1;
        for (int i = 0; i < opts.Length; i++)
        {
            w.U8(ids[i]); w.U8((byte)(off >> 8)); w.U8((byte)off); w.U8(0); w.U8((byte)opts[i].Length);
            off += opts[i].Length;
        }
        w.U8(0xFF);
        foreach (var o in opts) w.Bytes(o);
    }

    bool Login(byte[] d)
    {
        var r = new TdsReader(d);
        int reqPacket = BitConverter.ToInt32(d, 8);
        string Str(int at) { int o = BitConverter.ToUInt16(d, at), n = BitConverter.ToUInt16(d, at + 2); return Encoding.Unicode.GetString(d, o, n * 2); }
        string user = Str(40);
        int po = BitConverter.ToUInt16(d, 44), pn = BitConverter.ToUInt16(d, 46);
        var pw = new byte[pn * 2];
        for (int i = 0; i < pw.Length; i++) { byte b = (byte)(d[po + i] ^ 0xA5); pw[i] = (byte)((b << 4) | (b >> 4)); }
        string password = Encoding.Unicode.GetString(pw);
        string database = Str(68);
        if (string.IsNullOrEmpty(database)) database = "master";
        Config.Trace($"login user={user} database={database} packet={reqPacket}");
        // Only the login sa with the configured password is accepted here, whereas SQL Server
        // checks the name and password against its own logins.
        if (!user.Equals("sa", StringComparison.OrdinalIgnoreCase) || password != Config.Password)
        {
            w.Error(18456, $"Login failed for user '{user}'.", 14);
            w.Done(TdsWriter.DoneError);
            w.Send(net, packetSize);
            return false;
        }
        if (!Bridge.DatabaseExists(database))
        {
            w.Error(4060, $"Cannot open database \"{database}\" requested by the login. The login failed.", 11);
            w.Error(18456, $"Login failed for user '{user}'.", 14);
            w.Done(TdsWriter.DoneError);
            w.Send(net, packetSize);
            return false;
        }
        db = new Bridge(database.ToLowerInvariant()) { Database = database };
        loginDb = database;
        w.EnvChange(1, database, "master");
        w.EnvChangeBytes(7, TdsType.DefaultCollation, Array.Empty<byte>());
        w.EnvChange(2, "us_english", "");
        // LOGINACK: interface SQL_TSQL, TDS 7.4 (sent high byte first), program name, version 11.0.3128
        var la = new TdsWriter();
        la.U8(1); la.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); la.BVarChar("Microsoft SQL Server"); la.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
        w.U8(0xAD); w.U16((int)la.Ms.Length); w.Bytes(la.Ms.ToArray());
        int newSize = reqPacket is >= 512 and <= 32767 ? reqPacket : 4096;
        w.EnvChange(4, newSize.ToString(), "4096");
        w.Done(0);
        w.Send(net, packetSize);
        packetSize = newSize;
        return true;
    }

    void Reset(byte status)
    {
        if ((status & 0x08) == 0 && (status & 0x10) == 0) return;
        Config.Trace("reset connection");
        // With the skip-transaction bit set, this stub only switches back to the login database,
        // while SQL Server also resets the rest of the session state.
        if ((status & 0x10) == 0) { db.Reset(loginDb); tranDesc = new byte[8]; }
        else if (!string.Equals(db.Database, loginDb, StringComparison.OrdinalIgnoreCase)) { db.Conn.ChangeDatabase(loginDb.ToLowerInvariant()); db.Database = loginDb; }
    }

    void Batch(byte[] d)
    {
        var r = new TdsReader(d);
        r.SkipAllHeaders();
        string sql = Encoding.Unicode.GetString(d, r.Pos, d.Length - r.Pos);
        Config.Trace("batch: " + sql);
        bool ok = db.RunBatch(sql, new List<Param>(), w, 0xFD);
        w.Done(ok ? (ushort)0 : TdsWriter.DoneError);
    }

    void Rpc(byte[] d)
    {
        var r = new TdsReader(d);
        r.SkipAllHeaders();
        while (!r.Eof)
        {
            string name = null; int procId = -1;
            int nl = r.U16();
            if (nl == 0xFFFF) procId = r.U16(); else name = r.UStr(nl);
            r.U16(); // option flags
            var ps = new List<Param>();
            while (!r.Eof && r.Buf[r.Pos] != 0x80 && r.Buf[r.Pos] != 0xFF && r.Buf[r.Pos] != 0xFE)
            {
                var p = new Param { Name = r.BVarChar() };
                p.Output = (r.U8() & 0x01) != 0;
                p.Type = TdsType.ReadTypeInfo(r);
                p.Value = p.Type.ReadValue(r);
                ps.Add(p);
            }
            bool more = !r.Eof;
            if (more) r.Pos++;
            ushort moreFlag = more ? TdsWriter.DoneMore : (ushort)0;
            bool ok = true;
            try
            {
                // Only procedure id 10 is recognised here; SQL Server also serves the other
                // numbered system procedures, such as the cursor and prepare calls, which give
                // error 2812 here.
                if (procId == 10 || (name != null && name.TrimStart('[').StartsWith("sp_executesql", StringComparison.OrdinalIgnoreCase)))
                {
                    string sql = Convert.ToString(ps.Count > 0 ? ps[0].Value : "");
                    var args = ps.Skip(2).ToList();
                    Config.Trace("sp_executesql: " + sql + (args.Count > 0 ? "\n  params: " + string.Join(", ", args.Select(a => $"{a.Name}={Show(a.Value)}")) : ""));
                    ok = db.RunBatch(sql, args, w, 0xFF);
                    if (ok)
                    {
                        w.U8(0x79); w.I32(0);
                        for (int i = 0; i < args.Count; i++) if (args[i].Output) Bridge.WriteReturnValue(w, i + 2, args[i], args[i].Value);
                    }
                }
                else if (name != null && name.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase))
                {
                    db.Reset(loginDb);
                }
                else if (name != null)
                {
                    Config.Trace($"rpc {name}: " + string.Join(", ", ps.Select(a => $"{a.Name}={Show(a.Value)}{(a.Output ? " OUT" : "")}")));
                    db.RunProc(name, ps, w, 0xFF, true);
                }
                else throw new TdsError(2812, $"Could not find stored procedure (id {procId}).");
            }
            catch (Exception e)
            {
                var (num, msg) = e is TdsError te ? (te.Number, te.Message) : e is MySqlConnector.MySqlException me ? (me.Number, me.Message) : (50000, e.Message);
                Config.Trace($"  error {num}: {msg}");
                w.Error(num, msg);
                ok = false;
            }
            w.Done(0xFE, (ushort)(moreFlag | (ok ? 0 : TdsWriter.DoneError)), 0, 0);
        }
    }

    static string Show(object v) => v is DBNull ? "NULL" : v is string s ? "'" + (s.Length > 200 ? s[..200] + "..." : s) + "'" : TdsType.ToText(v);

    void Tm(byte[] d)
    {
        var r = new TdsReader(d);
        r.SkipAllHeaders();
        int req = r.U16();
        Config.Trace("transaction request " + req);
        switch (req)
        {
            case 5: // TM_BEGIN_XACT
                // The isolation level byte and the transaction name are read and dropped, whereas
                // SQL Server applies the requested isolation level.
                r.U8(); if (!r.Eof) r.BVarChar();
                Begin();
                break;
            case 7: case 8: // TM_COMMIT_XACT / TM_ROLLBACK_XACT
            {
                if (!r.Eof) r.BVarChar();
                bool again = !r.Eof && (r.U8() & 0x01) != 0;
                db.Exec(req == 7 ? "COMMIT" : "ROLLBACK");
                w.EnvChangeBytes(req == 7 ? (byte)9 : (byte)10, Array.Empty<byte>(), tranDesc);
                tranDesc = new byte[8];
                if (again) Begin();
                break;
            }
            case 9: // TM_SAVE_XACT
                db.Exec("SAVEPOINT `" + r.BVarChar() + "`");
                break;
            default:
                throw new TdsError(50000, $"Transaction request {req} is not supported.");
        }
        w.Done(0);
    }

    void Begin()
    {
        db.Exec("START TRANSACTION");
        tranDesc = BitConverter.GetBytes(++tranId);
        w.EnvChangeBytes(8, tranDesc, Array.Empty<byte>());
    }
}
