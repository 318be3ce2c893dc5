// Does the engine's part: builds the scene's objects, calls Start, routes typed presses to the
// button handlers, moves the clock in real time and shows the label of each button on screen.
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

bombChoiceManager manager = Scene.Build();
GameObject[] buttons = { manager.button1, manager.button2, manager.button3, manager.resultsButton };
Action[] handlers = { manager.bombChoiceButton1Pressed, manager.bombChoiceButton2Pressed, manager.bombChoiceButton3Pressed, manager.resultsButtonPressed };
string[] keys = { "1", "2", "3", "r" };
string shown = null;
Show();
for (string line; (line = Console.ReadLine()?.Trim()) != null && line != "q";) {
	int i = Array.IndexOf(keys, line);
	if (i < 0)
		Console.WriteLine("Type 1, 2 or 3 to pick a bomb, r for the results button, q to quit.");
	else if (buttons[i].transform.localScale.x == 0)
		Console.WriteLine("That button is not on screen.");
	else {
		handlers[i]();
		Show();
		for (bool waiting = true; waiting; Show()) {
			Thread.Sleep(100);
			waiting = MonoBehaviour.Advance(0.1f);
		}
	}
}

void Show() {
	string screen = "";
	for (int i = 0; i < buttons.Length; i++)
		if (buttons[i].transform.localScale.x != 0)
			screen += $"[{keys[i]}] {buttons[i].GetComponentInChildren<Text>().text}\n";
	if (screen != shown) Console.WriteLine(shown = screen);
}

public static class Scene {
	/// The objects a scene holds: four buttons with a Text label each, and the manager with its clips.
	public static bombChoiceManager Build() {
		bombChoiceManager manager = new GameObject("bombChoiceManager").AddComponent<bombChoiceManager>();
		manager.button1 = Button("button1");
		manager.button2 = Button("button2");
		manager.button3 = Button("button3");
		manager.resultsButton = Button("resultsButton");
		manager.boom = new AudioClip { name = "boom" };
		manager.safe = new AudioClip { name = "safe" };
		manager.Start();
		return manager;
	}

	static GameObject Button(string name) {
		GameObject button = new GameObject(name);
		new GameObject("Text").AddComponent<Text>().transform.SetParent(button.transform);
		return button;
	}
}
