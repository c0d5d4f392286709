// Stand-in for the game: what the plugin checks answers from a plain state that the host sets.
using UnityEngine;

public class VisEquipment : MonoBehaviour
{
	public string m_helmetItem;
	public GameObject m_helmetItemInstance;
	public GameObject m_nViewOverride;
	public ItemDrop.ItemData.HelmetHairType m_helmetHideHair;
	public ItemDrop.ItemData.HelmetHairType m_helmetHideBeard;
	int m_currentHelmetItemHash;

	// The game's helmet update, called every frame with the worn helmet's hash, 0 for none.
	public bool SetHelmetEquipped(int hash)
	{
		if (m_currentHelmetItemHash == hash)
		{
			return false;
		}
		m_currentHelmetItemHash = hash;
		m_helmetItemInstance = hash == 0 ? null : new GameObject(m_helmetItem);
		return true;
	}
}

public class ItemDrop
{
	public class ItemData
	{
		public enum HelmetHairType
		{
			Default, Full, NoBeard
		}
	}
}

public class Chat
{
	public static Chat instance;
	public bool m_visible;
	public bool IsChatDialogWindowVisible() => m_visible;
}

public static class Minimap
{
	public static bool m_textInput;
	public static bool InTextInput() => m_textInput;
}

public static class Console
{
	public static bool m_visible;
	public static bool IsVisible() => m_visible;
}

public static class TextInput
{
	public static bool m_visible;
	public static bool IsVisible() => m_visible;
}

public static class Game
{
	public static bool m_paused;
	public static bool IsPaused() => m_paused;
}
