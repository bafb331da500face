/*
 * Starts the web host with Serilog as its logging provider. Before that it builds a logger from
 * appsettings.json that writes to the console and to daily rolling files in a Logs folder beside
 * the assembly. Main configures the logger first so startup messages and any host failure are
 * recorded, and flushes it on exit. The log level is read from Logging:LogLevel:Default and falls
 * back to Debug.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Serilog;
using Serilog.Events;

namespace R_MES.NG.UI
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // Must run before the host is built, because UseSerilog and Startup's DbHelper use the
            // static Log.Logger.
            ConfigureLogger();
            try
            {
                Log.Information("Starting web host");
                CreateWebHostBuilder(args)
                    .Build()
                    .Run();
            }
            catch (Exception ex)
            {
                Log.Fatal(ex, "Host terminated unexpectedly");
            }
            finally
            {
                Log.CloseAndFlush();
            }
        }

        public static IWebHostBuilder CreateWebHostBuilder(string[] args)
        {
            return WebHost.CreateDefaultBuilder(args).
                UseSerilog().
                UseStartup<Startup>();
        }

        public static void ConfigureLogger()
        {
            string assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            string logFolderPath = Path.Combine(assemblyLocation, "Logs");
            string logFormatFilePath = Path.Combine(logFolderPath, "R-MES.NG-.log");
            Console.WriteLine($"Log File Templete: {logFormatFilePath}");
            try
            {
                var configuration = new ConfigurationBuilder()
                    .SetBasePath(assemblyLocation)
                    .AddJsonFile("appsettings.json", optional: true)
                    .Build();

                string logLevel = configuration.GetSection("Logging").GetSection("LogLevel").GetValue<string>("Default");
                // Enum.IsDefined with a string needs an exact member name, so "Information" is
                // used as given, while "info" or a missing value falls back to Debug.
                if (string.IsNullOrEmpty(logLevel) || !Enum.IsDefined(typeof(LogEventLevel), logLevel))
                {
                    logLevel = "Debug";
                }

                // With daily rolling, Serilog inserts the date before the extension of the
                // template file name, and only the newest 31 files are kept.
                Log.Logger = new LoggerConfiguration()
                    .MinimumLevel.Is(Enum.Parse<LogEventLevel>(logLevel))
                    .Enrich.FromLogContext()
                    .WriteTo.Console()
                    .WriteTo.File(
                        logFormatFilePath,
                        outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                        rollingInterval: RollingInterval.Day,
                        retainedFileCountLimit: 31)
                    .CreateLogger();
            }
            catch (Exception ex)
            {
                Console.WriteLine(string.Format("{0} [ERROR] Logger could not create.", DateTime.Now));
                Console.WriteLine(ex);
            }
        }
    }
}
