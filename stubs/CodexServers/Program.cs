// Stand-in for the two outside servers the data service calls, which cannot be had here:
//  - the update server (Codex365UpdateServerCallers, CodexServersConfiguration): server/info,
//    getcurrentdatabaseinfo, getupdatelist/{since}, getupdatekey/... and the package files, all
//    computed from the folder of update packages named in codexservers.json;
//  - the licence/activation server (Codex365GlobalLicenseServiceCaller, Codex365GlobalAppServiceCaller,
//    CodexActivationServiceCaller): it always refuses.
// It listens on 127.0.0.1 only (CodexServers:Url).
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace CodexServers
{
    public static class CodexServersStub
    {
        public static void Main(string[] args) => Build(args).Run();

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Configuration.AddJsonFile("codexservers.json", optional: true).AddCommandLine(args);
            var settings = builder.Configuration.GetSection("CodexServers");
            builder.WebHost.UseUrls(settings["Url"] ?? "http://127.0.0.1:7790");
            var app = builder.Build();

            string folder = Path.GetFullPath(settings["PackagesFolder"] ?? "packages");
            const string update = "api/codex365update/v1/";
            const string activation = "volume/codex365licensemanager/api/v1/activation/";

            // Update server.
            var info = settings.GetSection("UpdateServerInfo").Get<UpdateServerInfo>();
            app.MapGet(update + "server/info", () => info);
            app.MapGet("api/codexr4update/v1/server/info", () => info);

            app.MapGet(update + "getcurrentdatabaseinfo", () =>
            {
                var packages = Packages(folder);
                int Quantity(string prefix) => packages.Where(p => p.Prefix == prefix).Select(p => p.End).DefaultIfEmpty(0).Max();
                return new
                {
                    LastUpdateDate = packages.Select(p => p.Date).DefaultIfEmpty(DateTime.MinValue).Max(),
                    CodexDocumentQuantity = Quantity("c365["),
                    CGLDocumentQuantity = Quantity("l365["),
                    DRADEVODocumentQuantity = Quantity("i365["),
                };
            });

            app.MapGet(update + "getupdatelist/{since?}", (HttpRequest request, int? since) =>
            {
                string files = $"{request.Scheme}://{request.Host}/{update}packages/";
                return Packages(folder).Where(p => p.Begin >= (since ?? 0)).OrderBy(p => p.Begin).Select((p, i) =>
                {
                    byte[] data = File.ReadAllBytes(p.Path);
                    string url = files + p.Name;
                    return new
                    {
                        id = i + 1,
                        UpdateFileName = p.Name,
                        UpdateIdentificator = Path.GetFileNameWithoutExtension(p.Name),
                        p.Begin,
                        p.End,
                        p.Date,
                        Size = data.Length,
                        Hash_SHA256 = Convert.ToHexString(SHA256.HashData(data)),
                        Hash_SHA512 = Convert.ToHexString(SHA512.HashData(data)),
                        URL_GE1 = url,
                        URL_US1 = url,
                        URL_EU1 = url,
                    };
                }).ToList();
            });

            app.MapGet(update + "packages/{name}", (string name) =>
            {
                string path = Path.Combine(folder, Path.GetFileName(name));
                return File.Exists(path) ? Results.File(path, "application/octet-stream") : Results.NotFound();
            });

            // getupdatekey/{codexkey}/{machineid1}/{machineid2}/{machineid3}/{updateid}: the client puts
            // its values in the path unescaped and some may be empty, so only the last segment is read.
            app.MapGet(update + "getupdatekey/{**path}", (string path) =>
            {
                string name = path.Split('/').Last() + ".codex365update";
                string password = settings[$"PackagePasswords:{name}"];
                return password == null
                    ? new { id = Guid.NewGuid(), Message = "Unknown update", CodexResponseStatus = 1, UpdateEncryptionKey = (string)null }
                    : new { id = Guid.NewGuid(), Message = "", CodexResponseStatus = 0, UpdateEncryptionKey = password };
            });

            // Licence and activation server: always refuses.
            object refusal = new { envelope_version = 1, codex365_activation_status = 1, codex365_activation_responce_encrypted = (string)null, codex365_globalkeyid = (string)null };
            app.MapGet(activation + "tryactivate", () => refusal);
            app.MapGet(activation + "tryvalidate", () => refusal);
            app.MapGet(activation + "footprint", () => "stand-in: no activation server");
            app.MapGet("api/codex365applications/v1/applications", () => Results.StatusCode(StatusCodes.Status403Forbidden));
            app.MapGet(update + "getcurrentinfo", () => Results.StatusCode(StatusCodes.Status403Forbidden));

            return app;
        }

        /// <summary>
        /// The package files of the folder, named as the data service expects them:
        /// c365[begin-end].codex365update (Codex), l365[...] (CGL), i365[...] (DRADEVO).
        /// </summary>
        private static List<Package> Packages(string folder)
        {
            var name = new Regex(@"^([cli]365\[)(\d+)-(\d+)\]\.codex365update$", RegexOptions.IgnoreCase);
            if (!Directory.Exists(folder)) return new List<Package>();
            return Directory.GetFiles(folder).Select(f => (Path: f, Match: name.Match(Path.GetFileName(f)))).Where(f => f.Match.Success)
                .Select(f => new Package(f.Path, Path.GetFileName(f.Path), f.Match.Groups[1].Value.ToLower(),
                    int.Parse(f.Match.Groups[2].Value), int.Parse(f.Match.Groups[3].Value), File.GetLastWriteTime(f.Path)))
                .ToList();
        }

        private record Package(string Path, string Name, string Prefix, int Begin, int End, DateTime Date);

        /// <summary>The identity answered at server/info, read from the settings.</summary>
        public class UpdateServerInfo
        {
            public string Version { get; set; } = "";
            public int MajorVersion { get; set; }
            public int MinorVersion { get; set; }
            public int BuildNumber { get; set; }
            public int Revision { get; set; }
            public int PlatformId { get; set; }
            public int Status { get; set; }
            public int ProductCode { get; set; }
            public string Signature { get; set; } = "";
            public string Description { get; set; } = "";
            public string Message { get; set; } = "";
            public int Zone { get; set; }
            public string URL { get; set; } = "";
        }
    }
}
