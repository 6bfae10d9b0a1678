using System;
using System.Globalization;

// The start: does what Unity's player does when it loads the game, reading the gamepad from standard input
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Build the office before Show, which needs Money, Level and Player1.
Scenes.Office();
Console.WriteLine(Scenes.Show());
string line;
while ((line = Console.ReadLine()) != null)
{
    Scenes.Play(line);
    Console.WriteLine(Scenes.Show());
}
