using System;

Start.Run();
string line;
while ((line = Console.ReadLine()) != null && Start.Command(line, Console.Out)) { }
