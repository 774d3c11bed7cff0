/*
 * Polls the ad server in an endless coroutine loop and, when the JSON reply has result "1",
 * fetches the image at ad_url and stretches it over the whole screen on this object's GUITexture.
 * If the seventh request fails, the "open" scene is loaded.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

public class GangGaoLoading : MonoBehaviour
{
	public string ad_url = "null";
	private int times ;

	void Start () 
	{
		StartCoroutine(CheckUp());
		guiTexture.pixelInset = new Rect (0,0,Screen.width,Screen.height);
	}

	void Update () 
	{
		
	}

	IEnumerator CheckUp()
	{
		for(; ; )
		{
			// times counts every request, success or failure, so the scene switch fires only when
			// the seventh request is the one that errors.
			times ++;
			string url = "http://adserver.example/tvgame/get_ad.php";
			WWW getData = new WWW(url);
			Debug.Log(url);
			yield return getData;//等待加载完毕

			if(getData.error != null)
			{
				Debug.Log(getData.error);
				if(times == 7)
				{			
					StartCoroutine(LoadingLevel1 ());//多少秒后进入游戏，开始关卡
				}
			}
			else
			{
				//读取后台判断是否显示广告
				JsonData jd = JsonMapper.ToObject(getData.text);
				string result = jd["result"].ToString();
				if(result == "1")
				{
					ad_url = jd["ad_url"].ToString();
					Debug.Log("ad_url:" + ad_url);
					StartCoroutine(CheckGuangGao());//连续
				}
			}
		}
	}
	
	IEnumerator CheckGuangGao()
	{		
		WWW www = new WWW(ad_url);
		yield return www;
		
		guiTexture.texture = www.texture;
		guiTexture.pixelInset = new Rect (0,0,Screen.width,Screen.height);
	}
	
	IEnumerator LoadingLevel1()
	{
		yield return new WaitForSeconds(0f);
		Debug.Log("111111111111111111111111111111111");
		Application.LoadLevel("open");
	}
	
}
