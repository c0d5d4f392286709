using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace HelmetBeGone
{
	[BepInPlugin(modGUID, modName, modVersion)]
	public class Plugin : BaseUnityPlugin
	{
		const string modGUID = "modmaker.HelmetBeGone";
		public const string modName = "HelmetBeGone";
		public const string modAuthor = "modmaker";
		public const string modVersion = "1.0.5";
		public const string modLink = "https://mods.example/package/modmaker/HelmetBeGone/";

		static readonly Harmony _harmony = new Harmony(modGUID);

		static ConfigEntry<KeyCode> _hideShowHelmet;

		static bool _helmetHidden = false;
		public void Awake()
		{
			// Changes to the hotkey entry are written back to the config file as soon as they are
			// set.
			Config.SaveOnConfigSet = true;
			_hideShowHelmet = Config.Bind("General", "Hotkey", KeyCode.H, "Hotkey to hide/show helmet.");

			_harmony.PatchAll(System.Reflection.Assembly.GetExecutingAssembly());
		}

		private void OnDestroy()
		{
			// Removes every patch registered under this plugin's Harmony id.
			_harmony.UnpatchSelf();
		}

		[HarmonyPatch]
		public static class VisEquipmentPatch
		{
			[HarmonyPrefix]
			[HarmonyPatch(typeof(VisEquipment), nameof(VisEquipment.SetHelmetEquipped))]

			private static bool SetHelmetEquipped_Prefix(ref VisEquipment __instance, int hash)
			{
				switch (hash)
				{
					// Hash 0 and this one specific hash always run the game's original method
					// untouched, before any scene, window or hotkey check applies.
					case 0:
					case 703889544:
						return true;
					default:
						// Outside the "main" scene the original method is always skipped, for
						// every hash but the two above.
						if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "main")  // Default In Game Level
						{
							return false;
						}
						else
						{
							var chat = Chat.instance;

							if (chat != null && chat.IsChatDialogWindowVisible()) // If Chat window is open, return.
							{
								return false;
							}

							if (Minimap.InTextInput() || Console.IsVisible() || TextInput.IsVisible() || Game.IsPaused()) // Additional windows open, return.
							{
								return false;
							}

							if (_hideShowHelmet == null)
							{
								return false;
							}

							// Check for key pressed and make sure our flag is in the correct state.
							if (Input.GetKeyDown(_hideShowHelmet.Value) && !_helmetHidden)
							{
								// Check to see if the helmet slot has a valid item.
								if (__instance.m_helmetItemInstance && __instance.m_helmetItemInstance != null)
								{
									// Process hair render
									__instance.m_helmetHideHair = ItemDrop.ItemData.HelmetHairType.Full;  // Hide Hair
									__instance.m_helmetHideBeard = ItemDrop.ItemData.HelmetHairType.Default; // Show Beard

									// We have a valid item in the helmet slot, disable it if not using a standing crown.
									bool findStand = false;

									if (__instance.m_nViewOverride)
									{
										// Case-insensitive match, so any override object whose
										// name contains "stand" keeps its helmet visible.
										findStand = __instance.m_nViewOverride.name.ToLower().Contains("stand");
									}

									if (findStand == false)
									{
										__instance.m_helmetItemInstance.SetActive(false);
									}
								}

								// The flag flips on every hotkey press even when no helmet is
								// equipped, so the next press always takes the other branch.
								_helmetHidden = true;
								// Returning true lets the original method run after the helmet
								// instance has been hidden, unlike the other branch.
								return true;
							}
							else if (Input.GetKeyDown(_hideShowHelmet.Value) && _helmetHidden)
							{
								// Check to see if the helmet slot has a valid item.
								if (__instance.m_helmetItemInstance)
								{
									// Process hair render
									if (!__instance.m_helmetItem.ToLower().Contains("dverger")) // Dvergr Sallet Helm causes characters eyes to be hidden.
									{
										__instance.m_helmetHideHair = ItemDrop.ItemData.HelmetHairType.NoBeard; // Show Hair
									}
									__instance.m_helmetHideBeard = ItemDrop.ItemData.HelmetHairType.Default; // Show Beard

									// We have a valid item in the helmet slot, enable it again.
									__instance.m_helmetItemInstance.SetActive(true);
								}

								// Returning false here skips the original method; the helmet was
								// re-shown directly above instead.
								_helmetHidden = false;
								return false;
							}
							else
								return true;
						}

				}
			}
		}
	}
}
