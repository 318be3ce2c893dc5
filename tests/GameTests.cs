/*
 * Drives the game manager as a player would: each test gets a fresh scene from Scene.Build, puts
 * known bombs into choice slots or the queue, calls a press handler, runs the coroutine clock
 * until nothing waits, and then checks the buttons' scale and labels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The coroutine clock is shared, so these run one after another in this class.
public class GameTests {
	bombChoiceManager manager = Scene.Build();

	GameObject[] choices => new[] { manager.button1, manager.button2, manager.button3 };
	static string Label (GameObject button) => button.GetComponentInChildren<Text>().text;
	static bool OnScreen (GameObject button) => button.transform.localScale != new Vector3(0, 0, 0);
	/// <summary>
	/// Advances two seconds at a time until no routine waits, so every pass ends before the asserts
	/// and none is left on the shared clock for the next test.
	/// </summary>
	static void RunClock () { while (MonoBehaviour.Advance(2)) ; }
	/// <summary>
	/// Damage 2 is also a modifier's amount, which the expected values below rely on.
	/// </summary>
	static Bomb Known (int type, string resource, int delay) => new Bomb { bombType = type, resource = resource, delay = delay, damage = 2 };

	void AssertChoiceRound () {
		Assert.All(choices, b => Assert.True(OnScreen(b)));
		Assert.Equal(manager.buttonChoices.Cast<Bomb>().Select(b => b.ToString()), choices.Select(Label));
		Assert.False(OnScreen(manager.resultsButton));
	}

	[Fact]
	public void StartShowsThreeChoices () => AssertChoiceRound();

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void PickQueuesDamagingBombAndStartsResolvePass (int type) {
		Bomb bomb = Known(type, "goat", 6);
		manager.buttonChoices[1] = bomb;
		manager.bombChoiceButton2Pressed();
		Assert.Equal(new[] { bomb }, manager.bombQueue.Cast<Bomb>());
		Assert.All(choices, b => Assert.False(OnScreen(b)));
		Assert.True(OnScreen(manager.resultsButton));
		Assert.Equal("Be Patient!!!  Checking for bombs...", Label(manager.resultsButton));
		RunClock();
	}

	// A pass follows the pick too, so each delay is one lower again.
	[Theory]
	[InlineData(2, 5, 2)]
	[InlineData(3, 1, 2)]
	[InlineData(4, 3, 4)]
	public void ModifierChangesQueuedBombsOfItsResourceOnly (int type, int delay, int damage) {
		Bomb goat = Known(Bomb.DEAL_DAMAGE, "goat", 4), food = Known(Bomb.HALF_ALL_RESOURCES, "food", 4);
		manager.bombQueue.AddRange(new[] { goat, food });
		// Traced with amount 2 and one pass: type 2 gives goat delay 4+2-1=5, type 3 gives
		// 4-2-1=1, type 4 raises damage 2+2=4 with delay 3; food drops only to 3.
		manager.buttonChoices[2] = Known(type, "goat", 6);
		manager.bombChoiceButton3Pressed();
		RunClock();
		Assert.Equal(new[] { goat, food }, manager.bombQueue.Cast<Bomb>());
		Assert.Equal((delay, damage, 3, 2), (goat.delay, goat.damage, food.delay, food.damage));
	}

	[Fact]
	public void ResolvePassSetsOffBombsOnTheThirdPassOnce () {
		manager.bombQueue.AddRange(new[] { Known(Bomb.DEAL_DAMAGE, "goat", 2), Known(Bomb.HALF_ALL_RESOURCES, "food", 2) });
		string safe = "You're safe this round....";
		foreach (string result in new[] { safe, safe, "You lose 2 goat(s)\nYou lose half of all of your resources\n", safe }) {
			manager.buttonChoices[0] = Known(Bomb.DEAL_DAMAGE, "chicken", 6);
			manager.bombChoiceButton1Pressed();
			RunClock();
			Assert.Equal(result, Label(manager.resultsButton));
			manager.resultsButtonPressed();
		}
		// The chicken bombs start at delay 6, so none of them goes off in these four passes.
		Assert.All(manager.bombQueue.Cast<Bomb>(), b => Assert.Equal("chicken", b.resource));
	}

	[Fact]
	public void ResultsButtonStartsRoundWithNewBombs () {
		object[] first = manager.buttonChoices.ToArray();
		manager.bombChoiceButton1Pressed();
		// A press while the pass still waits is ignored, so no second pass runs beside it.
		manager.resultsButtonPressed();
		Assert.All(choices, b => Assert.False(OnScreen(b)));
		RunClock();
		manager.resultsButtonPressed();
		AssertChoiceRound();
		// None of the first round's choice objects may be offered again.
		Assert.Empty(manager.buttonChoices.ToArray().Intersect(first));
	}
}
