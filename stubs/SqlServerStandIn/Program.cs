// Plain stand-in for SQL Server used by this project (own code, written from the MS-TDS spec and from what
// this project's clients send); not a general SQL Server. This file starts it from the command line.
using System;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        /// <summary>SqlServerStandIn --port 14330 --db rmes.db [--quiet]: runs until killed.</summary>
        public static int Main(string[] args)
        {
            int port = 14330;
            string db = "rmes.db";
            bool log = true;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--db" && i + 1 < args.Length) db = args[++i];
                else if (args[i] == "--quiet") log = false;
                else
                {
                    Console.Error.WriteLine("usage: SqlServerStandIn --port N --db FILE [--quiet]");
                    return 2;
                }
            }
            var server = new StandInServer(port, db, log);
            server.Start();
            Console.WriteLine($"SqlServerStandIn: listening on 127.0.0.1,{port} over {db}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
