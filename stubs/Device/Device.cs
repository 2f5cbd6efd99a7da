// Stands in for the phone's user and its other apps: each typed command is an input to the device (Android.Host.Phone),
// answered by what it changed on the screen. The device program and the tests run the app through this class.
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Host;

namespace lv.torvovio.device
{
	public class Device
	{
		const string Commands = "screen, tap ID, tap LISTID N [ID], type ID TEXT, menu, menu ID, back, up, answer PATH... | cancel, send PATH..., " +
			"notifications, tap notification N [ACTION], push KEY=VALUE..., token, network on|wifi|mobile|off, broadcast ACTION [PATH], install PACKAGE, java NAME, wait [MS], quit";

		string last;

		// Starts the app kept in dataDir, as the phone does when its icon is tapped.
		public Device(Assembly app, string dataDir)
		{
			Phone.Start(app, dataDir);
			last = Phone.Screen();
		}

		// How long an input gives the app's background work (the server's answers) to reach the screen before it is shown.
		public int SettleMs { get; set; } = 300;

		bool quit;

		// Reads commands one a line until quit or the end of the input, writing the screen first and what changed after each.
		public void Run(TextReader input, TextWriter output)
		{
			output.Write(last);
			for (string line; !quit && (line = input.ReadLine()) != null;)
			{
				output.Write(Execute(line));
				output.Flush();
			}
			if (!quit)
				Execute("quit");
		}

		// Runs one command; returns what it says (a list, an error) and the screen if it changed ("screen" always shows it).
		public string Execute(string line)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return "";
			string said;
			int handed = Phone.Outbox.Count;
			try
			{
				said = Command(words, line);
			}
			catch (Usage)
			{
				said = "error: the commands are " + Commands + "\n";
			}
			catch (Exception e) when (e is InvalidOperationException || e is ArgumentException || e is Android.Content.ActivityNotFoundException)
			{
				said = "error: " + e.Message + "\n";
			}
			catch (Exception e)
			{
				said = "error: " + e + "\n";
			}
			said += string.Concat(Phone.Outbox.Skip(handed).Select(i => "[handed to another app] " + Sent(i) + "\n"));
			var screen = Phone.Screen();
			bool changed = screen != last;
			last = screen;
			return said + (changed || words[0] == "screen" ? screen : said.Length > 0 ? "" : "(screen unchanged)\n");
		}

		string Command(string[] w, string line)
		{
			string Arg(int i) => i < w.Length ? w[i] : null;
			string Need(int i) => Arg(i) ?? throw new Usage();
			int Number(int i) => int.TryParse(Need(i), out int n) ? n : throw new Usage();
			// The line from word i on, as typed (a text with spaces).
			string Rest(int i) => line.Trim().Split(' ', i + 1, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(i) ?? "";
			switch (w[0])
			{
				case "screen":
					return "";
				case "tap" when Need(1) == "notification":
					Phone.TapNotification(Number(2), Arg(3));
					break;
				case "tap" when w.Length == 2 || !int.TryParse(w[2], out _):
					Phone.Tap(Rest(1));
					break;
				case "tap":
					Phone.Tap(w[1], Number(2), Arg(3));
					break;
				case "type":
					Phone.Type(Need(1), Rest(2));
					break;
				case "menu" when w.Length == 1:
					return "menu: " + string.Join(", ", Phone.MenuItems().Select(i => AppResources.Name(i.ItemId))) + "\n";
				case "menu":
					Phone.Menu(w[1]);
					break;
				case "back":
					Phone.Back();
					break;
				case "up":
					Phone.Up();
					break;
				case "answer" when Need(1) == "cancel":
					Phone.Answer(Result.Canceled, null);
					break;
				case "answer":
					Phone.Answer(w.Skip(1).ToArray());
					break;
				case "send":
					Phone.Send(w.Skip(1).Select(Path.GetFullPath).ToArray());
					break;
				case "notifications":
					return Phone.Notifications.Count == 0 ? "(no notifications)\n" : string.Concat(Phone.Notifications.Select((n, i) => "#" + i + " " + n + "\n"));
				case "push":
					Phone.Push(Pairs(w.Skip(1)));
					break;
				case "token":
					Phone.RefreshToken();
					break;
				case "network":
					Phone.Network = Need(1);
					break;
				case "broadcast":
					Phone.Broadcast(Need(1), Arg(2) == null ? null : Path.GetFullPath(Arg(2)));
					break;
				case "install":
					Phone.Install(Need(1));
					break;
				case "java":
					Phone.CallJava(Need(1));
					break;
				case "wait":
					UiThread.Wait(Arg(1) == null ? 1000 : Number(1));
					return "";
				case "quit":
					quit = true;
					Phone.Stop();
					return "";
				default:
					throw new Usage();
			}
			UiThread.Wait(SettleMs);
			return "";
		}

		// An intent another app takes, with the one a chooser offers and the text it carries.
		static string Sent(Intent i) => i.Action == Intent.ActionChooser ? "chooser: " + Sent((Intent)i.GetParcelableExtra(Intent.ExtraIntent))
			: i + (i.GetStringExtra(Intent.ExtraText) is string text ? " text: " + text : "");

		class Usage : Exception
		{
		}

		// KEY=VALUE words; a word with no '=' goes on with the value before it ("title=Hello there").
		static Dictionary<string, string> Pairs(IEnumerable<string> words)
		{
			var pairs = new Dictionary<string, string>();
			string key = null;
			foreach (var word in words)
				if (word.IndexOf('=') is int i && i > 0)
					pairs[key = word.Substring(0, i)] = word.Substring(i + 1);
				else if (key != null)
					pairs[key] += " " + word;
			return pairs;
		}
	}
}
