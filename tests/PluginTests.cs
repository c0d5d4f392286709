using System.IO;
using HelmetBeGone;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Hair = ItemDrop.ItemData.HelmetHairType;

// Joins the real plugin and the stand-ins as example/ does.
public class PluginTests : System.IDisposable
{
	const string ConfigPath = "BepInEx/config/modmaker.HelmetBeGone.cfg";
	Plugin m_plugin = new();
	readonly VisEquipment m_player = new() { m_helmetItem = "IronHelmet" };

	public PluginTests()
	{
		File.Delete(ConfigPath);
		SceneManager.LoadScene("main");
		// Equips hash 1 before the plugin wakes, so a helmet instance exists for Shown, and
		// Frame's default hash matches it.
		m_player.SetHelmetEquipped(1);
		m_plugin.Awake();
	}

	bool Shown => m_player.m_helmetItemInstance.activeSelf;

	public void Dispose() => Object.Destroy(m_plugin);

	/// <summary>
	/// Returns SetHelmetEquipped's result, which tests check to tell whether the game update ran.
	/// </summary>
	bool Frame(KeyCode key, int hash = 1)
	{
		Input.keyDown = key;
		return m_player.SetHelmetEquipped(hash);
	}

	[Fact]
	public void Awake_WritesTheDefaultHotkey_AndTakesAnEditedOne()
	{
		Assert.Contains("Hotkey = H", File.ReadAllText(ConfigPath));
		Dispose();
		// The new plugin's Bind finds this key, so it reads J instead of appending the default.
		File.WriteAllText(ConfigPath, "[General]\nHotkey = J\n");
		m_plugin = new();
		m_plugin.Awake();
		Frame(KeyCode.H);
		Assert.True(Shown);
		Frame(KeyCode.J);
		Assert.False(Shown);
		Frame(KeyCode.J);
	}

	[Fact]
	public void Hotkey_HidesThenShowsTheHelmet()
	{
		Frame(KeyCode.H);
		Assert.False(Shown);
		Assert.Equal((Hair.Full, Hair.Default), (m_player.m_helmetHideHair, m_player.m_helmetHideBeard));
		Frame(KeyCode.H);
		Assert.True(Shown);
		Assert.Equal(Hair.NoBeard, m_player.m_helmetHideHair);
		// Hash 2 differs from the equipped 1, so true shows the update ran when no key was
		// pressed.
		Assert.True(Frame(KeyCode.None, 2));
	}

	[Fact]
	public void Destroy_LeavesTheGameUpdateUntouched()
	{
		Dispose();
		Frame(KeyCode.H);
		Assert.True(Shown);
	}

	[Fact]
	public void Press_IsIgnored_WhileAWindowIsOpen_OrOutsideMain()
	{
		// Each pass turns on exactly one blocker, with pass 6 leaving main for the start scene.
		for (int open = 1; open <= 6; open++)
		{
			Chat.instance = new() { m_visible = open == 1 };
			Minimap.m_textInput = open == 2;
			Console.m_visible = open == 3;
			TextInput.m_visible = open == 4;
			Game.m_paused = open == 5;
			SceneManager.LoadScene(open == 6 ? "start" : "main");
			Assert.False(Frame(KeyCode.H, 2));
		}
	}

	[Fact]
	public void HashZeroAndTheListedHash_RunTheGameUpdate_InAnyScene()
	{
		SceneManager.LoadScene("start");
		Assert.True(Frame(KeyCode.H, 703889544));
		Assert.True(Frame(KeyCode.H, 0));
	}

	[Fact]
	public void StandOverride_KeepsTheHelmetOnHide_AndDvergerKeepsItsHairOnShow()
	{
		m_player.m_nViewOverride = new("ArmorStand");
		m_player.m_helmetItem = "HelmetDverger";
		Frame(KeyCode.H);
		Assert.True(Shown);
		Frame(KeyCode.H);
		Assert.Equal(Hair.Full, m_player.m_helmetHideHair);
	}
}
