// The start: builds Level3's objects in code, as its scene would, and plays it from standard input.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the Level3 scene built in code; controls and filler are kept so that State can read the
/// wheel values and the bar width after each command.
/// </summary>
public static class Level3 {
	public static Controls controls;
	public static Transform filler;

	/// <summary>
	/// A null parent gives a root object, since parent?.transform is then null; an inactive object
	/// stays in Player.objects, but GameObject.Find skips it.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true) {
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Player.Load empties the object list first, so the load command rebuilds the scene, while
	/// statics such as CountMeshes.count and Time.timeScale keep their values.
	/// </summary>
	public static void Load() {
		Player.Load("Level3");
		var main = Make("MAIN");
		main.tag = "TTP";
		main.AddComponent<Rigidbody>();
		main.AddComponent<Collider>();
		controls = main.AddComponent<Controls>();
		WheelCollider Wheel(string name) => Make(name, main).AddComponent<WheelCollider>();
		(controls.rearWheel1, controls.rearWheel2, controls.frontWheel1, controls.frontWheel2) = (Wheel("RearWheel1"), Wheel("RearWheel2"), Wheel("FrontWheel1"), Wheel("FrontWheel2"));
		(controls.wheelFL, controls.wheelFR, controls.wheelRL, controls.wheelRR) = (Make("wheelFL", main).transform, Make("wheelFR", main).transform, Make("wheelRL", main).transform, Make("wheelRR", main).transform);
		// Tractor2 and Canvas start inactive, so Find and State do not see them until they are
		// activated.
		var check = Make("Game").AddComponent<CheckFirstTimeGame>();
		(check.tractor, check.tractor2, check.canvas) = (main, Make("Tractor2", active: false), Make("Canvas", active: false));
		var zone = Make("AttachZone");
		zone.AddComponent<Collider>();
		var attach = zone.AddComponent<Attach_Tutorial_Script>();
		(attach.image_of_attached_tractor, attach.text_display, attach.back_bg) = (Make("AttachedImage", active: false), Make("AttachText", active: false), Make("BackBg", active: false));
		var bar = Make("Bar");
		// The chained assignment sets BarFiller and keeps the same object's transform, whose x
		// scale of 100 State reports as the bar.
		filler = (bar.AddComponent<BarControl>().BarFiller = Make("BarFiller", bar)).transform;
		filler.localScale = new Vector3(100, 1, 1);
		var counter = Make("MeshCounter");
		counter.AddComponent<Collider>();
		counter.AddComponent<CountMeshes>();
		Make("Mesh1").AddComponent<Collider>();
		Make("Mesh2").AddComponent<Collider>();
		var timed = Make("Timed").AddComponent<TimedObjectDestructor>();
		timed.detachChildren = true;
		Make("TimedChild", timed.gameObject);
	}

	/// <summary>
	/// Right after Load, the active list reads MAIN Game AttachZone Bar MeshCounter Mesh1 Mesh2
	/// Timed. Children such as the wheels and BarFiller are left out, and so are inactive roots.
	/// </summary>
	public static string State() => $"motor {controls.rearWheel1.motorTorque} brake {controls.rearWheel1.brakeTorque} steer {controls.frontWheel1.steerAngle} timeScale {Time.timeScale} bar {filler.localScale.x} meshes {CountMeshes.count} active: "
		+ string.Join(" ", Player.objects.Where(g => g.transform.parent == null && g.activeInHierarchy).Select(g => g.name));

	// As the physics engine or a UI button: a message, with other's collider as its argument.
	public static void Send(string name, string message, string other = null) => GameObject.Find(name).SendMessage(message, other == null ? null : GameObject.Find(other).GetComponent<Collider>());

	static void Main() {
		Load();
		for (string line; (line = Console.ReadLine()) != null;) {
			// A blank line leaves no words, so a[0] throws and the line is reported as skipped.
			var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				switch (a[0]) {
					case "axis": Input.axes[a[1]] = float.Parse(a[2]); break;
					case "frames": Player.Frames(int.Parse(a[1])); break;
					// ElementAtOrDefault gives null when there is no fourth word, so the message
					// then carries no collider.
					case "send": Send(a[1], a[2], a.ElementAtOrDefault(3)); break;
					case "load": Load(); break;
					default: throw new FormatException("unknown command");
				}
			} catch (Exception e) {
				// GetBaseException unwraps the reflection wrapper around a script's own exception,
				// so the script's message is shown.
				Console.WriteLine($"skipped '{line}': {e.GetBaseException().Message}");
				continue;
			}
			Console.WriteLine(State());
		}
	}
}
