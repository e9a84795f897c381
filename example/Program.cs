using System;
using System.IO;
using System.Linq;
using UnityEngine;

// Starts the game at scene 0, then takes one typed line at a time: a button's handler name,
// `wait S`, `hit TAG`, `back` or `quit`. After each line, one frame, then what the screen shows.
PlayerPrefs.path = "playerprefs.txt";
Scenes.Load(0);
Print();
string line;
while (!Application.quitAsked && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
	var words = line.Trim().Split(' ');
	try
	{
		if (words[0] == "wait")
			Scenes.Wait(float.Parse(words[1]));
		else if (words[0] == "hit")
			Scenes.Hit(words[1]);
		else if (words[0] == "back")
			Engine.Focus();
		else if (!Scenes.Click(words[0]))
			Console.WriteLine("no button " + words[0]);
		Scenes.Frame();
	}
	catch (Exception e)
	{
		Console.WriteLine("error: " + (e.InnerException ?? e).Message);
	}
	Print();
}

static void Print()
{
	var behaviours = Engine.Behaviours();
	Console.WriteLine("shown: " + string.Join(" ", behaviours.OfType<UIPanel>().Where(p => p.alpha > 0).Select(p => p.name)));
	Console.WriteLine("labels: " + string.Join(" ", behaviours.OfType<UILabel>().Where(l => !string.IsNullOrEmpty(l.text)).Select(l => l.name + "=" + l.text)));
	Console.WriteLine("off: " + string.Join(" ", Engine.objects.Where(o => !o.activeSelf || o.GetComponent<Collider>()?.enabled == false).Select(o => o.name)));
	Console.WriteLine("saved: " + (File.Exists(PlayerPrefs.path) ? string.Join(" ", File.ReadAllLines(PlayerPrefs.path)) : ""));
}
