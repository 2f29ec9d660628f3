/*
 * Checks the Level3 scene end to end. Each test starts from a fresh Load, feeds axes through
 * Input.axes and messages through Level3.Send, and steps the frame loop with Player.Frame. It then
 * asserts on wheel values, bar width, Time.timeScale and which objects GameObject.Find can see.
 */
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the stand-in's statics.
public class Tests {
	/// <summary>
	/// xUnit makes a new instance per test, so this resets the statics that Load leaves alone;
	/// clearing visited makes the first Load a first visit.
	/// </summary>
	public Tests() {
		Time.timeScale = 1;
		Input.axes.Clear();
		CountMeshes.count = 0;
		CheckFirstTimeGame.visited = false;
		Level3.Load();
	}

	[Fact]
	public void ControlsDrivesSteersBrakesAndReverses() {
		var c = Level3.controls;
		Input.axes["Vertical"] = 1;
		Player.Frame();
		Assert.Equal(40, c.rearWheel1.motorTorque);
		Input.axes["Horizontal"] = 1;
		Player.Frame();
		// One frame at full right is expected to add 0.4, so 20 is reached after 50 frames and
		// then held.
		Assert.Equal(0.4f, c.frontWheel2.steerAngle, 4);
		Player.Frames(60);
		Assert.Equal(20, c.frontWheel1.steerAngle);
		Input.axes["Horizontal"] = 0;
		Player.Frames(60);
		Assert.Equal(0, c.frontWheel1.steerAngle);
		c.rigidbody.velocity = new Vector3(0, 0, 5);
		Input.axes["Vertical"] = -1;
		Player.Frame();
		Assert.Equal((0f, 100f), (c.rearWheel1.motorTorque, c.rearWheel2.brakeTorque));
		c.rigidbody.velocity = new Vector3();
		Input.axes["Vertical"] = 0;
		Player.Frame();
		Input.axes["Vertical"] = -1;
		Player.Frame();
		Assert.Equal((-40f, 0f), (c.rearWheel2.motorTorque, c.rearWheel1.brakeTorque));
	}

	[Fact]
	public void TimedObjectGoesAtTimeOutAndKeepsItsDetachedChild() {
		// At 0.02 s of scaled time per frame, 49 frames make 0.98 s and the 50th reaches 1.00 s,
		// when Timed is expected to go.
		Player.Frames(49);
		Assert.NotNull(GameObject.Find("Timed"));
		Player.Frame();
		Assert.Null(GameObject.Find("Timed"));
		Assert.Null(GameObject.Find("TimedChild").transform.parent);
	}

	[Fact]
	public void BarDrainsByCountedMeshesAndStopsAtZero() {
		Level3.Send("MeshCounter", "OnTriggerEnter", "Mesh1");
		Level3.Send("MeshCounter", "OnTriggerEnter", "Mesh2");
		Player.Frame();
		// Two counted meshes take 10 off the full 100 in one frame. After one exits, 5 per frame
		// takes 85 to 0 in 17 frames.
		Assert.Equal(90, Level3.filler.localScale.x);
		Level3.Send("MeshCounter", "OnTriggerExit", "Mesh1");
		Player.Frame();
		Assert.Equal(85, Level3.filler.localScale.x);
		Player.Frames(17);
		Assert.Equal(0, Level3.filler.localScale.x);
		Player.Frame();
		Assert.Equal(0, Level3.filler.localScale.x);
	}

	static bool Shown(string name) => GameObject.Find(name) != null;

	static void Enter(string name) => Level3.Send("AttachZone", "OnTriggerEnter", name);

	[Fact]
	public void AttachTutorialShowsAndSlowsOnceForTheTractor() {
		Enter("Mesh1");
		Assert.False(Shown("AttachedImage"));
		Enter("MAIN");
		Assert.Equal((true, true, true, 0.5f), (Shown("AttachedImage"), Shown("AttachText"), Shown("BackBg"), Time.timeScale));
		// At timeScale 0.5, 190 frames are 1.9 s of scaled time and 20 more make 2.1 s; the
		// slowdown is expected to end between the two.
		Player.Frames(190);
		Assert.Equal(0.5f, Time.timeScale);
		Player.Frames(20);
		Assert.Equal((true, false, 1f), (Shown("AttachedImage"), Shown("BackBg"), Time.timeScale));
		Enter("MAIN");
		Assert.Equal((false, 1f), (Shown("BackBg"), Time.timeScale));
		Level3.Send("AttachZone", "turn_it_off");
		Assert.Equal((false, false), (Shown("AttachedImage"), Shown("AttachText")));
		// Load sets loadedLevelName back to Level3, so the other level name must be set after it.
		Level3.Load();
		Application.loadedLevelName = "Level1";
		Enter("MAIN");
		Assert.Equal((true, false, false), (Shown("AttachedImage"), Shown("AttachText"), Shown("BackBg")));
	}

	[Fact]
	public void ReturnVisitSwapsTractorsAndFreezesTime() {
		Player.Frame();
		Assert.Equal((true, false, false, 1f), (Shown("MAIN"), Shown("Tractor2"), Shown("Canvas"), Time.timeScale));
		Level3.Load();
		Player.Frame();
		Assert.Equal((false, true, true, 0f), (Shown("MAIN"), Shown("Tractor2"), Shown("Canvas"), Time.timeScale));
		Assert.Equal(-494.85f, GameObject.Find("Tractor2").transform.localPosition.z);
	}
}
