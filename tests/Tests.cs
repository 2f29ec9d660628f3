using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the stand-in's statics.
public class Tests {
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
		c.rigidbody.velocity = new Vector3(0, 0, 0);
		Input.axes["Vertical"] = 0;
		Player.Frame();
		Input.axes["Vertical"] = -1;
		Player.Frame();
		Assert.Equal((-40f, 0f), (c.rearWheel2.motorTorque, c.rearWheel1.brakeTorque));
	}

	[Fact]
	public void TimedObjectGoesAtTimeOutAndKeepsItsDetachedChild() {
		Player.Frames(49);
		Assert.NotNull(GameObject.Find("Timed"));
		Player.Frame();
		Assert.Null(GameObject.Find("Timed"));
		Assert.Null(GameObject.Find("TimedChild").transform.parent);
	}

	[Fact]
	public void BarDrainsByCountedMeshesAndStopsAtZero() {
		var collider = GameObject.Find("Mesh1").GetComponent<Collider>();
		GameObject.Find("MeshCounter").SendMessage("OnTriggerEnter", collider);
		GameObject.Find("MeshCounter").SendMessage("OnTriggerEnter", GameObject.Find("Mesh2").GetComponent<Collider>());
		Player.Frame();
		Assert.Equal(90, Level3.filler.localScale.x);
		GameObject.Find("MeshCounter").SendMessage("OnTriggerExit", collider);
		Player.Frame();
		Assert.Equal(85, Level3.filler.localScale.x);
		Player.Frames(17);
		Assert.Equal(0, Level3.filler.localScale.x);
		Player.Frame();
		Assert.Equal(0, Level3.filler.localScale.x);
	}
}
