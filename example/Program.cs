// Starts the game: the scene is built and loaded, then each line of standard input is a command.
using System;

var scene = new Scene ();
Console.WriteLine ("commands: frames N, press|release left|right, key NAME, tap X Y, click NAME, show, quit");
string line;
while (!scene.quit && (line = Console.ReadLine ()) != null)
	scene.Command (line);
