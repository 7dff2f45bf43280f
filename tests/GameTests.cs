using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share statics, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scripts as Unity does, in the example's scene: the stand-in's frame loop,
/// SendMessage and the host-set Input.
/// </summary>
public class GameTests {
	/// <summary>
	/// Each drag starts at the centre of the 800 by 600 screen that Level sets and moves 200
	/// pixels; the screen origin is bottom left, so y 500 is up.
	/// </summary>
	const string Right = "drag 400 300 600 300";
	const string Left = "drag 400 300 200 300";
	const string Up = "drag 400 300 400 500";

	/// <summary>
	/// xUnit builds a new instance for each test, so this resets the shared statics before every
	/// test; the fixed seed makes placement repeat from run to run.
	/// </summary>
	public GameTests () {
		Random.InitState(7);
		Bonus.starscount = 0;
		Danger.flagHit = Danger.flagboxjump = false;
		DieScript.flagHit = false;
		AudioListener.volume = 1f;
	}

	/// <summary>
	/// Level.Play returns null only when the line was played, so an unusable line fails the test
	/// here.
	/// </summary>
	static void Play (Level level, params string[] lines) {
		foreach (var line in lines) {
			Assert.Null(level.Play(line));
		}
	}

	/// <summary>
	/// One turn is entering the newest junction, swiping right inside it and leaving it; from
	/// heading 1 a single turn gives heading 2.
	/// </summary>
	static void TurnRight (Level level, int turns) {
		for (int i = 0; i < turns; i++) {
			Play(level, "enter TurnBar", Right, "exit TurnBar");
		}
	}

	static float HeroX (Level level) {
		return level.player.transform.position.x;
	}

	[Theory]
	[InlineData(4, 1)]
	[InlineData(5, 2)]
	[InlineData(9, 3)]
	public void StartPlacesPiecesWithTriggersAndDangersByLevel (int number, int dangersPerPiece) {
		var level = new Level(number);
		var pieces = Level.Made(level.generator.bars);
		var triggers = Level.Made(level.generator.ThisTrigger).Select(t => t.transform.position).ToArray();
		Assert.Equal(14, pieces.Length);
		foreach (var piece in pieces) {
			// The `with` copy lowers the piece's position by 3, where its trigger must stand
			// exactly.
			var under = piece.transform.position with { y = piece.transform.position.y - 3f };
			Assert.Contains(under, triggers);
		}
		Assert.Equal(14 * dangersPerPiece, Level.Made(level.generator.Dangerous).Length);
		// Level 4 gives 30, level 5 gives 32, level 9 gives 40.
		Assert.Equal(number * 2 + 22, level.slider.maxValue);
		Assert.Equal(14, level.slider.value);
	}

	[Fact]
	public void GenerPlacesTheFinishAtTheLevelsPieceCountThenBuildsNoMore () {
		var level = new Level(1);
		TurnRight(level, 10);
		// 14 pieces at the start plus one per turn gives 24 after ten turns, which is level 1's
		// maximum of 1 * 2 + 22, yet the finish comes only with the eleventh turn.
		Assert.Equal(24, Generator.BarControl);
		Assert.Empty(Level.Made(level.generator.Finish));
		TurnRight(level, 1);
		Assert.Single(Level.Made(level.generator.Finish));
		int pieces = Level.Made(level.generator.bars).Length;
		int heading = SwipeControlXY.per;
		TurnRight(level, 1);
		Assert.Equal(pieces, Level.Made(level.generator.bars).Length);
		Assert.Single(Level.Made(level.generator.Finish));
		Assert.Equal(heading, SwipeControlXY.per);
	}

	[Fact]
	public void SidewaysDragMovesOneLaneAndStopsAtTheOuterOnes () {
		var level = new Level(1);
		Play(level, Right);
		// From the middle lane at x 0, one drag reaches 2 and a second stays there; three left
		// drags go 2, 0, -2, -2.
		Assert.Equal(2, HeroX(level), 2);
		Play(level, Right);
		Assert.Equal(2, HeroX(level), 2);
		Play(level, Left, Left, Left);
		Assert.Equal(-2, HeroX(level), 2);
	}

	[Fact]
	public void DragUpJumpsOnlyWhileABoxIsInRange () {
		var level = new Level(1);
		var animator = level.player.GetComponent<Animator>();
		Play(level, Up);
		Assert.Equal(0, animator.GetInteger("anim"));
		// Leaving the box clears flagboxjump in Danger.OnTriggerExit, so the swipe up that follows
		// does nothing.
		Play(level, "enter box", "exit box", Up);
		Assert.Equal(0, animator.GetInteger("anim"));
		Play(level, "enter box", Up);
		Assert.Equal(1, animator.GetInteger("anim"));
	}

