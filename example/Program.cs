// The host's part: loads the garage scene on the stand-in engine and reads typed commands.
using System;
using UnityEngine;

Garage.Load();
Console.WriteLine("Garage loaded. Commands: wait S, click CAPTION, tap NAME, key NAME, axis H V, drive NAME X Y Z, show, scene, quit");
string line;
while (!Application.quitting && (line = Console.ReadLine()) != null)
{
	string output = Garage.Do(line);
	if (output.Length > 0)
		Console.WriteLine(output);
}
