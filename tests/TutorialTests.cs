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

		// 2, 3: tapped shots and a nudge of the stick move the demo ships; 4 charges a level 2 shot.
		foreach (int n in new[] { 2, 3 })
		{
			Shoot();
			Assert.True(Screen(n).activeSelf && !Screen(n - 1).activeSelf);
			Assert.Equal(TutorialScenes.Texts[n - 1], text.text);
			var demo = Screen(n).GetComponentInChildren<playerMoveTutorial>().transform;
			var from = demo.position;
			EngineHost.RunFor(2);
			Assert.NotEqual(from, demo.position);
		}
		Shoot();
		EngineHost.RunFor(3.5f);
		Assert.NotEmpty(Shots("bullet3"));

		// 5: the ship charges a level 2 shot at the ball; the shot knocks it.
		Shoot();
		var ball = Screen(5).GetComponentInChildren<TutorialBallB>();
		var start = ball.transform.position;
		EngineHost.RunFor(4.5f);
		var shot = Shots("bullet3").OrderBy(b => (b.transform.position - start).magnitude).First();
		ball.SendMessage("OnCollisionEnter", new Collision(shot.gameObject));
		EngineHost.RunFor(0.3f);
		Assert.True((ball.transform.position - start).magnitude > 0.5f);

		// 6: a held charge becomes a barrier, which goes away as the screen changes.
		Shoot();
		EngineHost.RunFor(5.5f);
		var barrier = Object.FindObjectsOfType<barrier>().Single(b => b.gameObject.activeInHierarchy);
		Shoot();
		Assert.False(barrier.gameObject.activeInHierarchy);
		Assert.True(Globals.TutorialMode);

		// 7: the ship nudges forward; 8: a long charge is dropped, then three quick level 1 shots fly.
		var seven = Screen(7).GetComponentInChildren<playerMoveTutorial>().transform;
		var at = seven.position;
		EngineHost.RunFor(3);
		Assert.NotEqual(at, seven.position);
		Shoot();
		int fired = 0;
		var flying = new bulletCollisions[0];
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
