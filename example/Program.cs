// The start: plays the engine's part, one command a line from standard input (see README).
using System;

Host host = new Host();
string line;
while ((line = Console.ReadLine()) != null)
	host.Run(line);
