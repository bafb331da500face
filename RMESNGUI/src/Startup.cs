/*
 * Wires up the web application: MVC controllers and Razor pages, the React client from ClientApp,
 * SQL Server and ERP data access, the service context the controllers use, and JWT bearer
 * authentication keyed with the same secret APIAuthService signs with. Configure first migrates
 * the RMES database. The middleware then runs static files, routing, authentication and
 * authorization, and endpoints, with the SPA fallback last.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SpaServices.ReactDevelopmentServer;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.IdentityModel.Tokens;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Core.Repositories.RMES;
using R_MES.NG.Core.Repositories.Report;
using R_MES.NG.Core.Services;
using R_MES.NG.Data.ADO;
using R_MES.NG.Data.EF;
using R_MES.NG.Data.Logo.Repositories;
using R_MES.NG.Data.Repositories.Report;
using R_MES.NG.Data.Repositories.RMES;
using R_MES.NG.Infrastructure.Services;
using R_MES.NG.UI.Core;
using Serilog;

namespace R_MES.NG.UI
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            string assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The injected configuration is not used; settings come only from appsettings.json
            // beside the assembly, and because the file is not optional, startup throws if it is
            // missing.
            Configuration = new ConfigurationBuilder()
                .SetBasePath(assemblyLocation)
                .AddJsonFile("appsettings.json")
                .Build();
            // Runs in the constructor so that Settings.AUTH_SECRET is set before ConfigureServices
            // builds the bearer validation key from it.
            Settings.Configure(Configuration);
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddControllersWithViews();
            services.AddRazorPages();

            // In production, the React files will be served from this directory
            services.AddSpaStaticFiles(configuration =>
            {
                configuration.RootPath = "ClientApp/build";
            });

            var connectionStringRMES = Configuration.GetConnectionString("RMES");
            var connectionStringERP = Configuration.GetConnectionString("ERP");

            // Each request scope gets its own DbHelper on the RMES database, logging through the
            // static Serilog logger that Program configured.
            services.AddScoped(s =>
            {
                return new DbHelper(connectionStringRMES, Log.Logger);
            });

            services.AddDbContext<RMESDbContext>(optionsBuilder =>
            {
                optionsBuilder.UseSqlServer(connectionStringRMES);
            }, ServiceLifetime.Scoped, ServiceLifetime.Scoped);
            services.AddScoped<IRMESRepositoryContext, RMESRepositoryContext>();
            // The ERP repository context is built on the separate ERP connection string, with one
            // instance per request scope.
            services.AddScoped<IERPRepositoryContext>(s =>
            {
                return new LogoRepositoryContext(connectionStringERP);
            });
            services.AddScoped<IReportRepositoryContext, ReportRepositoryContext>();

            // Registered as scoped, so all controllers in one request get the same IServiceContext
            // instance.
            services.AddScoped(typeof(IServiceContext), typeof(ServiceContext));

            services.AddAuthentication(x =>
            {
                x.DefaultAuthenticateScheme = JwtBearerDefaults.AuthenticationScheme;
                x.DefaultChallengeScheme = JwtBearerDefaults.AuthenticationScheme;
            }).AddJwtBearer(x =>
            {
                x.RequireHttpsMetadata = false;
                x.SaveToken = true;
                // Only the signature is checked, against the ASCII bytes of AUTH_SECRET. Issuer
                // and audience are not validated, and token lifetime is left to the handler's
                // default checks.
                x.TokenValidationParameters = new TokenValidationParameters
                {
                    IssuerSigningKey = new SymmetricSecurityKey(Encoding.ASCII.GetBytes(Settings.AUTH_SECRET)),
                    ValidateAudience = false,
                    ValidateIssuer = false,
                    ValidateIssuerSigningKey = true
                };
            });
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseExceptionHandler("/Error");
                // The default HSTS value is 30 days. You may want to change this for production scenarios, see https://aka.ms/aspnetcore-hsts.
                app.UseHsts();
            }

            // A temporary scope is needed because RMESDbContext is scoped; pending EF migrations
            // are applied only when the provider is SQL Server.
            using (var serviceScope = app.ApplicationServices.CreateScope())
            {
                using (var context = serviceScope.ServiceProvider.GetService<RMESDbContext>())
                {
                    if (context.Database.IsSqlServer())
                    {
                        context.Database.Migrate();
                    }
                }
            }

            app.UseStaticFiles();
            app.UseSpaStaticFiles();

            // UseAuthentication and UseAuthorization must stay between UseRouting and UseEndpoints
            // so that Authorize attributes on the matched endpoints are enforced.
            app.UseRouting();

            app.UseAuthentication();
            app.UseAuthorization();

            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllerRoute(
                    name: "default",
                    pattern: "{controller}/{action=Index}/{id?}");
                endpoints.MapRazorPages();
            });

            // Registered last, so any request not served by files, controllers or pages gets the
            // React app; in development, requests are proxied to the server started by the npm
            // start script.
            app.UseSpa(spa =>
            {
                spa.Options.SourcePath = "ClientApp";

                if (env.IsDevelopment())
                {
                    spa.UseReactDevelopmentServer(npmScript: "start");
                }
            });
        }
    }
}
