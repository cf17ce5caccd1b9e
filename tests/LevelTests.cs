/*
 * Checks level loading: each test registers level factories in Engine.levels, asks for a load by
 * click or Application.LoadLevel, then steps one frame with Engine.Frame before checking which
 * objects exist and where kept objects stand.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest {

	[Fact]
	public void ClickLoadsTheLevelAtTheNextFrameAndIgnoresAClickDuringTheLoad() {
		Engine.levels[2] = () => new GameObject("garage");
		Engine.levels[3] = () => new GameObject("track");
		LoadLevelOnDown toGarage = Make<LoadLevelOnDown>("button");
		toGarage.level = 2;
		LoadLevelOnDown toTrack = Make<LoadLevelOnDown>("button");
		toTrack.level = 3;
		toGarage.OnPointerClick(null);
		// This click arrives while the garage load is still pending, so only garage may appear
		// after the frame.
		toTrack.OnPointerClick(null);
		Assert.Null(GameObject.Find("garage"));
		Engine.Frame(.02f);
		Assert.NotNull(GameObject.Find("garage"));
		Assert.Null(GameObject.Find("track"));
		Assert.Null(GameObject.Find("button"));
	}

	[Fact]
	public void KeptPlayerCarStandsAtBasposAndLevelZeroDestroysIt() {
		GameObject player = new GameObject("car") { tag = "Player" };
		Make<DontDestroyPlayer>().OnPointerClick(null);
		Engine.levels[1] = () => new GameObject("baspos").transform.position = new Vector3(5, 0, 3);
		Application.LoadLevel(1);
		Engine.Frame(.02f);
		Assert.True(player);
		// The kept car is expected at baspos's x of 5.
		Assert.Equal(5, player.transform.position.x);
		Application.LoadLevel(0);
		Engine.Frame(.02f);
		// Assert.False relies on Unity's bool conversion of objects, which is false once the
		// object is destroyed.
		Assert.False(player);
	}

	[Fact]
	public void GoOnStartMovesToItsTargetAndLevelZeroDestroysIt() {
		GoOnStart kept = Make<GoOnStart>();
		kept.togo = "start";
		Object.DontDestroyOnLoad(kept.gameObject);
		Engine.levels[1] = () => new GameObject("start").transform.position = new Vector3(7, 0, 0);
		Application.LoadLevel(1);
		Engine.Frame(.02f);
		Assert.Equal(7, kept.transform.position.x);
		Application.LoadLevel(0);
		Engine.Frame(.02f);
		Assert.False(kept);
	}
}
