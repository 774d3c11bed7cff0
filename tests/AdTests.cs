/*
 * Drives the golf build's loading, ad and ad-picture scenes with HttpClient.DefaultProxy, a
 * process-wide static, pointed either at an in-process AdServer that answers a fixed result or at
 * a closed loopback port so that every request fails. Each test starts a scene through Host,
 * advances time with Engine.Wait and checks renderers, scene names, the ad texture and the log.
 * Because the proxy and the server are shared state, the assembly runs tests one at a time, and
 * Dispose stops whichever server was started last.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>The start of the golf game against the in-process ad server stand-in.</summary>
public class AdTests : IDisposable
{
	AdServer server;

	void serve(string result)
	{
		// Disposing first lets one test call serve several times, each time with a new result.
		server?.Dispose();
		server = new AdServer(0, result);
		// Requests for the ad host's URL go through this proxy, so the in-process server answers
		// them instead of the network.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
	}

	/// <summary>A proxy on a port where nothing listens, so that every request fails.</summary>
	static void unreachable()
	{
		// Port 0 lets the system pick a free port, and stopping the listener at once leaves
		// nothing on it, so connections are refused, which G3 finds in the log.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
	}

	public void Dispose() { server?.Dispose(); }

	[Fact]
	public void G2_LoadingSwitchesOnASlotEvery600msThenLoadsSceneName()
	{
		unreachable();
		Host.Start(Builds.Golf(), "loading");
		GameObject slot1 = Host.Find("slot1"), slot2 = Host.Find("slot2");
		Engine.Wait(0.5f);
		Assert.False(slot1.renderer.enabled);
		Engine.Wait(0.2f);
		Assert.True(slot1.renderer.enabled);
		Assert.False(slot1.rigidbody2D.isKinematic);
		Assert.False(slot2.renderer.enabled);
		Engine.Wait(0.6f);
		Assert.True(slot2.renderer.enabled);
		Loading.instance.sceneName = "open";
		// 6.8 s have passed since the start here and 7.1 s at the next check, so the scene load
		// falls between the two.
		Engine.Wait(5.5f);
		Assert.Equal("loading", Host.SceneName);
		Engine.Wait(0.3f);
		Assert.Equal("open", Host.SceneName);
	}

	[Fact]
	public void G3_AdCheckChoosesTheNextScene()
	{
		serve("0");
		Host.Start(Builds.Golf(), "loading");
		Assert.Equal("open", Loading.instance.sceneName);

		serve("1");
		Host.Start(Builds.Golf(), "loading");
		Assert.Equal("GuangGao", Loading.instance.sceneName);
		Assert.Contains("ad_url:http://adserver.example/tvgame/ad.png", Engine.Log);

		// A failed check logs the exception's message and still leaves GuangGao as the next scene,
		// just as a result of 1 does.
		unreachable();
		Host.Start(Builds.Golf(), "loading");
		Assert.Contains(Engine.Log, l => l.StartsWith("Connection refused"));
		Assert.Equal("GuangGao", Loading.instance.sceneName);
	}

	[Fact]
	public void G4_AdSceneShowsTheAdThenOpensTitle()
	{
		serve("1");
		Host.Start(Builds.Golf(), "GuangGao");
		GameObject ad = Host.Find("GuangGaoAd");
		Engine.Wait(0.1f);
		Assert.Equal(1, ((Texture2D)ad.GetComponent<GUITexture>().texture).width);
		Engine.Wait(6.5f);
		Assert.True(Host.Find("Donghua").activeSelf);
		Assert.Equal(1f, ad.GetComponent<GUITexture>().color.a);
		Engine.Wait(0.5f);
		Assert.False(Host.Find("Donghua").activeSelf);
		Assert.Equal(0.5f, ad.GetComponent<GUITexture>().color.a);
		Engine.Wait(2.8f);
		Assert.Equal("GuangGao", Host.SceneName);
		Engine.Wait(0.3f);
		Assert.Equal("open", Host.SceneName);

		unreachable();
		Host.Start(Builds.Golf(), "GuangGao");
		Engine.Wait(0.2f);
		Assert.Equal("open", Host.SceneName);
	}

	[Fact]
	public void G5_AdPictureShowsFullScreenForThreeSeconds()
	{
		serve("1");
		Host.Start(Builds.Golf(), "GuangGaoTexture");
		Engine.Frame();
		GUITexture picture = Host.Get<GUITexture>("AdPicture");
		Assert.Equal("http://adserver.example/tvgame/ad.png", picture.texture.name);
		Assert.Equal(1280f, picture.pixelInset.width);
		// With the frame from Host.Start and the extra frame above, 2.9 s is still under three
		// seconds; 0.2 s more passes it.
		Engine.Wait(2.9f);
		Assert.Equal("GuangGaoTexture", Host.SceneName);
		Engine.Wait(0.2f);
		Assert.Equal("open", Host.SceneName);

		// With no ad the title opens at once.
		unreachable();
		Host.Start(Builds.Golf(), "GuangGaoTexture");
		Engine.Wait(0.1f);
		Assert.Equal("open", Host.SceneName);
	}
}
