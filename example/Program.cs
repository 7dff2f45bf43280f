// The start: builds the level named on the command line, then plays the host events read from
// standard input, one a line, and prints the scene's state after each.
using System;

if (args.Length != 1 || !int.TryParse(args[0], out int number)) {
	Console.Error.WriteLine("usage: dotnet run --project example -- LEVEL < example/moves.txt");
	return 2;
}
var level = new Level(number);
string line;
while ((line = Console.ReadLine()) != null) {
	if (line.Trim() == "") continue;
	var error = level.Play(line);
	if (error != null) {
		Console.Error.WriteLine("skipped: " + error);
	} else {
		Console.WriteLine(line + " -> " + level.State());
	}
}
return 0;
