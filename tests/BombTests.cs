/*
 * Checks Bomb on its own: that new bombs keep damage, delay and resource in range and bring up all
 * five types, and that each type picks its own ToString and ToStringEffect text.
 */
using System.Linq;
using Xunit;

public class BombTests {
	[Fact]
	public void RandomizeKeepsRangesAndBringsUpEveryType () {
		// Two thousand bombs give every type many chances to appear, so the Distinct check below
		// can expect all five.
		Bomb[] bombs = Enumerable.Range(0, 2000).Select(i => new Bomb()).ToArray();
		Assert.All(bombs, b => {
			Assert.InRange(b.damage, 2, 4);
			Assert.InRange(b.delay, 2, 6);
			Assert.Contains(b.resource, bombChoiceManager.gameResources);
		});
		Assert.Equal(new[] {0, 1, 2, 3, 4}, bombs.Select(b => b.bombType).Distinct().OrderBy(t => t));
	}

	[Theory]
	[InlineData(0, "Deal 3 to goat in 5 turns", "You lose 3 goat(s)")]
	[InlineData(1, "Half all the victim's resources in 5 turns", "You lose half of all of your resources")]
	[InlineData(2, "Increase all goat bomb delays by 3", "Invalid bombType in ToStringEffect()!")]
	[InlineData(3, "Decrease all goat bomb delays by 3", "Invalid bombType in ToStringEffect()!")]
	[InlineData(4, "Increase all goat bomb damage levels by 3", "Invalid bombType in ToStringEffect()!")]
	public void TextsFollowTheType (int type, string text, string effect) {
		Bomb bomb = new Bomb { bombType = type, damage = 3, resource = "goat", delay = 5 };
		Assert.Equal(text, bomb.ToString());
		Assert.Equal(effect, bomb.ToStringEffect());
	}
}
