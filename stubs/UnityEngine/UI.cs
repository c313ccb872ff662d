// Stand-in for Unity's UI (UnityEngine.UI), not Unity's code: the text and the slider the game's
// scripts set and read. Nothing is drawn; host/ prints them.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	/// <summary>
	/// The value stays within 0..maxValue; maxValue is 1 until set.
	/// </summary>
	public class Slider : Behaviour
	{
		float current;
		float max = 1f;

		public float maxValue
		{
			get { return max; }
			set
			{
				max = value;
				this.value = current;
			}
		}

		public float value
		{
			get { return current; }
			set { current = value < 0f ? 0f : value > max ? max : value; }
		}
	}
}
