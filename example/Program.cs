// The start: the mod loader's and the game's part. Each input line is a frame, naming the key pressed.
using UnityEngine;
using UnityEngine.SceneManagement;

SceneManager.LoadScene(args.Length > 0 ? args[0] : "main");
var helmet = args.Length > 1 ? args[1] : "IronHelmet";
var hash = helmet == "" ? 0 : helmet.GetHashCode();
var player = new VisEquipment { m_helmetItem = helmet };
player.SetHelmetEquipped(hash);
var plugin = new HelmetBeGone.Plugin();
plugin.Awake();

string line;
while ((line = System.Console.ReadLine()) != null)
{
	Input.keyDown = System.Enum.TryParse(line, true, out KeyCode key) ? key : KeyCode.None;
	player.SetHelmetEquipped(hash);
	var instance = player.m_helmetItemInstance;
	System.Console.WriteLine($"{line}: helmet {(!instance ? "none" : instance.activeSelf ? "shown" : "hidden")}, hair {player.m_helmetHideHair}");
}
Object.Destroy(plugin);
