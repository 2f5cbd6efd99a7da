// Stands in for the phone: LVTORVOVIO_SERVER=http://127.0.0.1:5080 dotnet run --project stubs/Device -- [--data DIR], then typed commands.
using System.Reflection;

int at = Array.IndexOf(args, "--data");
var device = new lv.torvovio.device.Device(Assembly.Load("lvtorvovio.android"), at >= 0 && at + 1 < args.Length ? args[at + 1] : "device");
device.Run(Console.In, Console.Out);
