using UnityEngine;
using System.Collections;

public class NetworkRequestMask : MonoBehaviour {

	public  TextMesh content;


	/// <summary>
	/// Appends a dot every half second; after six dots the text resets to the base label and the
	/// cycle restarts. Runs until the object is destroyed.
	/// </summary>
	IEnumerator Start()
	{
		int count = 0;
		while (true)
		{
            if(count <= 5 )
            {
                content.text += ".";
            }
            else
            {
                content.text = "正在兑换中";
                // The increment below brings it to 0, so every cycle shows six dots.
                count = -1;
            }
			count ++;
			yield return new WaitForSeconds(0.5f);
		}
	}
}
