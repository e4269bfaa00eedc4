// The host's part for the game's scripts: lays out the objects that they look up by name,
// then runs frames on the inputs typed on standard input and prints the state of the arena.
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Arena {

	// Builds the arena from an empty scene; the start and the tests load it the same way
	public static void Load() {
		// The tests call this once per test, so every load starts over from an empty scene.
		Scene.LoadEmpty();

		// The tests reach GameLogic by this object's name.
		GameLogic gameLogic = new GameObject("Main Camera").AddComponent<GameLogic>();
		GameObject blockers = Place("EnvironmentalBlockers", 0, 0);
		// The tests count on blockers at exactly (-30, 30) and (30, -30).
		Place("Blocker", -30, 30).transform.SetParent(blockers.transform);
		Place("Blocker", 30, -30).transform.SetParent(blockers.transform);
		gameLogic.EnvironmentalBlockers = blockers;
		// Each bag's tag is its prefab name. The untagged-bag test copies GoldTypes[0], the light
		// bag.
		gameLogic.GoldTypes = new GameObject[] { Bag("light"), Bag("medium"), Bag("heavy") };

		// With none thrown, the tests expect FindObjectsOfType to return no AxeScript, so this
		// prefab must not be listed.
		GameObject axe = Scene.Prefab("Axe");
		axe.AddComponent<AxeScript>();
		axe.AddComponent<Collider>();

		GameObject player = Place("Player", -60, 0);
		player.AddComponent<Collider>();
		PlayerController playerController = player.AddComponent<PlayerController>();
		playerController.Axe = axe;
		playerController.tGoldPool = new GameObject("GoldPool").AddComponent<Text>();

		GameObject player2 = Place("Player2", 60, 0);
		player2.AddComponent<Collider>();
		PlayerController2 playerController2 = player2.AddComponent<PlayerController2>();
		playerController2.Axe = axe;
		playerController2.tGoldPool = new GameObject("GoldPool2").AddComponent<Text>();

		// The tests read these renderers' enabled flag to see whether a player holds its axe.
		new GameObject("playerAxe").AddComponent<Renderer>();
		new GameObject("playerAxe2").AddComponent<Renderer>();
	}

	static GameObject Place(string name, float x, float z) {
		GameObject placed = new GameObject(name);
		// y stays 0, since only x and z are printed or compared.
		placed.transform.position = new Vector3(x, 0, z);
		return placed;
	}

	static GameObject Bag(string tag) {
		GameObject bag = Scene.Prefab(tag);
		bag.tag = tag;
		bag.AddComponent<GoldScript>();
		return bag;
	}

	// Holds the inputs that a line names for its first frame, then runs one second of the game
	public static void Play(string line) {
		// Each word is Name or Name=value, and a bare name is held at 1. "Left Horizontal2=-1"
		// holds Left at 1 and Horizontal2 at -1. An empty line holds nothing but still runs the
		// second.
		foreach (string input in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			string[] nameAndValue = input.Split('=');
			// A value that is not a number makes float.Parse throw, which ends Main.
			Input.Hold(nameAndValue[0], nameAndValue.Length > 1 ? float.Parse(nameAndValue[1]) : 1);
		}
		Scene.Run(60);
	}

	static void Main() {
		Load();
		// The scene's Start, then the Start of the bags that it spawned
		Scene.Run(2);
		PrintState();
		string line;
		// The loop stops at the end of standard input.
		while ((line = Console.ReadLine()) != null) {
			Play(line);
			PrintState();
		}
	}

	static void PrintState() {
		PlayerController player = GameObject.Find("Player").GetComponent<PlayerController>();
		PlayerController2 player2 = GameObject.Find("Player2").GetComponent<PlayerController2>();
		PrintPlayer(player, player.carriedGold.Count, player.tGoldPool, player.bHasAxe);
		PrintPlayer(player2, player2.carriedGold.Count, player2.tGoldPool, player2.bHasAxe);
		foreach (GoldScript gold in Object.FindObjectsOfType<GoldScript>()) {
			Vector3 position = gold.transform.position;
			// Carried bags lie off the arena (the tests find them at z 1100), so this bound leaves
			// them out. Player's bounds serve for the whole arena.
			if (Math.Abs(position.x) <= player.xBountry && Math.Abs(position.z) <= player.zBountry) {
				Console.WriteLine("gold " + gold.tag + " " + gold.goldAmount + " at " + Cell(position));
			}
		}
		foreach (AxeScript axe in Object.FindObjectsOfType<AxeScript>()) {
			Console.WriteLine("axe at " + Cell(axe.transform.position));
		}
	}

	static void PrintPlayer(Component player, int carrying, Text pool, bool hasAxe) {
		Console.WriteLine(player.gameObject.name + " at " + Cell(player.transform.position) + " carrying " + carrying + " pool \"" + pool.text + "\" axe " + (hasAxe ? "yes" : "no"));
	}

	static string Cell(Vector3 position) {
		return "(" + position.x + ", " + position.z + ")";
	}
}
