// The host's part: loads the garage scene on the stand-in engine and reads typed commands.
using System;
using UnityEngine;

Garage.Load();
Console.WriteLine("Garage loaded; " + Garage.Commands);
string line;
while (!Application.quitting && (line = Console.ReadLine()) != null)
{
	string output = Garage.Do(line);
	if (output.Length > 0)
		Console.WriteLine(output);
}
