// Stand-in for the third-person character of the engine's standard assets, as this game uses it:
// a punch lasts one second, and the host sets HulkJumped for the player's jump.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonCharacter : MonoBehaviour
	{
		public static bool HulkJumped;
		public bool isPunching;

		/// <summary>
		/// One punch: isPunching and the Animator's isPunchLF are true for one second. A press
		/// during a punch is ignored.
		/// </summary>
		public void Punching()
		{
			if (isPunching)
			{
				return;
			}
			isPunching = true;
			GetComponent<Animator>().SetBool("isPunchLF", true);
			Invoke("EndPunch", 1f);
		}

		void EndPunch()
		{
			isPunching = false;
			GetComponent<Animator>().SetBool("isPunchLF", false);
		}
	}
}
