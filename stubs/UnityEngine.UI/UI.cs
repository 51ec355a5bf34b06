// Stand-ins for UnityEngine.UI's Text and InputField, the engine's screen texts and text fields.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class InputField : Component
	{
		public string text = "";
		public bool isFocused { get; private set; }

		public void ActivateInputField()
		{
			isFocused = true;
		}

		public void DeactivateInputField()
		{
			isFocused = false;
		}
	}
}
