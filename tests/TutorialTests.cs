using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static Rewired.Joystick pad;

	static void Shoot()
	{
		pad.SetButton(0, true);
		EngineHost.Frames(2);
		pad.SetButton(0, false);
		EngineHost.Frames(2);
		EngineHost.RunFor(0.6f);
	}

	static GameObject Screen(int n) => World.Find<tutorialControl>().screens[n - 1];

	static bulletCollisions[] Shots(string tag) => Object.FindObjectsOfType<bulletCollisions>().Where(b => b.gameObject.activeInHierarchy && b.tag == tag).ToArray();

	/// <summary>Runs until the ship fires a new shot of the tag, then one frame more for its speed.</summary>
	static bulletCollisions Fired(Transform ship, string tag)
	{
		bulletCollisions shot = null;
		for (int i = 0; i < 300 && shot == null; i++)
		{
			var before = Shots(tag);
			EngineHost.Frame();
			shot = Shots(tag).Except(before).FirstOrDefault(b => (b.transform.position - ship.position).magnitude < 2);
		}
		EngineHost.Frame();
		return shot;
	}

	/// <summary>The shot flies from its ship at the target; their contact, reported on its way in as the engine would, knocks the target.</summary>
	static void Hits(bulletCollisions shot, Transform ship, Transform target)
	{
		var path = shot.GetComponent<Rigidbody>().velocity.normalized;
		Assert.True((path - (target.position - ship.position).normalized).magnitude < 0.1f);
		var at = target.position;
		shot.transform.position = at - path * 1.5f;
		target.SendMessage("OnCollisionEnter", new Collision(shot.gameObject));
		EngineHost.RunFor(0.3f);
		Assert.True((target.position - at).magnitude > 0.5f);
	}

	[Fact]
	public void TheDemoScreensPlayTheirLoopsPageByPageWhileTutorialModeIsOn()
	{
		World.Start();
		World.Load("splash");
		for (int i = 0; i < 6; i++) MotherBrain.playerBehavior[i] = -1;
		World.Load("tutorial");
		EngineHost.Frame();
		pad = Rewired.ReInput.controllers.ConnectJoystick();
		InputWrapper.AssignJoystickToPlayer(pad, 1);
		var text = GameObject.Find("textToEdit").GetComponent<TextMesh>();
		Assert.True(Globals.TutorialMode);
		Assert.Equal(TutorialScenes.Texts[0], text.text);
		// 1: the demo ship steers itself back and forth.
		var ship = Screen(1).transform.Find("ship1");
		EngineHost.RunFor(2);
		Assert.True(ship.position.x < 3);

		// 2: a tap fires a level 1 shot; 3: tapped shots knock the ship and the ball ahead; 4 charges a level 2 shot.
		Shoot();
		Assert.True(Screen(2).activeSelf && !Screen(1).activeSelf);
		Assert.Equal(TutorialScenes.Texts[1], text.text);
		Assert.NotNull(Fired(Screen(2).GetComponent<tut2Control>().playerObj, "bullet2"));
		Shoot();
		var three = Screen(3).GetComponent<tut3Control>();
		Hits(Fired(three.playerObj, "bullet2"), three.playerObj, three.playerToShoot);
		Hits(Fired(three.playerObj2, "bullet2"), three.playerObj2, three.asteroidObj);
		Shoot();
		EngineHost.RunFor(3.5f);
		Assert.NotEmpty(Shots("bullet3"));

		// 5: the ship charges a level 2 shot at the ball; the shot knocks it.
		Shoot();
		var five = Screen(5).GetComponent<tut5Control>();
		Hits(Fired(five.playerObj1, "bullet3"), five.playerObj1, five.asteroidScript.transform);

		// 6: a held charge becomes a barrier, which goes away as the screen changes.
		Shoot();
		EngineHost.RunFor(5.5f);
		var barrier = Object.FindObjectsOfType<barrier>().Single(b => b.gameObject.activeInHierarchy);
		Shoot();
		Assert.False(barrier.gameObject.activeInHierarchy);
		Assert.True(Globals.TutorialMode);

		// 7: a tapped shot tackles the other ship; 8: a long charge is dropped, then three quick level 1 shots fly.
		var seven = Screen(7).GetComponent<tut7Control>();
		Hits(Fired(seven.playerObj, "bullet2"), seven.playerObj, seven.playerObj2);
		Shoot();
		int fired = 0;
		var flying = Shots("bullet2");
		for (int i = 0; i < 700; i++)
		{
			EngineHost.Frame();
			fired += Shots("bullet2").Count(b => !flying.Contains(b));
			flying = Shots("bullet2");
		}
		Assert.Equal(3, fired);
		Assert.Empty(EngineHost.Exceptions);
		// Past the last screen the tutorial ends.
		Shoot();
		Assert.Equal("sceneOne", Application.loadedLevelName);
		Assert.False(Globals.TutorialMode);
	}
}
