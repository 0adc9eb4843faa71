using UnityEngine;
using UnityEngine.UI;

namespace Draterex
{
	/// <summary>
	/// The heart icon of the chase, tinted with the colour of the current target, and the text
	/// below it showing the distance from the player to that target.
	/// </summary>
	public class UIHeart : MonoBehaviour
	{
		public Image heartImage;
		public Text distanceText;

		public void UpdateDistance( float distance )
		{
			distanceText.text = Mathf.RoundToInt( distance ).ToString();
		}

		public void ChangeTarget( Transform target, Color targetColor )
		{
			heartImage.color = targetColor;
		}

		public void DistanceTextActive( bool active )
		{
			distanceText.gameObject.SetActive( active );
		}
	}
}
