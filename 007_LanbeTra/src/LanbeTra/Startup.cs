/*
 * Sets up dependency injection and the request pipeline for the host built in Program.
 * ConfigureServices reads the updater runtime policy and registers the database, configuration,
 * firewall and data-access services, the background download service and SignalR. It also turns on
 * Npgsql's legacy timestamp behaviour. Configure first runs Program.ReadCodexLicense so the
 * license state is set before the pipeline is assembled. It then adds error handling, CORS, static
 * files, routing, the firewall middleware, and the MVC and hub endpoints.
 */
using CodexDataServices.Configuration.CodexGlobalServers;
using CodexDataServices.Services.Internal;
using CodexLocalUpdateServices.LongRuningServices;
using CodexLocalUpdateServices.LongRuningServices.Hub;
using CodexLocalUpdateServices.RunTimePolicy;
using Codex.Codex365.Service.Interface;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using LanbeTra.Services;
using LanbeTra.Services.DBConfiguration;
using LanbeTra.Services.DBConnectionChecker;
using LanbeTra.CodexFirewall;
using LanbeTra.Information.DB;

namespace LanbeTra
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {



            var updaterRunTimePolicy = Codex365UpdaterRunTimePolicyConfiguration.Instance;
            updaterRunTimePolicy.ReadConfiguraiton();

            // FindSystemTimeZoneById throws when the id is unknown on the machine, and that
            // exception would abort service registration and the host start.
            TimeZoneInfo localTimeZone = TimeZoneInfo.FindSystemTimeZoneById("Georgian Standard Time");


            services.AddScoped<ICodex365V1CUF365IOService, Codex.Codex365.DataUpdateLocalService.Codex365V1CUF365IOService>();

            // The database configuration is one shared instance, so every scoped
            // DBInformationService refreshes that same object when it is constructed.
            services.AddSingleton<IDBConfiguration, DBCongifurationState>();


            services.AddScoped<IInternalModeService, InternalModeService>();

            services.AddScoped<ICodexGlobalServersUriConfiguration, CodexDataServices.Configuration.CodexGlobalServersUriConfigurationState>();
            services.AddScoped<IDBInformationService, DBInformationService>();



            services.AddScoped<IConnectionChekerFactory, ConnectionChekerFactory>();

            services.AddScoped<Codex365FirewallLocalAccessOnlyActionFilter>(container
                => new Codex365FirewallLocalAccessOnlyActionFilter());

            services.AddScoped<Codex.Codex365.CodexR365DataInterface.ICodex365V1ClientDataAccessAPI, Codex365ClientDataAccessV1APIPostgress>();
            services.AddScoped<Codex.Codex365.CodexR4DataInterface.ICodex365InternalV1DataAccessAPI, Codex365InternalDataAccessV1APIPostgress>();

            services.AddHostedService<LongCodexUpdateDownloadProcess>();
            services.AddSignalR();

            // This switch is process-wide and applies to all later Npgsql use, including the
            // DBInformationService queries.
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);

            var builder = services.AddControllersWithViews();

            builder.AddRazorRuntimeCompilation();       
            services.AddDistributedMemoryCache();
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
              Program.ReadCodexLicense();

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


                app.UseCors(options => options.AllowAnyOrigin());

            // Static files are served ahead of routing and the firewall middleware, so a matching
            // file is returned without passing through that middleware.
            app.UseStaticFiles();

            app.UseRouting();

            // Placed after routing and before the endpoints, this middleware runs on routed
            // requests ahead of the controllers and the hub.
            app.UseMiddleware<Codex365FirewallMidleware>();

            app.UseEndpoints(endpoints =>
            {


                // A request to "/" resolves to the Index action of CodexDashboardHome, and id is
                // optional.
                endpoints.MapControllerRoute(
                    name: "default",
                    pattern: "{controller=CodexDashboardHome}/{action=Index}/{id?}");

                endpoints.MapHub<CodexUpdateProcessHub>("/hubs/codexupdateprocesshub");

            });
        }
    }

    public class TimezoneOptions
    {
        public string Id { get; set; }
    }
}
