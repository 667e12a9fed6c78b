// Level 0, built in code as Unity would load it from the scene: every object that the scripts'
// public fields name, with the components each script reads, wired as the inspector would.
// Panels are parents of what they show. Objects are made in an order that runs baraj and baraj2
// before goalKeeper, so the wall sees a shot before the keeper clears it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class Level
	{
		/// <summary>With this mass a straight swipe up half the screen reaches the goal line under the bar.</summary>
		public const float BallMass = 0.237f;

		static Dictionary<string, GameObject> named;

		public static void Build (int index)
		{
			named = new Dictionary<string, GameObject> ();

			Make ("Main Camera");
			Make ("goal").transform.position = new Vector3 (0, 0, 45);
			Make ("freekickPos");
			Make ("GoalKeeperTest");
			Make ("ballShadow");
			Make ("kickerShadow");
			BuildInterface ();

			// The pitch: the goal line at z 45, posts at x ±3.65, the bar at 2.44.
			Box ("didGoal", "Goal", null, new Vector3 (0, 1.22f, 46), new Vector3 (7.3f, 2.44f, 2), true);
			Transform didMiss = Make ("didMiss").transform;
			Box ("missBehind", "Miss", didMiss, new Vector3 (0, 19, 48), new Vector3 (120, 42, 2), true);
			Box ("missGround", "Miss", didMiss, new Vector3 (0, -1, 16), new Vector3 (120, 2, 62), true);
			Vector3 marker = new Vector3 (1.4f, 0.8f, 0.8f), corner = new Vector3 (1, 0.8f, 0.8f), upperCorner = new Vector3 (1, 0.88f, 0.8f);
			Box ("extraTime", "extraTime", null, new Vector3 (1.5f, 0.4f, 44.6f), marker, true);
			Box ("bonusX2", "x2", null, new Vector3 (-2, 1.2f, 44.6f), marker, true);
			Box ("bonusX5", "x5", null, new Vector3 (2, 1.2f, 44.6f), marker, true);
			Box ("bonusX10", "x10", null, new Vector3 (0, 1.9f, 44.6f), marker, true);
			Box ("bonusX90UpperLeft", "x90", null, new Vector3 (-3.15f, 2, 44.6f), upperCorner, true);
			Box ("bonusX90UpperRight", "x90", null, new Vector3 (3.15f, 2, 44.6f), upperCorner, true);
			Box ("bonusX30LowerLeft", "x30", null, new Vector3 (-3.15f, 0.4f, 44.6f), corner, true);
			Box ("bonusX30LowerRight", "x30", null, new Vector3 (3.15f, 0.4f, 44.6f), corner, true);
			Transform targets = Make ("targets", null, false).transform;
			Vector3 targetSize = new Vector3 (1.4f, 1, 0.8f);
			Target (Box ("target1", "x50", targets, new Vector3 (-2, 1.2f, 44.6f), targetSize, true));
			Target (Box ("target2", "x100", targets, new Vector3 (0, 1.6f, 44.6f), targetSize, true));
			Target (Box ("target3", "x100", targets, new Vector3 (2, 1.2f, 44.6f), targetSize, true));

			// The wall stands out of play until wall mode places it.
			GameObject wall = Box ("Baraj", "touch", null, new Vector3 (0, 0, -30), new Vector3 (1.5f, 3.6f, 1), false);
			Make ("baraj", wall.transform).AddComponent<Animator> ().gameObject.AddComponent<baraj> ();
			Make ("baraj2", wall.transform).AddComponent<Animator> ().gameObject.AddComponent<baraj2> ();
			GameObject keeper = Box ("goalKeeper", "touch", null, new Vector3 (0, 0.95f, 44.4f), new Vector3 (0.8f, 1.9f, 1), false);
			keeper.SetActive (false);
			keeper.AddComponent<Animator> ();
			keeper.AddComponent<goalKeeper> ();

			GameObject ball = Make ("ball");
			ball.tag = "Player";
			ball.transform.position = new Vector3 (0, 0.135f, 18);
			Rigidbody body = ball.AddComponent<Rigidbody> ();
			body.mass = BallMass;
			body.isKinematic = true;
			ball.AddComponent<Collider> ().size = new Vector3 (0.22f, 0.22f, 0.22f);
			ball.AddComponent<TrailRenderer> ();
			ball.AddComponent<ballTrigger> ();
			Make ("ballMesh", ball.transform);
			GameObject kicker = Make ("kicker");
			kicker.AddComponent<Animator> ();
			kicker.AddComponent<kickerControl> ();

			// The controller starts first: its Start clears the mode left from before a reload, which
			// FreeKscript's Start reads.
			FlickSoccerController controller = Make ("GameController").AddComponent<FlickSoccerController> ();
			controller.fadeOutTexture = new Texture2D (1, 1);
			Wire (controller, ("baraj", "Baraj"), ("btnOne", "btnOneBall"), ("btnWall", "btnWallKick"), ("gCball", "ball"));
			Wire (Make ("FreeKick").AddComponent<FreeKscript> (),
				("_goalObj", "goal"), ("_freekickPosObj", "freekickPos"), ("_mainCamera", "Main Camera"),
				("_ball", "ball"), ("_ballMesh", "ballMesh"), ("_GoalKeeperTest", "GoalKeeperTest"),
				("_ballShadowObj", "ballShadow"), ("_kickerShadowObj", "kickerShadow"), ("_kickerObj", "kicker"));

			GameObject sounds = Make ("soundManager");
			foreach (string name in new[] { "menuSound", "missSound", "crowdSound", "goalSound", "whistleSound", "kickSound" })
				Make (name, sounds.transform).AddComponent<AudioSource> ();
			soundManager manager = sounds.AddComponent<soundManager> ();
			Wire (manager);
			manager.musicSlider.onChange.Add (manager.musicVolumeFunc);
			manager.fxSlider.onChange.Add (manager.fxVolumeFunc);

			Make ("foto", Make ("Prefabs", null, false).transform);
			Wire (Make ("flashManager").AddComponent<flashManager> ());
			Make ("adv").AddComponent<adv> ();
		}

		static void BuildInterface ()
		{
			Transform background = Make ("NguiBackground").transform;
			Transform menu = Make ("menuContainer", background).transform;
			string[] modes = { "btnTimeAttack", "btnArcade", "btnOneBall", "btnTarget", "btnWallKick" };
			string[] bests = { "UILabeltimeAttackHighScore", "UILabelArcadeHighScore", "UILabeloneHighScore", "UILabelTargetHighScore", "UILabelWallHighScore" };
			for (int i = 0; i < modes.Length; i++)
				Label (bests[i], Button (modes[i], menu).transform, "0");
			foreach (string name in new[] { "settings", "btnScore", "btnMore", "btnRate", "btnQuit" })
				Button (name, menu);
			GameObject settings = Make ("settingsContainer", background);
			settings.AddComponent<UIWidget> ();
			Label ("yourName", settings.transform, "");
			Label ("musicVolume", settings.transform, "Music");
			Label ("fxVolume", settings.transform, "Effects");
			Make ("musicSlider", settings.transform).AddComponent<UISlider> ();
			Make ("fxSlider", settings.transform).AddComponent<UISlider> ();
			Button ("settingsBack", settings.transform);
			Transform scores = Make ("scoreBoard", background, false).transform;
			foreach (string name in new[] { "UILabelScoretimeAttackHighScore", "UILabelScoreArcadeHighScore", "UILabelScoreOneHighScore", "UILabelScoreTargetHighScore", "UILabelScoreWallHighScore" })
				Label (name, scores, "0");
			Button ("btnScoreBack", scores);
			Make ("playerName").AddComponent<TextMesh> ();

			Make ("geriSayim", null, false);
			Make ("GoalText", null, false).AddComponent<TextMesh> ().text = "GOAL";
			Make ("MissText", null, false).AddComponent<TextMesh> ().text = "MISS";
			Button ("btnPause", null).SetActive (false);
			Transform resume = Make ("resumeScreen", null, false).transform;
			foreach (string name in new[] { "btnResume", "pauseRestart", "pauseMainMenu" })
				Button (name, resume);
			Transform finish = Make ("finishScreen", null, false).transform;
			Label ("UILabelFinishScore", finish, "0");
			Label ("UILabelFinishHighScore", finish, "0");
			Button ("finishRestart", finish);
			Button ("finishMainMenu", finish);
			Board ("timeAttackBoard", "UILabeltimeAttackTime", "60", "UILabeltimeAttackScore");
			Board ("ArcadeBoard", "UILabelArcadeBall", "10", "UILabelArcadeScore");
			Board ("oneBoard", "UILabeloneBall", "1", "UILabeloneScore");
			Board ("targetBoard", "UILabelTargetBall", "60", "UILabelTargetScore");
			Board ("wallBoard", "UILabelWallBall", "10", "UILabelWallScore");
			foreach (string name in new[] { "extraTimeS", "bonusX2Score", "bonusX5Score", "bonusX10Score", "bonusX30Score", "bonusX90Score", "bonusX50Score", "bonusX100Score", "combo", "missHelper" })
				Make (name, null, false);
		}

		static GameObject Make (string name, Transform parent = null, bool active = true)
		{
			GameObject go = new GameObject (name);
			go.transform.parent = parent;
			go.SetActive (active);
			named[name] = go;
			return go;
		}

		static GameObject Button (string name, Transform parent)
		{
			GameObject go = Make (name, parent);
			go.AddComponent<UIEventListener> ();
			return go;
		}

		static void Label (string name, Transform parent, string text)
		{
			Make (name, parent).AddComponent<UILabel> ().text = text;
		}

		static void Board (string name, string countLabel, string count, string scoreLabel)
		{
			Transform board = Make (name, null, false).transform;
			Label (countLabel, board, count);
			Label (scoreLabel, board, "0");
		}

		static GameObject Box (string name, string tag, Transform parent, Vector3 centre, Vector3 size, bool trigger)
		{
			GameObject go = Make (name, parent);
			go.tag = tag;
			go.transform.position = centre;
			Collider box = go.AddComponent<Collider> ();
			box.size = size;
			box.isTrigger = trigger;
			return go;
		}

		static void Target (GameObject go)
		{
			go.AddComponent<Animator> ();
			go.AddComponent<target> ();
		}

		/// <summary>Fills each public object field of the script with the object of that name, or of
		/// the name given for it, as the inspector would.</summary>
		static void Wire (MonoBehaviour script, params (string field, string name)[] names)
		{
			foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = field.FieldType;
				if (type != typeof (GameObject) && !typeof (Component).IsAssignableFrom (type)) continue;
				string name = field.Name;
				foreach ((string f, string n) in names)
					if (f == field.Name) name = n;
				GameObject go = named[name];
				object value = type == typeof (GameObject) ? go : type == typeof (Transform) ? go.transform : Find (go, type);
				field.SetValue (script, value ?? throw new InvalidOperationException (field.Name + " has no " + type.Name));
			}
		}

		static Component Find (GameObject go, Type type)
		{
			MethodInfo get = typeof (GameObject).GetMethod ("GetComponent").MakeGenericMethod (type);
			return (Component)get.Invoke (go, null);
		}
	}
}
