// The device stand-in's console: starts MagicStoneServer on 127.0.0.1 and takes typed commands.
using System;
using System.Linq;

public static class StoneConsole
{
    const string Help = "commands: blocks <codes...> | tap | lowpower | silent on|off | quit";

    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 3307;
        string password = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("STONE_PASSWORD") ?? "YOUR_WEBSOCKET_PASSWORD";
        MagicStoneServer stone = new MagicStoneServer(port, password);
        stone.Start();
        Console.WriteLine("magic stone listening on ws://127.0.0.1:" + port);
        Console.WriteLine(Help);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            switch (words[0])
            {
                case "blocks":
                    int[] codes = words.Skip(1).Select(w => int.TryParse(w, out int code) ? code : -1).ToArray();
                    if (codes.Contains(-1)) { Console.WriteLine(Help); break; }
                    stone.Lay(codes);
                    Console.WriteLine("blocks " + stone.BlocksJson());
                    break;
                case "tap": stone.Tap(); break;
                case "lowpower": stone.LowPower(); break;
                case "silent": stone.Silent = words.Length > 1 && words[1] == "on"; break;
                case "quit": stone.Stop(); return 0;
                default: Console.WriteLine(Help); break;
            }
        }
        stone.Stop();
        return 0;
    }
}
