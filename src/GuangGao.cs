/*
 * Asks the ad server once whether to show an ad and sets the scene that the Loading component will
 * open next: "GuangGao" when result is "1", "open" when it is "0". On a request error, or any
 * other result, Loading's sceneName stays as it was.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;


public class GuangGao : MonoBehaviour 
{
	public string ad_url = "null";

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(CheckUp());		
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
					
			if(getData.error != null)//加载失败
			{
				Debug.Log(getData.error);
			}
			else
			{
				//读取后台参数
				Debug.Log(getData.text);
				JsonData jd = JsonMapper.ToObject(getData.text);
				string result = jd["result"].ToString();
				string message = jd["message"].ToString();
				if(result == "1")
				{
					ad_url = jd["ad_url"].ToString();
					Debug.Log("ad_url:" + ad_url);
					// Loading.instance must already be set when this reply arrives.
					Loading.instance.sceneName = "GuangGao";//设置值，加载器的方法调用
				}
				else if(result == "0")//不显示广告
				{
					Loading.instance.sceneName = "open";//设置值，加载器的方法调用
				}
			}
	}

}
