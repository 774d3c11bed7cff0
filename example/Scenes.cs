// The host's part of Unity: builds each scene's objects as the game's scenes hold them. Engine
// scene files are not written; the art is blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Builds
{
	static GameObject obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// The parent is attached before SetActive, so an object can be built inactive under an
		// active parent.
		if (parent) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static GameObject prefab(string name, GameObject parent = null)
	{
		GameObject go = Engine.Prefab(name);
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	static T add<T>(GameObject go, Action<T> wire = null) where T : Component, new()
	{
		// wire runs on the new component before add returns, which lets the builders capture loop
		// variables and use the wired component straight away.
		T c = go.AddComponent<T>();
		if (wire != null) wire(c);
		return c;
	}

	static UILabel label(string name, GameObject parent, bool active = true) { return add<UILabel>(obj(name, parent, active)); }
	static UISprite sprite(string name, GameObject parent, string spriteName)
	{
		return add<UISprite>(obj(name, parent), s => s.spriteName = spriteName);
	}
	static UITexture texture(string name, GameObject parent, Texture t = null, bool active = true)
	{
		// mainTexture is assigned even when t is null.
		return add<UITexture>(obj(name, parent, active), u => u.mainTexture = t);
	}

	/// <summary>Blank placeholder art.</summary>
	static Texture2D art(string name) { return new Texture2D { name = name, width = 1, height = 1 }; }
	static Texture[] arts(string prefix, int n)
	{
		Texture[] list = new Texture[n];
		// Names are the prefix plus the index: arts("role", 4) gives role0 to role3.
		for (int i = 0; i < n; i++) list[i] = art(prefix + i);
		return list;
	}
	static GUISkin skin() { return new GUISkin { name = "skin" }; }
	static Vector3 at(float x, float y, float z) { return new Vector3(x, y, z); }
}
