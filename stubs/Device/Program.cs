// The device program (the host's part of the Android stand-in): starts the app's launcher activity on
// the data folder given on the command line, then reads typed commands line by line and prints what
// happens (toasts, dialogs, activities started and finished, intents for other apps, the app's end).
using Android.Content;
using Android.Host;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: Device DATAFOLDER [--catalogue FILE]   (then commands on standard input; 'help' lists them)");
    return 2;
}

// With a catalogue, the app's remote services (stubs/Server) run here too and the app reaches them
// through the standard proxy variables.
int c = Array.IndexOf(args, "--catalogue");
if (c > 0)
{
    var server = new Server.CatalogueServer(args[c + 1]);
    server.Start();
    Environment.SetEnvironmentVariable("http_proxy", server.ProxyAddress);
    Environment.SetEnvironmentVariable("https_proxy", server.ProxyAddress);
}

var app = typeof(com.mibevo.skbh.Resource).Assembly;
Emulator.Output = line => Console.WriteLine("* " + line);
AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (!Emulator.Exited) Console.WriteLine("* exit"); };

const string help = "screen | tap ID [ROW] | item LISTID ROW | type ID TEXT | select ID POS | check ID | seek ID VALUE [ROW] | menu | option TITLE | drawer | nav ITEMID | dialog BUTTON | cancel | back | media play|pause|next|previous | network wifi|mobile|roaming|none | wait SECONDS | start ACTIVITY key=value... | quit";

try { Emulator.Start(app, args[0]); }
catch (Exception ex) { Console.WriteLine("error: " + ex); }

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || words[0].StartsWith("#")) continue;
    var rest = words.Length > 1 ? words[1].Trim() : "";
    var parts = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int? Row(int i) => parts.Length > i ? int.Parse(parts[i]) : null;
    try
    {
        switch (words[0])
        {
            case "screen": Console.Write(Emulator.Screen()); break;
            case "tap": Emulator.Tap(parts[0], Row(1)); break;
            case "item": Emulator.Item(parts[0], int.Parse(parts[1])); break;
            case "type": Emulator.Type(parts[0], rest.Substring(parts[0].Length).Trim()); break;
            case "select": Emulator.Select(parts[0], int.Parse(parts[1])); break;
            case "check": Emulator.Check(parts[0]); break;
            case "seek": Emulator.Seek(parts[0], int.Parse(parts[1]), Row(2)); break;
            case "menu": foreach (var i in Emulator.OptionsMenu().All) Console.WriteLine("  " + i.Title); break;
            case "option": Emulator.Option(rest); break;
            case "drawer":
                foreach (var i in Emulator.Drawer?.All ?? Enumerable.Empty<MenuItem>())
                    Console.WriteLine($"  {i.ItemId} {i.Title}");
                break;
            case "nav": Emulator.Nav(int.Parse(rest)); break;
            case "dialog": Emulator.DialogButton(rest); break;
            case "cancel": Emulator.Cancel(); break;
            case "back": Emulator.Back(); break;
            case "media": Emulator.Media(rest); break;
            case "network": Emulator.SetNetwork(rest); break;
            case "wait": Emulator.Wait(double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); break;
            case "start":
                var type = app.GetTypes().FirstOrDefault(t => t.Name == parts[0]) ?? throw new ArgumentException("no activity " + parts[0]);
                var intent = new Intent(Emulator.Application, type);
                foreach (var pair in parts.Skip(1).Select(p => p.Split('=', 2)))
                {
                    if (int.TryParse(pair[1], out var n)) intent.PutExtra(pair[0], n);
                    else if (bool.TryParse(pair[1], out var b)) intent.PutExtra(pair[0], b);
                    else intent.PutExtra(pair[0], pair[1]);
                }
                Emulator.StartActivity(intent);
                break;
            case "quit": return 0;
            case "help": Console.WriteLine(help); break;
            default: Console.WriteLine("unknown command; " + help); break;
        }
    }
    catch (Exception ex) when (ex is not OutOfMemoryException)
    {
        Console.WriteLine("error: " + (ex.InnerException ?? ex).Message);
    }
    if (Emulator.Exited) return 0;
}
return 0;
