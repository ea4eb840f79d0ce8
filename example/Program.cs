using System;
using UnityEngine;

// The start: builds the title scene, then reads one command a line until the input ends or the game quits.
Host.Start("TitleScene");
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    Host.Execute(line);
}
