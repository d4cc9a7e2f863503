// Stand-in for Rewired (input devices): six players with actions read from the joysticks assigned to them; the host and tests connect, press and disconnect joysticks.
using System;
using System.Collections.Generic;
using System.Linq;

// Only imported (VideoballPlayer.cs); one type so the namespace exists in the assembly.
namespace Rewired.Data.Mapping { public static class MappingNamespace { } }

namespace Rewired
{
	public static class ReInput
	{
		public static readonly PlayerHelper players = new PlayerHelper();
		public static readonly ControllerHelper controllers = new ControllerHelper();
		public static event Action<ControllerStatusChangedEventArgs> ControllerPreDisconnectEvent;

		// Host/tests: forget every joystick, assignment and event subscriber.
		public static void Reset()
		{
			controllers.list.Clear();
			controllers.nextId = 0;
			foreach (Player p in players.all) p.controllers.ClearAllControllers();
			ControllerPreDisconnectEvent = null;
		}

		public class PlayerHelper
		{
			/// <summary>
			/// The player count is fixed at six here, where Rewired takes its players from the
			/// Rewired Input Manager's configuration.
			/// </summary>
			internal readonly Player[] all = Enumerable.Range(0, 6).Select(i => new Player(i)).ToArray();

			public Player GetPlayer(int playerId) => all[playerId];
		}

		public class ControllerHelper
		{
			internal readonly List<Joystick> list = new List<Joystick>();
			internal int nextId;

			public IList<Joystick> Joysticks => list.AsReadOnly();
			public int joystickCount => list.Count;

			// Host/tests: plug in a pad with the next id.
			public Joystick ConnectJoystick()
			{
				Joystick j = new Joystick(nextId++);
				list.Add(j);
				return j;
			}

			// Host/tests: unplug a pad; listeners hear of it while it is still assigned.
			public void DisconnectJoystick(Joystick joystick)
			{
				ControllerPreDisconnectEvent?.Invoke(new ControllerStatusChangedEventArgs(joystick.id));
				foreach (Player p in players.all) p.controllers.RemoveController(joystick);
				list.Remove(joystick);
			}
		}
	}

	public class ControllerStatusChangedEventArgs : EventArgs
	{
		public ControllerStatusChangedEventArgs(int controllerId) => this.controllerId = controllerId;

		public int controllerId { get; }
	}

	public class Joystick
	{
		const int Buttons = 16, Axes = 4;
		readonly bool[] rawButtons = new bool[Buttons];
		readonly float[] rawAxes = new float[Axes];
		bool[] current = new bool[Buttons], previous = new bool[Buttons];
		float[] axes = new float[Axes];
		int sampledFrame = int.MinValue;

		internal Joystick(int id) { this.id = id; unityId = id + 1; }

		public int id { get; }
		public int unityId { get; }

		// Takes this frame's sample on the first read in a new frame; a change the host makes is sampled from the next frame on.
		void Sample()
		{
			int frame = UnityEngine.Time.frameCount;
			if (frame == sampledFrame) return;
			previous = frame == sampledFrame + 1 ? current : (bool[])rawButtons.Clone();
			current = (bool[])rawButtons.Clone();
			axes = (float[])rawAxes.Clone();
			sampledFrame = frame;
		}

		public void SetButton(int button, bool pressed) { Sample(); rawButtons[button] = pressed; }

		public void SetAxis(int axis, float value) { Sample(); rawAxes[axis] = value; }

		internal bool Button(int b) { Sample(); return current[b]; }
		internal bool ButtonBefore(int b) { Sample(); return previous[b]; }
		internal float Axis(int a) { Sample(); return axes[a]; }

		public bool GetAnyButtonDown() => Enumerable.Range(0, Buttons).Any(b => Button(b) && !ButtonBefore(b));

		internal bool GetAnyButtonUp() => Enumerable.Range(0, Buttons).Any(b => !Button(b) && ButtonBefore(b));
	}

	public class Player
	{
		/// <summary>
		/// Two button actions and two axis actions are hard-wired to the same joystick elements for
		/// every controller, where Rewired maps actions through the controller maps configured for
		/// each player.
		/// </summary>
		static readonly Dictionary<string, int> ButtonOf = new Dictionary<string, int> { ["Shoot"] = 0, ["Pause"] = 1 };
		static readonly Dictionary<string, int> AxisOf = new Dictionary<string, int> { ["Move Horizontal"] = 0, ["Move Vertical"] = 1 };

		internal Player(int id) { this.id = id; controllers = new ControllerHelper(this); }

		public int id { get; }
		public ControllerHelper controllers { get; }

		bool Now(string action) { int b = ButtonOf[action]; return controllers.list.Any(j => j.Button(b)); }
		bool Before(string action) { int b = ButtonOf[action]; return controllers.list.Any(j => j.ButtonBefore(b)); }

		public bool GetButton(string action) => Now(action);
		public bool GetButtonDown(string action) => Now(action) && !Before(action);
		public bool GetButtonUp(string action) => !Now(action) && Before(action);
		public bool GetAnyButtonUp() => controllers.list.Any(j => j.GetAnyButtonUp());

		// The strongest deflection among the player's joysticks.
		public float GetAxisRaw(string action)
		{
			int axis = AxisOf[action];
			float value = 0f;
			foreach (Joystick j in controllers.list) if (Math.Abs(j.Axis(axis)) > Math.Abs(value)) value = j.Axis(axis);
			return value;
		}

		public class ControllerHelper
		{
			readonly Player owner;
			internal readonly List<Joystick> list = new List<Joystick>();

			internal ControllerHelper(Player owner) => this.owner = owner;

			public int joystickCount => list.Count;
			public IList<Joystick> Joysticks => list.AsReadOnly();

			public bool ContainsController(Joystick controller) => controller != null && list.Contains(controller);

			public void AddController(Joystick controller, bool removeFromOtherPlayers)
			{
				if (removeFromOtherPlayers)
					foreach (Player p in ReInput.players.all) if (p != owner) p.controllers.RemoveController(controller);
				if (!list.Contains(controller)) list.Add(controller);
			}

			public void RemoveController(Joystick controller) => list.Remove(controller);

			public void ClearAllControllers() => list.Clear();
		}
	}
}
