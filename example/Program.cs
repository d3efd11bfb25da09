// The start: builds the scene (Game), then runs one typed command a line from standard input and shows the screen
// after each. The best score and the sound setting are kept in playerprefs.txt here, or where PLAYERPREFS says.
using System;
using UnityEngine;

PlayerPrefs.path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
var game = new Game();
Console.WriteLine(game.Screen());
string line;
while ((line = Console.ReadLine()) != null)
	Console.WriteLine(game.Command(line) ? game.Screen() : "can't read: " + line);
