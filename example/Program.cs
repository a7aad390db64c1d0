// dotnet run --project example -- GAME_DIR [WORLD_FILE]
using System;

if (args.Length < 1)
{
    Console.WriteLine("Usage: dotnet run --project example -- GAME_DIR [WORLD_FILE]");
    return 1;
}

Host host = new Host();
host.Boot(args[0], args.Length > 1 ? args[1] : null);
string line;
// Lines are passed to Execute until input ends or the quit command returns false.
while ((line = Console.ReadLine()) != null && host.Execute(line))
{
}
return 0;
