/*
 * Shows frames per second on the required Text component. The value is refreshed every 20 frames
 * from the mean of the collected Time.deltaTime samples, which are then cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent( typeof(Text) )]
public class FPSShow : MonoBehaviour
{
	Text textComponent;
	List<float> frameTimes = new List<float>();
	string fpsText = string.Empty;

	private void Awake()
	{
		textComponent = GetComponent<Text>();
	}

	private void Update()
	{
		frameTimes.Add( Time.deltaTime );

		if (frameTimes.Count >= 20)
		{
			float totalFrameLength = 0;

			for (int i = 0; i < frameTimes.Count; i++ )
			{
				totalFrameLength += frameTimes[i];
			}

			// Example: 20 frames summing 0.4 s average 0.02 s each, so the text reads FPS: 50.
			fpsText = string.Format("FPS: {0}", Mathf.FloorToInt( 1 / (totalFrameLength / frameTimes.Count) ));
			textComponent.text = fpsText;
			frameTimes.Clear();
		}
	}
}
