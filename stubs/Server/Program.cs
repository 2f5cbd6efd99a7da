// Stands in for the file-sharing service's server: dotnet run --project stubs/Server -- --urls URL [--data DIR] [--country lv] [--quota MB]
using Microsoft.Extensions.Configuration;

var config = new ConfigurationBuilder().AddCommandLine(args).Build();
var app = lv.torvovio.server.Server.Start(config["urls"] ?? "http://127.0.0.1:5080", config["data"] ?? "server-data",
	config["country"] ?? "lv", int.Parse(config["quota"] ?? "1024"));
Console.WriteLine($"Server on {string.Join(", ", app.Urls)}, data in {Path.GetFullPath(config["data"] ?? "server-data")}");
app.WaitForShutdown();
