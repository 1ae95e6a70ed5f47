/*
 * Rounds the screen's width-to-height ratio to two decimals and replaces any ratio of 0.5 or more
 * with 0.6, then resets this camera's aspect.
 */
using UnityEngine;

public class stretch : MonoBehaviour
{
	void Start()
	{
		float width = Screen.width;
		float height = Screen.height;
		float aspectratio = Mathf.RoundToInt((width / height) * 100f) / 100f;
		if (aspectratio >= 0.5f )
		{
			aspectratio = 0.6f;
		}
		gameObject.GetComponent<Camera>().ResetAspect();
	}
}
