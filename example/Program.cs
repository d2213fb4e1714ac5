// The host, in Unity's place: builds the scene, then plays the player's clicks.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static GameOver Run(params string[] args) {
		// Only arguments of the form key=value become string prefs; an argument with no '=' is a
		// button name, clicked later, and one with two or more '=' is dropped.
		foreach (string[] pref in args.Select(a => a.Split('=')).Where(p => p.Length == 2)) PlayerPrefs.SetString(pref[0], pref[1]);
		// In the stub this clears the scene list, so objects from an earlier Run cannot be hit,
		// and it sets the level name to "GameOver".
		Application.LoadLevel("GameOver");
		GameOver screen = new GameObject().AddComponent<GameOver>();
		screen.gameObject.AddComponent<AudioSource>();
		int x = 0;
		// Each public GameObject field gets its own object at x = 1, 2, 3 in field order, so a
		// click at one position hits only that object; dialog starts at y = -5.
		foreach (var f in typeof(GameOver).GetFields()) {
			if (f.FieldType == typeof(AudioClip)) f.SetValue(screen, new AudioClip());
			if (f.FieldType != typeof(GameObject)) continue;
			GameObject o = new GameObject();
			o.transform.position = new Vector3 { x = ++x, y = f.Name == "dialog" ? -5f : 0f };
			o.AddComponent<Collider>();
			o.AddComponent<TextMesh>();
			// Raycast skips inactive objects, so these three panels cannot be clicked while
			// hidden.
			o.SetActive(!new[] { "crash", "timeUp", "loading" }.Contains(f.Name));
			f.SetValue(screen, o);
		}
		screen.SendMessage("Start");
		// The first Update runs with the mouse button up flag false, so it sees no click.
		screen.SendMessage("Update");
		foreach (string button in args.Where(a => !a.Contains('='))) {
			// GetField returns null for a name that is not a public field, and the cast then
			// throws.
			Input.mousePosition = ((GameObject)typeof(GameOver).GetField(button).GetValue(screen)).transform.position;
			Input.mouseButtonUp = true;
			screen.SendMessage("Update");
			Input.mouseButtonUp = false;
		}
		return screen;
	}

	static void Main(string[] args) {
		GameOver s = Run(args);
		Console.WriteLine($"crash {s.crash.activeSelf}, timeUp {s.timeUp.activeSelf}, loading {s.loading.activeSelf}, dialog {s.dialog.transform.position.y}, volume {s.audio.volume}");
		Console.WriteLine($"|{string.Join("|", new[] { s.levelTxt, s.coinTxt, s.earningTxt, s.totalEarningTxt }.Select(o => o.GetComponent<TextMesh>().text))}|, level {Application.loadedLevelName}, URL {Application.openedURL}");
	}
}
