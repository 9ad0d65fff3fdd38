/*
 * Tests ScoreCalculation.ScoreValue directly, without the game host. The prefix of the segment
 * name sets the multiplier kept in the static mul_factor, and the number after the underscore is
 * scored with it.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// mul_factor and the game's other statics are shared, so the assembly attribute runs tests one at
/// a time.
/// </summary>
public class ScoreCalculationTests
{
	[Theory]
	[InlineData("S_20", 20, 1)]
	[InlineData("D_16", 32, 2)]
	[InlineData("T_20", 60, 3)]
	[InlineData("Bull_25", 25, 1)]
	[InlineData("Bull'sEye_25", 50, 2)]
	[InlineData("z_25", 0, 0)]
	public void ScoresASegmentByItsName(string segment, int score, int multiplier)
	{
		Assert.Equal(score, ScoreCalculation.ScoreValue(segment));
		Assert.Equal(multiplier, ScoreCalculation.mul_factor);
	}

	[Fact]
	public void AnUnlistedPrefixKeepsThePreviousValueAndANameWithoutUnderscoreThrows()
	{
		ScoreCalculation.ScoreValue("T_19");
		// Q is no known prefix, so the result stays T_19's 57 rather than being worked out from 5.
		Assert.Equal(57, ScoreCalculation.ScoreValue("Q_5"));
		Assert.ThrowsAny<Exception>(() => ScoreCalculation.ScoreValue("Board"));
	}
}
