// Stand-in for the engine's look and device parts that the game only sets or reads back (renderers,
// materials, textures, 3D text, lights, cameras, ambient light, particle emitters, vibration, log):
// each holds its values and draws nothing. StandIns.Reset is the host's reset of these stand-ins' memory.
using System;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		// The engine gives a copy of the shared material; here it is the same one, made blank when none is set.
		public Material material { get { return sharedMaterial ?? (sharedMaterial = new Material()); } set { sharedMaterial = value; } }
	}
	public class MeshRenderer : Renderer {}
	public class SkinnedMeshRenderer : Renderer {}
	public class TrailRenderer : Renderer {}

	public class Material : Object {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Texture : Object {}
	public class Texture2D : Texture {
		public Texture2D(int width, int height){}
	}

	public class TextMesh : Component {
		public string text;
		public Color color = Color.white;
	}

	public class Light : Behaviour {
		public Color color = Color.white;
		public float intensity = 1;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public static class RenderSettings {
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f);
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
		public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
		public Vector3 worldVelocity;
		public void Emit(){}
	}

	public static class Handheld {
		// How many times the game asked the device to vibrate.
		public static int Vibrations;
		public static void Vibrate(){ Vibrations++; }
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
	}

	// Called by Host.Reset: clears what these stand-ins remember between worlds.
	internal static class StandIns {
		public static void Reset(){
			GUIState.Drawn = new System.Collections.Generic.List<GUIDraw>();
			GUIState.Click = null;
			GUIState.groups.Clear();
			GUI.ResetState();
			AudioListener.volume = 1; AudioListener.pause = false;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
			Handheld.Vibrations = 0;
			AndroidJavaClass.ResetBilling();
			Social.ResetMemory();
		}
	}
}
