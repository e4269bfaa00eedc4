using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's stand-in keeps one static scene
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the arena that examples/Arena loads, with the inputs a player types
public class GameTests {

	PlayerController player;
	PlayerController2 player2;

	/// <summary>
	/// xUnit makes a new instance for every test, so each test starts from a fresh Load.
	/// </summary>
	public GameTests() {
		Arena.Load();
		// The scene's Start, then the Start of the bags that it spawned
		Scene.Run(2);
		player = GameObject.Find("Player").GetComponent<PlayerController>();
		player2 = GameObject.Find("Player2").GetComponent<PlayerController2>();
	}

	static void Play(string line, int times = 1) {
		for (int i = 0; i < times; i++) {
			Arena.Play(line);
		}
	}

	// Places the spawned bags on the given cells (x, z pairs), the others out of the arena
	static GoldScript[] PlaceBags(params float[] cells) {
		GoldScript[] bags = Object.FindObjectsOfType<GoldScript>();
		for (int i = 0; i < bags.Length; i++) {
			// Cells must come in pairs, because an odd count reads past the end and throws.
			// PlaceBags(-50, 0) puts bag 0 at (-50, 0) and the rest at (0, 1100).
			bags[i].transform.position = 2 * i < cells.Length ? new Vector3(cells[2 * i], 0, cells[2 * i + 1]) : new Vector3(0, 0, 1100);
		}
		return bags;
	}

	static void AssertAt(Component thing, float x, float z) {
		Vector3 position = thing.transform.position;
		// The positions are compared exactly, with no tolerance.
		Assert.Equal((x, z), (position.x, position.z));
	}

	// A dropped bag lies 10 or 20 off the player in both x and z
	static void AssertDroppedNear(GoldScript bag, float x, float z) {
		Vector3 position = bag.transform.position;
		Assert.Contains(Math.Abs(position.x - x), new[] { 10f, 20f });
		Assert.Contains(Math.Abs(position.z - z), new[] { 10f, 20f });
	}

	static AxeScript[] Axes() {
		return Object.FindObjectsOfType<AxeScript>();
	}