	[Fact]
	public void SidewaysDragInsideAJunctionTurnsAndBuildsAlongTheNewHeading () {
		var level = new Level(1);
		Play(level, "enter TurnBar", Right);
		Assert.Equal(2, SwipeControlXY.per);
		Assert.Equal(15, Generator.BarControl);
		var piece = Level.Made(level.generator.bars).Last().transform.position;
		Assert.Equal(piece with { x = piece.x + 9.9f }, Level.Newest("TurnBar").transform.position);
		Play(level, "exit TurnBar");
		Assert.Equal(Quaternion.Euler(0, 90, 0), level.player.transform.rotation);

		// Back on +Z the track goes on from the junction he turned at.
		var junction = Level.Newest("TurnBar").transform.position;
		Play(level, "enter TurnBar", Left, "exit TurnBar");
		Assert.Equal(1, SwipeControlXY.per);
		Assert.Equal(junction.x, Level.Made(level.generator.bars).Last().transform.position.x);
		Assert.Equal(Quaternion.Euler(0, 0, 0), level.player.transform.rotation);
	}

	[Fact]
	public void EnteringADangerOrADieTriggerPutsTheHeroBackInHisLane () {
		var level = new Level(1);
		Play(level, Right, "enter barrier");
		Assert.Equal(0, HeroX(level), 2);

		// On heading 3 the die triggers of an exploding junction do it.
		TurnRight(level, 2);
		Play(level, Right);
		Assert.Equal(SwipeControlXY.WayPosX - 0.5f, HeroX(level), 2);
		// The die triggers are built inactive and Newest sees only active objects, so one is
		// switched on for the "enter dietrig" line to find it.
		level.generator.TurnBar.GetComponent<SwipePravo>().dietrig[2].SetActive(true);
		Play(level, "enter dietrig");
		Assert.Equal(SwipeControlXY.WayPosX, HeroX(level), 2);

		// On heading 2 the lane he left is counted across the track (wayX).
		Play(level, "enter TurnBar", Left, "exit TurnBar", Left, Right, "enter barrier");
		Assert.Equal(2, SwipeControlXY.per);
		Assert.Equal(SwipeControlXY.WayPosZ + 0.5f, level.player.transform.position.z, 2);
	}

	[Fact]
	public void TurnSectorHidesADangerThatEntersIt () {
		var level = new Level(1);
		var danger = Level.Made(level.generator.Dangerous).Last();
		// The junction's trigger is called with the danger's collider in place of the player's.
		Level.Newest("TurnBar").SendMessage("OnTriggerEnter", danger.GetComponent<Collider>());
		Assert.False(danger.activeSelf);
		Assert.Null(danger.GetComponent<Collider>());
	}

	[Fact]
	public void TheFinishGivesStarsByTakenBonusesAndTheUIShowsThem () {
		var level = new Level(1);
		var star = Level.Newest("star");
		Play(level, "enter star");
		Assert.Equal(1, Bonus.starscount);
		Assert.False(star.activeSelf);
		TurnRight(level, 11);
		// UIGame.Complete sets every star image on each call, so each pass shows only its own
		// count: 9 taken gives none, 20 gives all three.
		foreach (var (taken, stars) in new[] { (9, 0), (10, 1), (15, 2), (20, 3) }) {
			Bonus.starscount = taken;
			Play(level, "enter Finish");
			Assert.True(level.ui.panel.activeSelf);
			Assert.Equal(stars, level.ui.stars.Count(s => s.activeSelf));
		}
	}

	[Fact]
	public void TheSoundButtonTogglesTheSound () {
		var level = new Level(1);
		// The constructor set the volume to 1, so the first click should give 0.
		Play(level, "click");
		Assert.Equal(0, SoundManager.instance.GetSoundValue());
		Play(level, "click");
		Assert.Equal(1, SoundManager.instance.GetSoundValue());
	}

	[Fact]
	public void SetupSplitsTheActiveAreaIntoEdgesThatStepTheValueOnAClick () {
		var level = new Level(1);
		var swipe = level.player.GetComponent<SwipeControlXY>();
		swipe.matrix = Matrix4x4.zero;
		swipe.SetActiveArea(new Rect(0, 0, 800, 600));
		swipe.Setup();
		Assert.Equal(new Rect(0, 0, 400, 600), swipe.leftEdgeRectForClickSwitch);
		Assert.Equal(new Rect(400, 0, 400, 600), swipe.rightEdgeRectForClickSwitch);
		// A drag that ends where it starts is a click; two in the right half bring x to 2, three
		// in the left bring it to 0.
		Play(level, "drag 600 300 600 300", "drag 600 300 600 300");
		Assert.Equal(2, swipe.currentValue.x);
		Play(level, "drag 200 300 200 300", "drag 200 300 200 300", "drag 200 300 200 300");
		Assert.Equal(0, swipe.currentValue.x);
		// A rect of width 0 contains no point, so every click now lands in the right edge and
		// steps x from 0 to 1.
		swipe.SetEdgeRects(new Rect(0, 0, 0, 0), new Rect(0, 0, 800, 600));
		Play(level, "drag 200 300 200 300");
		Assert.Equal(1, swipe.currentValue.x);
	}
}
