// The start: plays the Unity player's part on the stand-in engine, one typed mouse move a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Player.Start(Scenes.Build, "menu");
Player.Frame();
Scenes.Print();
string line;
while ((line = Console.ReadLine()) != null) {
	var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	var n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
	var move = n.Any(float.IsNaN) ? "" : w[0] + n.Length;
	if (move == "wait1") Player.Wait(n[0]);
	else if (move == "press2") Player.Press(n[0], n[1]);
	else if (move == "release2") Player.Release(n[0], n[1]);
	else {
		Console.WriteLine("moves: press X Y | release X Y | wait S");
		continue;
	}
	Scenes.Print();
}