	static StringWriter CaptureLog() {
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	[Fact]
	public void MatchStartsWithFourBagsOnTheGoldGrid() {
		GoldScript[] bags = Object.FindObjectsOfType<GoldScript>();
		Assert.Equal(new[] { "light", "medium", "heavy", "light" }, bags.Select(b => b.tag));
		foreach (GoldScript bag in bags) {
			Vector3 position = bag.transform.position;
			Assert.InRange(position.x, -50, 50);
			Assert.InRange(position.z, -20, 20);
			Assert.Equal(0, position.x % 10);
			Assert.Equal(0, position.z % 10);
			(int min, int max) = bag.tag == "light" ? (1, 2) : bag.tag == "medium" ? (4, 6) : (8, 11);
			Assert.InRange(bag.goldAmount, min, max);
		}
	}

	[Fact]
	public void PlayersWalkCellByCellUntilAnEdgeOrABlocker() {
		PlaceBags();
		// Each Play is one second and moves a player one cell of 10, so Player goes from -60 to
		// -50.
		Play("Horizontal=1 Horizontal2=-1");
		AssertAt(player, -50, 0);
		AssertAt(player2, 50, 0);

		Play("Vertical=1 Vertical2=-1", 3);
		Play("Horizontal=1 Horizontal2=-1");
		AssertAt(player, -40, 30);
		AssertAt(player2, 40, -30);
		// Blockers stand at (-30, 30) and (30, -30)
		Play("Horizontal=1 Horizontal2=-1");
		AssertAt(player, -40, 30);
		AssertAt(player2, 40, -30);

		// z stops at 70, the edge, so the next Play leaves both players in place.
		Play("Vertical=1 Vertical2=-1", 4);
		AssertAt(player, -40, 70);
		AssertAt(player2, 40, -70);
		Play("Vertical=1 Vertical2=-1");
		AssertAt(player, -40, 70);
		AssertAt(player2, 40, -70);

		// Each player reads its own direction buttons
		Play("Left");
		AssertAt(player, -50, 70);
		AssertAt(player2, 40, -70);
		Play("Right2");
		AssertAt(player, -50, 70);
		AssertAt(player2, 50, -70);
	}

	[Fact]
	public void PickingUpGoldSlowsThePlayerAndEveryFourthPickupSpawnsGold() {
		// Each player starts one cell from a bag, so its first step picks the bag up.
		GoldScript[] bags = PlaceBags(-50, 0, 50, 0, -40, 0, 40, 0);
		Play("Horizontal=1 Horizontal2=-1");
		Assert.Equal(new[] { bags[0].gameObject }, player.carriedGold);
		Assert.Equal(new[] { bags[1].gameObject }, player2.carriedGold);
		AssertAt(bags[0], -50, 1100);
		AssertAt(bags[1], 50, 1100);
		// MoveDur adds 0.05 per gold to 0.25, so a bag of 10 gives 0.75. The check holds to 4
		// decimals.
		Assert.Equal(0.25f + bags[0].goldAmount * 0.05f, player.MoveDur, 4);
		Assert.Equal(0.25f + bags[1].goldAmount * 0.05f, player2.MoveDur, 4);
		Assert.Equal(4, Object.FindObjectsOfType<GoldScript>().Length);

		// The second pickups make four in all, and the bag count goes from 4 to 8.
		Play("Horizontal=1 Horizontal2=-1");
		Assert.Equal(2, player.carriedGold.Count);
		Assert.Equal(2, player2.carriedGold.Count);
		Assert.Equal(8, Object.FindObjectsOfType<GoldScript>().Length);
	}

	[Fact]
	public void CarriedGoldIsBankedAtTheOwnShrine() {
		GoldScript[] bags = PlaceBags(-60, 10, -70, 10, 60, 10, 70, 10);
		Play("Vertical=1 Vertical2=1");
		Play("Horizontal=-1 Horizontal2=1");
		// The pool shows the two amounts added up, as text.
		Assert.Equal((bags[0].goldAmount + bags[1].goldAmount).ToString(), player.tGoldPool.text);
		Assert.Equal((bags[2].goldAmount + bags[3].goldAmount).ToString(), player2.tGoldPool.text);
		Assert.Empty(player.carriedGold);
		Assert.Empty(player2.carriedGold);
	}

	[Fact]
	public void AThrownAxeFliesUntilAnEdgeOrABlocker() {
		PlaceBags();
		Play("Vertical2=-1", 3);
		Play("Horizontal2=-1");
		// Player faces up from (-60, 0), Player2 faces left from (50, -30) at the blocker at (30, -30)
		Play("Throw Throw2");
		AxeScript[] axes = Axes();
		Assert.Equal(2, axes.Length);
		// Player's axe flies up to the edge at z 70. Player2's axe stops one cell short of the
		// blocker.
		AssertAt(axes[0], -60, 70);
		AssertAt(axes[1], 40, -30);
		Assert.False(player.bHasAxe);
		Assert.False(player2.bHasAxe);
		Assert.False(player.playerAxe.renderer.enabled);
		Assert.False(player2.playerAxe.renderer.enabled);
	}

	[Fact]
	public void TheAxeComesBackOnItsCellOrBesideTheShrine() {
		PlaceBags();
		Play("Throw Throw2");
		// Seven steps take Player from (-60, 0) onto its axe at (-60, 70). The axe left is
		// Player2's, thrown up from (60, 0).
		Play("Vertical=1", 7);
		Assert.True(player.bHasAxe);
		Assert.True(player.playerAxe.renderer.enabled);
		AssertAt(Axes().Single(), 60, 70);

		// Player2 steps onto (70, 20), a side cell of its shrine
		Play("Horizontal2=1");
		Play("Vertical2=1", 2);
		Assert.True(player2.bHasAxe);
		Assert.True(player2.playerAxe.renderer.enabled);
	}

	[Fact]
	public void AnAxeThatReachesThePlayerDropsItsGoldAndStunsIt() {
		GoldScript[] bags = PlaceBags(-60, 10, 60, 10);
		Play("Vertical=1 Vertical2=1");
		Play("Horizontal=1 Horizontal2=-1");
		// At (-50, 10) and (50, 10), facing each other
		Play("Throw Throw2");
		Play("");
		Assert.Empty(Axes());
		Assert.Empty(player.carriedGold);
		Assert.Empty(player2.carriedGold);
		AssertDroppedNear(bags[0], -50, 10);
		AssertDroppedNear(bags[1], 50, 10);

		Play("Vertical=1 Vertical2=1");
		AssertAt(player, -50, 10);
		AssertAt(player2, 50, 10);
		// The stun runs 60 frames per second, and the cast truncates, so a StunDur of 1.5 gives 90
		// frames.
		Scene.Run((int)(player.StunDur * 60));
		Play("Vertical=1 Vertical2=1");
		AssertAt(player, -50, 20);
		AssertAt(player2, 50, 20);
		// An axe that hits is gone, so neither player gets it back.
		Assert.False(player.bHasAxe);
		Assert.False(player2.bHasAxe);
	}

	[Fact]
	public void GoldDroppedInACornerLandsInTheArena() {
		GoldScript[] bags = PlaceBags(-60, 10, 60, 10, -60, 20, 60, 20);
		Play("Vertical=1 Vertical2=1", 7);
		Play("Horizontal=-1 Horizontal2=-1");
		Play("Horizontal=-1", 4);
		// Player2 at (50, 70) throws at Player in the corner (-110, 70)
		Play("Throw2", 2);
		Play("Horizontal2=1", 6);
		// Player at (-100, 70) throws at Player2 in the corner (110, 70)
		Play("Horizontal=1");
		Play("Throw", 3);
		Assert.Empty(player.carriedGold);
		Assert.Empty(player2.carriedGold);
		foreach (GoldScript bag in bags) {
			// The arena spans x -110 to 110 and z -70 to 70.
			Assert.InRange(bag.transform.position.x, -110, 110);
			Assert.InRange(bag.transform.position.z, -70, 70);
		}
	}

	[Fact]
	public void AnUntaggedBagIsNotFilledAndNoAxeIsThrownOutOfTheArena() {
		// A bag with none of the three tags
		GameObject bag = (GameObject)Object.Instantiate(GameObject.Find("Main Camera").GetComponent<GameLogic>().GoldTypes[0], new Vector3(), Quaternion.identity);
		bag.tag = "Untagged";
		StringWriter log = CaptureLog();
		// One frame lets the copy's Start run and log.
		Scene.Run(1);
		Assert.Contains("Connot fill treasure bag", log.ToString());

		// No throw out of the arena from its edge
		PlaceBags();
		// Five steps take the players to x -110 and 110, the side edges, each facing outward.
		Play("Horizontal=-1 Horizontal2=1", 5);
		Play("Throw Throw2");
		Assert.Empty(Axes());
		Assert.True(player.bHasAxe);
		Assert.True(player2.bHasAxe);
	}

	[Fact]
	public void PlayersThrowToTheLeftHitsPlayer2OneCellAwayThroughGameLogic() {
		GoldScript[] bags = PlaceBags(60, 10);
		Play("Vertical=1 Vertical2=1");
		Play("Horizontal=1 Horizontal2=-1", 7);
		Play("Horizontal=-1 Horizontal2=-1");
		// Player at (0, 10) faces left, Player2 at (-20, 10) carries a bag
		Assert.Single(player2.carriedGold);
		StringWriter log = CaptureLog();
		Play("Throw");
		Assert.Contains("Player Two Hit!", log.ToString());
		Assert.Empty(player2.carriedGold);
		AssertDroppedNear(bags[0], -20, 10);
		Assert.Empty(Axes());
		// Stunned, and no longer slowed by the dropped bag
		Assert.Equal(0.15f, player2.MoveDur);
		Play("Horizontal2=1");
		AssertAt(player2, -20, 10);
	}
}
