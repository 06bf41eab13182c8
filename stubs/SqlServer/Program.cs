// Stand-in for Microsoft SQL Server: TDS server on 127.0.0.1 in front of MariaDB.
// Usage: dotnet SqlServer.dll --port <port> --password <sa-password> --socket <mariadb-socket> [--user root] [--log]
using System.Net;
using System.Net.Sockets;
using SqlServerStandIn;

for (int i = 0; i < args.Length; i++)
{
    string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value for " + args[i]);
    switch (args[i])
    {
        case "--port": Config.Port = int.Parse(Next()); break;
        case "--password": Config.Password = Next(); break;
        case "--socket": Config.Socket = Next(); break;
        case "--user": Config.User = Next(); break;
        case "--log": Config.Log = true; break;
        default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
    }
}
if (string.IsNullOrEmpty(Config.Socket)) { Console.Error.WriteLine("--socket is required"); return 2; }

Bridge.EnsureDatabase("master");
var listener = new TcpListener(IPAddress.Loopback, Config.Port);
listener.Start();
Console.Error.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{Config.Port}, MariaDB at {Config.Socket}");
while (true)
{
    var c = listener.AcceptTcpClient();
    c.NoDelay = true;
    new Thread(() => new Session(c).Run()) { IsBackground = true }.Start();
}
