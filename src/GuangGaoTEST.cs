/*
 * Polls the ad server about once a second, counting attempts in times, and acts only on the
 * seventh reply. A failed seventh request or a result of "0" loads the "open" scene at once. A
 * result of "1" hides objDonghua, dims objGuangGao's texture to half grey at half alpha, and loads
 * "open" after three more seconds.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

public class GuangGaoTEST : MonoBehaviour 
{
	public GameObject objDonghua;
	public GameObject objGuangGao;
	public string ad_url = "null";
	private int times ;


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
		for(; ; )
		{
			// With a one-second wait plus request time per pass, the seventh reply comes after at
			// least seven seconds.
			yield return new WaitForSeconds(1f);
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
				//json数据解析规则
				Debug.Log(getData.text);
			    JsonData jd = JsonMapper.ToObject(getData.text);
				string result = jd["result"].ToString();
				string message = jd["message"].ToString();
				if(result == "1")
				{
				
					ad_url = jd["ad_url"].ToString();
					Debug.Log("ad_url:" + ad_url);
					Debug.Log("Ltimes:" + times);
					// Earlier successful replies only update ad_url; nothing else changes until
					// the seventh attempt.
					if(times == 7)
					{
						//停止计时,停止进行广告
						Debug.Log("times:" + times);
						objDonghua.SetActive(false);
						objGuangGao.GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.5f);
						StartCoroutine(LoadingLevel ());
					}
				}
				else if (result == "0" && times == 7)
				{
					StartCoroutine(LoadingLevel1 ());
				}
			}
		}
	}

	//多少秒后进入游戏，开始关卡
	IEnumerator LoadingLevel()
	{
		yield return new WaitForSeconds(3f);//3秒   //广告时长
		Application.LoadLevel("open");//启始界面
	}
	
	IEnumerator LoadingLevel1()
	{
		yield return new WaitForSeconds(0f);
		Application.LoadLevel("open");//启始界面
	}
}
