/*
 * Shows a full-screen ad for three seconds before moving to the "open" scene. CheckUp requests the
 * ad server once and loads "open" at once on error; otherwise it reads ad_url and starts
 * CheckGuangGao, which downloads that image into the GUITexture, fits it to the screen, waits
 * three seconds and then loads "open".
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

public class GuangGaoTexture : MonoBehaviour 
{
	public string ad_url = "null";
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(CheckUp());
		guiTexture.pixelInset = new Rect (0,0,Screen.width,Screen.height);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	IEnumerator CheckUp()
	{
			string url = "http://adserver.example/tvgame/get_ad.php";
			WWW getData = new WWW(url);
			Debug.Log(url);
			yield return getData;//等待加载完毕

			if(getData.error != null)
			{
				Debug.Log(getData.error);
				Application.LoadLevel("open");
			}
			else
			{
				JsonData jd = JsonMapper.ToObject(getData.text);
				ad_url = jd["ad_url"].ToString();
				Debug.Log("ad_url:" + ad_url);
				StartCoroutine(CheckGuangGao());
			}
		 
	}
	
	IEnumerator CheckGuangGao()
	{		
		WWW www = new WWW(ad_url);
		yield return www;
		
		guiTexture.texture = www.texture;
		guiTexture.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("open");
	}

}
