// Stand-in written for this project for the engine's look and device parts that the game only sets
// (renderers, materials, textures, text, lights, cameras, particles, vibration, log): blanks holding values.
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
		public static void Vibrate(){}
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
			AndroidJavaClass.ResetBilling();
			Social.ResetMemory();
		}
	}
}
