// Stand-in for the Unity engine's UI (UnityEngine.UI): buttons, texts and images that keep their
// state for the start to show.
namespace UnityEngine
{
	public class CanvasRenderer
	{
		private float alpha = 1;

		public void SetAlpha(float alpha)
		{
			this.alpha = alpha;
		}

		public float GetAlpha()
		{
			return alpha;
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
	}
}
